/*
 * Settings panel. It shows the stored sound and shake switches as sprites and labels, and flips
 * them by writing 0 or 1 through PlayerPrefsMgr. OnStart wires every button and then calls
 * InitSetting, so the display matches stored values once the listeners exist. Closing hides the
 * panel and turns the level-select toggle back on through UIMgr. The about panel is shown and
 * hidden directly, and the privacy and user agreement buttons hand off to InitNORROTIX.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 系统设置
/// </summary>
public class SystemSettingPanelCon : UIPanel
{

    /*关闭*/
    [Header("关闭按钮")]
    public Button btn_Close;


    [Header("声音设置文字")]
    public Text soundBGTitleTxt;
    [Header("震动设置文字")]
    public Text shakeTitleTxt;
    /*背景音乐*/
    public Button btnVideo;
    [Header("开关图片")]
    public Image itemVideoImg;

    /*震动*/
    public Button btnShake;
    [Header("开关图片")]
    public Image itemShakeImg;

    /*选择语言按钮*/
    public Button btnSelectLanguage;

    /*家庭评价*/
    public Button btnPingJia;

    /*分享按钮*/
    public Button btnShare;

    /*客服联系方式*/
    public Button btnCallMe;

    /*关于我们*/
    public Button btnAboutUs;
    /*关于我们就是一个界面信息面板*/
    public GameObject aboutUsPanel;

    /// <summary>
    /// open and close are the two switch sprites, shared by the sound image and the shake image.
    /// </summary>
    public Sprite open;
    public Sprite close;

    /*关于我们关闭按钮*/
    public  Button btnCloseAboutUs;

    /*隐私*/
    public Button btnyinsi;
    /*用户协议*/
    public Button btnUser;

    public override void OnInit()
    {
       
    }

    /*由子类重写父类的方法*/
    public override void OnStart()
    {
        /*监听*/
        //关闭
        btn_Close.onClick.AddListener(ListenerClose);
        //背景音乐
        btnVideo.onClick.AddListener(ListenerBtnVideo);
        //震动
        btnShake.onClick.AddListener(ListenerBtnShake);
        //选择语言支持
        btnSelectLanguage.onClick.AddListener(ListenerBtnSelectLanguage);
        //给个好家评价
        btnPingJia.onClick.AddListener(ListenerBtnPingJia);
        //分享
        btnShare.onClick.AddListener(ListenerBtnShare);
        //客服
        btnCallMe.onClick.AddListener(ListenerBtnCallMe);
        //关于我们
        btnAboutUs.onClick.AddListener(ListenerBtnAboutUs);
        //关于我们关闭按钮
        btnCloseAboutUs.onClick.AddListener(ListenerBtnSetActive);

        //隐私按钮
        btnyinsi.onClick.AddListener(ListenerYinSi);
        //用户协议
        btnUser.onClick.AddListener(ListenerUser);
        // Runs after all listeners are attached. It only reads stored state and writes nothing
        // back.
        InitSetting();
    }

    /*初始化设置*/
    void InitSetting()
    {
        /*游戏背景音乐*/
        if (PlayerPrefsMgr.Instance.IsOpenedSound)
        {
            /*开*/
            itemVideoImg.sprite = open;
            soundBGTitleTxt.text = "游戏音乐开";

        }
        else
        {
            /*关*/
            itemVideoImg.sprite = close;
            soundBGTitleTxt.text = "游戏音乐关";

        }


        /*游戏震动*/
        if (PlayerPrefsMgr.Instance.IsOpenShake)
        {
            itemShakeImg.sprite = open;
            shakeTitleTxt.text = "震动开";
        }
        else
        {
            itemShakeImg.sprite = close;
            shakeTitleTxt.text = "震动关";
        }
    }

    /*关闭按钮*/
    public void ListenerClose()
    {
        // The panel is hidden first, then ChangeDefaultPanel sets the selectLevel toggle on and
        // every other bottom toggle off. The onValueChanged handlers of those toggles then update
        // the images and show the select panel.
        UIMgr.Instance.dic_UIPanel[UIPanelType.systemSettingPanel].gameObject.SetActive(false);
        /*回到到默认面板*/
        UIMgr.Instance.ChangeDefaultPanel(ToggleType.selectLevel);

    }


    private void ListenerBtnVideo()
    {
        // Branches on the stored value and then stores its opposite. When sound is on, it writes 0
        // with the close sprite and off label; when off, it writes 1 with the open sprite and on
        // label.
        if (PlayerPrefsMgr.Instance.IsOpenedSound)
        {
            /*关*/
            itemVideoImg.sprite = close;
            PlayerPrefsMgr.Instance.SetBGSound(0);
            soundBGTitleTxt.text = "游戏音乐关";
        }
        else
        {
            /*开*/
            itemVideoImg.sprite = open;
            PlayerPrefsMgr.Instance.SetBGSound(1);
            soundBGTitleTxt.text = "游戏音乐开";
        }


    }

    private void ListenerBtnShake()
    {
        // Same flip as the sound switch, applied to the shake setting through SetShake.
        if (PlayerPrefsMgr.Instance.IsOpenShake)
        {
            /*关*/
            itemShakeImg.sprite = close;
            PlayerPrefsMgr.Instance.SetShake(0);
            shakeTitleTxt.text = "震动关";
        }
        else
        {
            /*开*/
            itemShakeImg.sprite = open;
            PlayerPrefsMgr.Instance.SetShake(1);
            shakeTitleTxt.text = "震动开";
        }
    }


    private void ListenerBtnSelectLanguage()
    {

    }

    private void ListenerBtnPingJia()
    {

    }

    private void ListenerBtnShare()
    {

    }

    private void ListenerBtnCallMe()
    {

    }

    private void ListenerBtnAboutUs()
    {
       // Shows the about panel on top of the settings panel; ListenerBtnSetActive, wired to
       // btnCloseAboutUs, hides it again.
       aboutUsPanel.SetActive(true);
    }
    /*关于界面关闭按钮*/
    private void ListenerBtnSetActive()
    {
        aboutUsPanel.SetActive(false);
    }

    /*隐私*/
    private void ListenerYinSi()
    {
       // The privacy and user agreement pages are opened through InitNORROTIX; this panel's state is
       // left unchanged.
       InitNORROTIX.Instance.Btn_jumpToPrivacyPolicyView();
    }
    /*用户协议*/
    private void ListenerUser()
    {
        InitNORROTIX.Instance.Btn_jumpToUserAgreementView();
    }
}
