/*
 * Persistent singleton that starts the NORROTIX SDK in Awake and the ads SDK in Start, then wires
 * SDK events to callbacks: the Escape key goes to AdsManager.OnBackPressed, whose BackPressed
 * result of "-1" quits the app, and a finished video runs the callback given to Btn_playVideoAds.
 * The Btn_ methods forward UI buttons to AdsManager.
 */
using NORROTIX;
using UnityEngine;

public class InitNORROTIX : MonoBehaviour
{
    private static InitNORROTIX instance;

    public static InitNORROTIX Instance
    {
        get { return instance; }
    }
    private void Awake()
    {
        // A later copy, for example from loading this scene again, destroys itself before it can
        // initialise the SDK a second time.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        NORROTIXManager.InitSDK();

    }

    void Start()
    {
        InitAdsManager();
    }

    public void InitAdsManager()
    {
        AdsManager.Instance.InitAdsSdk(false, true,true,true);
        AddEvent();
    }



    private void AddEvent()
    {
        NORROTIXManager.Instance.BackPressed += BackPressed;
        AdsManager.Instance.VideoPlayOver += VideoPlayOver;
    }



    public void Btn_jumpToPrivacyPolicyView()
    {
        AdsManager.Instance?.JumpToPrivacyPolicyView();
    }

    public void Btn_jumpToUserAgreementView()
    {
        AdsManager.Instance?.JumpToUserAgreementView();
    }

    public void Btn_showBanner1()
    {
        AdsManager.Instance?.ShowBanner(Banner.ONE);
    }
    public void Btn_showBanner2()
    {
        AdsManager.Instance?.ShowBanner(Banner.TWO);
    }
    public void Btn_hideBanner()
    {
        AdsManager.Instance?.HideBanner();
    }
    public void Btn_showInters()
    {
        AdsManager.Instance?.ShowInters();
    }

    CallBackCompleteViewVideo callBackViewVIdeo;
    public void Btn_playVideoAds(CallBackCompleteViewVideo callBack)
    {
        AdsManager.Instance?.ShowVideoAds();
        // Only the latest callback is kept; a second request before the first finishes replaces
        // it.
        callBackViewVIdeo = callBack;
    }
    public void VideoPlayOver(string Code)
    {
        Debug.Log("视频播放结果[" + Code + "]");
        // Runs for any result Code, not only a completed view.
        callBackViewVIdeo.Invoke();
    }

    public void BackPressed(string code)
    {
        Debug.Log("用户操作结果[" + code + "]");
        if ("-1".Equals(code))
        {
            Application.Quit();
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("按下返回键");
            AdsManager.Instance.OnBackPressed();
        }
    }
}
