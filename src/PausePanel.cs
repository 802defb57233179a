/*
 * Runs the pause screen. Start shows the level index and matches the sound-toggle sprite to the
 * stored setting, and each button resumes play, opens the menu panel, toggles background sound or
 * asks for a restart.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class PausePanel : MonoBehaviour
{
    public Text txt_Level;
    public Button btn_Continue, btn_Menu, btn_Video, btn_Restart;
    public Sprite img_VideoOpen, img_VideoClose;
    public GameObject menuPanel,RestartPanel, energyPanel;
	private void Start()
	{
        txt_Level.text = "Level " + InitBall.instance.level_Index;
        btn_Continue.onClick.AddListener(ListenerContinue);
        btn_Menu.onClick.AddListener(ListenerGotoMenu);
        btn_Video.onClick.AddListener(ListenerVideo);
        btn_Restart.onClick.AddListener(ListenerRestart);
        if (PlayerPrefsMgr.Instance.GetBGSound() == 0)
        {
            btn_Video.GetComponent<Image>().sprite = img_VideoClose;
        }
        else
        {
            btn_Video.GetComponent<Image>().sprite = img_VideoOpen;
        }
	}



    /// <summary>
    /// Hides the banner and this panel, then sets Time.timeScale back to 1 so gameplay runs again.
    /// </summary>
    void ListenerContinue()
    {
        {
            InitNORROTIX.Instance.Btn_hideBanner();
            LanlaFenSdk.onEvent("在 " + PlayerPrefsMgr.Instance.GetCurrentLevel() + "   关的暂停界面", "玩家点击了继续玩本关卡按钮");
            gameObject.SetActive(false);
        }
        Time.timeScale = 1;
    }

    void ListenerGotoMenu()
    {
        InitNORROTIX.Instance.Btn_hideBanner();
        menuPanel.SetActive(true);
    }
    void ListenerVideo()
    {
        // Uses the same 0/1 flag toggle as the fail screen, which keeps the sprite and the stored
        // setting in step.
        if (PlayerPrefsMgr.Instance.GetBGSound() == 0)
        {
            btn_Video.GetComponent<Image>().sprite = img_VideoOpen;
            PlayerPrefsMgr.Instance.SetBGSound(1);
        }
        else
        {
            btn_Video.GetComponent<Image>().sprite = img_VideoClose;
            PlayerPrefsMgr.Instance.SetBGSound(0);
        }
    }

    public void ListenerRestart()
    {
        InitNORROTIX.Instance.Btn_hideBanner();
        // The banner is hidden before the energy check, so it closes even when the energy panel
        // opens instead of the restart panel.
        if (PlayerPrefsMgr.Instance.GetEnergyCount() <= 0)
        {
            energyPanel.SetActive(true);
            return;
        }
        RestartPanel.SetActive(true);
    }
}
