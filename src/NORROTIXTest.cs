/*
 * Drives a test screen for an ads and purchase SDK. It starts NORROTIXManager in Awake and the ads
 * SDK in Start, subscribes to back, video, purchase and notify events, and shows one panel of ui
 * at a time. Button handlers forward to AdsManager and IAPManager, and results are written to the
 * two text fields. A successful purchase stores its order number, which Btn_NotifyProductResult
 * later sends back. While the panel named 4-VideoAds is open, Update polls video readiness about
 * once a second.
 */
using System.Collections.Generic;
using UnityEngine;
using NORROTIX;
using DG.Tweening;
using DBTUtility;
using UnityEngine.UI;

public class NORROTIXTest : MonoBehaviour
{
    [Header("==================界面模块===============")]
    public List<GameObject> ui;
    public GameObject btn_Back;

    [Header("================视频广告模块=============")]
    public GameObject videoNotReady;
    public GameObject btn_Playvideo;

    [Header("==================购买模块===============")]
    public Text txtBuyIapResult;
    public Text txtNotifyResult;

    private GameObject currUI;
    private float weekTime;

    void Awake()
    {
        // Awake runs before Start, so this init comes before the ads init and the event
        // subscriptions.
        NORROTIXManager.InitSDK();
        txtBuyIapResult.text = "";
        txtNotifyResult.text = "";
    }

    void Start()
    {
        AdsManager.Instance.InitAdsSdk(true,true,true,true);
        AddEvent();

        foreach (var item in ui)
            item.SetActive(false);

        // Update reads currUI.name, and currUI is first set here.
        OpenUI(0);
    }

    private void AddEvent()
    {
        NORROTIXManager.Instance.BackPressed += BackPressed;

        AdsManager.Instance.VideoPlayOver += VideoPlayOver;

        IAPManager.Instance.OnPurchaseSucceedCall += BuyPurchaseSucceed;
        IAPManager.Instance.OnPurchaseFailedCall += BuyPurchaseFailed;
        IAPManager.Instance.NotifyResultSucceed += NotifyResultSucceed;
        IAPManager.Instance.NotifyResultFailed += NotifyResultFailed;
    }

    void OpenUI(int index)
    {
        Debug.Log(index);
        // An index past the end leaves the current panel showing.
        if (index > ui.Count - 1)
            return;

        if (currUI != null)
            currUI.SetActive(false);

        currUI = ui[index];
        currUI.SetActive(true);
        
        // The back button shows on every panel except the first.
        btn_Back.SetActive(index != 0);
    }

    public void OnClickOpenUI(int id)
    {
        OpenUI(id);
    }

    public void Btn_jumpToPrivacyPolicyView()
    {
        Debug.Log("Btn_jumpToPrivacyPolicyView");
        AdsManager.Instance?.JumpToPrivacyPolicyView();
    }

    public void Btn_jumpToUserAgreementView()
    {
        Debug.Log("Btn_jumpToUserAgreementView");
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

    public void Btn_playVideoAds()
    {
        AdsManager.Instance?.ShowVideoAds();
    }

    public void Btn_buyProduct()
    {
        IAPManager.Instance.BuyProduct("1", "测试商品", "123", "321", 0.01f);
    }

    /// <summary>
    /// Empty until BuyPurchaseSucceed stores an order number, so a notify sent before any purchase
    /// carries an empty string.
    /// </summary>
    string OrderNo = "";
    public void Btn_NotifyProductResult()
    {

        IAPManager.Instance.NotifyProductResult(OrderNo,"1","");
    }

    //回调 id,orderId -> string OrderNo ,商品id 服务器可根据orderNo来处理
    public void BuyPurchaseSucceed(string OrderNo, string id) {
        string res = "购买成功[" + id + "]---订单编号[" + OrderNo + "]";
        Debug.Log(res);
        txtBuyIapResult.text = res;
        this.OrderNo = OrderNo;
    }

    public void BuyPurchaseFailed(string errorMsg, string id) {
        string res = "购买失败[" + id + "]---失败消息[" + errorMsg + "]";
        Debug.Log(res);
        txtBuyIapResult.text = res;
    }

    private void NotifyResultSucceed()
    {
        txtNotifyResult.text = "通知成功";
    }
    private void NotifyResultFailed(string code,string errorCode,string errorMsg)
    {
        string res = "通知发送失败失败code[" + code + "]---失败errorCode[" + errorCode + "]---失败消息errorMsg[" + errorMsg+"]";
        Debug.Log(res);
        txtNotifyResult.text = res;
    }

    public void VideoPlayOver(string Code) {
        Debug.Log("视频播放结果["+ Code + "]");        
    }

    public void BackPressed(string code) {
        Debug.Log("用户操作结果[" + code + "]");
        // Only the code "-1" quits the app; any other code is just logged.
        if ("-1".Equals(code)) {
            Application.Quit();
        }        
    }    

    void Update()
    {
        // weekTime holds the time of the last check. Example: with the last check at 2.4 s,
        // checking resumes once Time.time passes 3.4 s.
        if (currUI.name.Equals("4-VideoAds")&&Time.time - weekTime > 1)
        {
            weekTime = Time.time;
            bool videoReady = AdsManager.Instance.IsVideoReady();
            Debug.Log("检查视频结果=" + videoReady);
            // Exactly one of the two objects is shown, matching the ready state.
            videoNotReady.SetActive(!videoReady);
            btn_Playvideo.SetActive(videoReady);
        }
    }
}
