/*
 * Confirms or cancels a restart. Confirming logs an event, spends one energy, empties InitBall's
 * static lists and reloads the Main scene at the level InitBall holds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class RestartTitle : MonoBehaviour
{
    public Button btn_Confirm, btn_Waive;
    /// <summary>
    /// Which screen opened this dialog: 0 for victory, 1 for failure and 2 for pause; any other
    /// value logs nothing.
    /// </summary>
    public int typepanel;
    // Use this for initialization
    void Start()
    {
        btn_Confirm.onClick.AddListener(ListenerRestart);
        btn_Waive.onClick.AddListener(ListenerWaive);
    }

    void ListenerRestart()
    {
        InitNORROTIX.Instance.Btn_hideBanner();
        if(typepanel == 0)
        {
            // The victory case logs the stored level minus one.
            LanlaFenSdk.onEvent("在"+(PlayerPrefsMgr.Instance.GetCurrentLevel()-1)+ "关游戏胜利界面", "点击了重玩本卡界面");
        }else if (typepanel == 1)
        {
            LanlaFenSdk.onEvent("在" + PlayerPrefsMgr.Instance.GetCurrentLevel() + "关游戏失败界面", "点击了重玩本卡界面");
        }else if(typepanel == 2)
        {
            LanlaFenSdk.onEvent("在" + PlayerPrefsMgr.Instance.GetCurrentLevel() + "关游戏暂停界面", "点击了重玩本卡界面");
        }
        
        PlayerPrefsMgr.Instance.SetEnergyCount(PlayerPrefsMgr.Instance.GetEnergyCount() - 1);
        // Static lists outlive a scene load, so they are emptied before the reload.
        InitBall.box_List.Clear();
        InitBall.boxMaxHp_List.Clear();
        InitBall.bomb_List.Clear();
        PlayerPrefsMgr.Instance.SetCurrentLevel(InitBall.instance.level_Index);
        SceneManager.LoadScene("Main");
    }

    public void ListenerWaive()
    {
        gameObject.SetActive(false);
    }
}
