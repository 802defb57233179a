/*
 * One entry in the diamond shop. Once diamond is assigned, OnStart copies its images, amount and
 * price text onto the UI, then attaches one click handler chosen by getWay. Both the video
 * callback and the buy handler add diamond.addCount to the stored diamond total and raise
 * DiamondEvent so balance displays update.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiamondItem : MonoBehaviour
{
    /// <summary>
    /// 执行buy的方法
    /// </summary>
    public Button buyBtn;
    /// <summary>
    /// btn得sprite
    /// </summary>
    [Header("btn得sprite")]
    public Image btnImg;
    /// <summary>
    /// btn2得sprite
    /// </summary>
    [Header("btn2得sprite")]
    public Image btn2Img;
    /// <summary>
    /// 图标
    /// </summary>
    [Header("图标")]
    public Image iconImg;
    /// <summary>
    /// 购买得个数
    /// </summary>
    [Header("购买得个数")]
    public int addCount;
    /// <summary>
    /// 购买得个数显示
    /// </summary>
    [Header("购买得个数显示")]
    public Text txt_AddCount;

    /// <summary>
    /// 按钮显示得价格
    /// </summary>
    [Header("按钮显示得价格")]
    public Text btnTxt;
    public float price;

    public Diamond diamond;
    public void OnStart()
    {
        iconImg.sprite = LoadUIData.Instance.dic_Image[diamond.id_Icon];
        addCount = diamond.addCount;
        // An amount of 0 is shown as the "去广告" label; otherwise, for example, 5 shows as "X5".
        if (addCount == 0)
        {
            txt_AddCount.text = "去广告";
        }
        else
        {
            txt_AddCount.text = "X" + addCount.ToString();
        }
        btnImg.sprite = LoadUIData.Instance.dic_Image[diamond.id_Btn];
        // The second button sprite is optional: if its key is not in the image table, that image
        // is hidden.
        if (LoadUIData.Instance.dic_Image.ContainsKey(diamond.id_Btn2))
        {
            btn2Img.sprite = LoadUIData.Instance.dic_Image[diamond.id_Btn2];
        }
        else
        {
            btn2Img.gameObject.SetActive(false);
        }
        price = diamond.money;
        btnTxt.text = diamond.moneyStr;

        ListenerBuyBtn();
    }
    /// <summary>
    /// AddListener appends, and nothing here removes listeners, so each call adds one more handler
    /// to buyBtn. GetWay.no leaves the button without a handler.
    /// </summary>
    public void ListenerBuyBtn()
    {
        switch (diamond.getWay)
        {
            case GetWay.video:
                buyBtn.onClick.AddListener(ListenerVideo);
                break;
            case GetWay.buy:
                buyBtn.onClick.AddListener(ListenerBuy);
                break;
            case GetWay.no:
                break;
        }
    }

    private void ListenerVideo()
    {
        LanlaFenSdk.onEvent("在菜单场景", "点击了观看视频领取钻石 按钮");
        // The diamonds are granted only when the ad call invokes VideoPlayOver, not when the
        // button is clicked.
        InitNORROTIX.Instance.Btn_playVideoAds(VideoPlayOver);

        Debug.Log("观看广告");
    }
    private void TestDebug()
    {
        Debug.Log("成功");
    }
    /// <summary>
    /// 在这里执行支付方法
    /// </summary>
    private void ListenerBuy()
    {
        Debug.Log("支付购买");


        // The new total is written before DiamondEvent is raised, so listeners read the updated
        // value.
        PlayerPrefsMgr.Instance.SetDiamondCount(PlayerPrefsMgr.Instance.GetDiamondCount() + diamond.addCount);
        LoadUIData.Instance.DiamondEvent();
    }
    public void VideoPlayOver()
    {
        PlayerPrefsMgr.Instance.SetDiamondCount(PlayerPrefsMgr.Instance.GetDiamondCount() + diamond.addCount);      
        LoadUIData.Instance.DiamondEvent();

    }
}
