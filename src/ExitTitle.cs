/*
 * Handles a confirm-or-cancel exit panel. Confirming calls Btn_hideBanner, sends a LanlaFenSdk
 * event chosen by typepanel, clears InitBall's static lists, then loads Menu. Cancelling only
 * hides this panel.
 */
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitTitle : MonoBehaviour {
    public Button btn_Confirm;
    public Button btn_Waive;
    /// <summary>
    /// 0 means the victory panel, 1 the failure panel and 2 the pause panel; any other value sends
    /// no event.
    /// </summary>
    public int typepanel;
	// Use this for initialization
	void Start () {
        btn_Confirm.onClick.AddListener(ListenerGotoMenu);
        btn_Waive.onClick.AddListener(ListenerWaive);
	}
    /// <summary>
    /// 回到菜单
    /// </summary>
    private void ListenerGotoMenu() {
        InitNORROTIX.Instance.Btn_hideBanner();
        if (typepanel == 0)
        {
            LanlaFenSdk.onEvent("在游戏胜利界面", "退出了  "+(PlayerPrefsMgr.Instance.GetCurrentLevel()-1)+"   关");
        }
        else if (typepanel == 1)
        {
            LanlaFenSdk.onEvent("在游戏失败界面", "退出了  "+ PlayerPrefsMgr.Instance.GetCurrentLevel()+ "   关");
        }
        else if (typepanel == 2)
        {
            LanlaFenSdk.onEvent("在游戏暂停界面", "退出了  " + PlayerPrefsMgr.Instance.GetCurrentLevel() + "   关");
        }
        // These lists are static, so they survive LoadScene; clearing them first keeps stale
        // entries out of the next game.
        InitBall.box_List.Clear();
        InitBall.boxMaxHp_List.Clear();
        InitBall.bomb_List.Clear();
        
        SceneManager.LoadScene("Menu");
    }
    /// <summary>
    /// 取消
    /// </summary>
    public void ListenerWaive() {
        this.gameObject.SetActive(false);
    }
}
