/*
 * One entry in the energy shop. OnStart fills the icon, amount and button visuals from energy,
 * then binds one click handler chosen by getWay. Paying with diamonds first checks the balance and
 * either opens the diamond shop or trades diamonds for energy. Watching a video adds energy
 * through VideoPlayOver. Each change is saved in PlayerPrefsMgr and announced through a LoadUIData
 * event.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergyItem : MonoBehaviour
{
    /// <summary>
    /// 物品图片
    /// </summary>
    [Header("物品图标")]
    public Image itemImg;
    /// <summary>
    ///显示得购买价格
    /// </summary>
    [Header("显示得购买价格")]
    public Text txt_Price;
    public Energy energy;
    public Button buyBtn;
    public Image btnImg;
    public Image btn2Img;
    public Text txt_btn;
    public void OnStart()
    {
        itemImg.sprite = LoadUIData.Instance.dic_Image[energy.id_Icon];
        // txt_Price shows the energy amount, not the price; for example, addEnergy 10 shows "X10".
        txt_Price.text = "X" + energy.addEnergy.ToString();
        btnImg.sprite = LoadUIData.Instance.dic_Image[energy.id_Btn];
        if (LoadUIData.Instance.dic_Image.ContainsKey(energy.id_Btn2))
        {
            btn2Img.sprite = LoadUIData.Instance.dic_Image[energy.id_Btn2];
        }
        else
        {
            btn2Img.gameObject.SetActive(false);
        }
        txt_btn.text = energy.btnText.ToString();
        ListenerBuyBtn();
    }
    private void OnDestroy()
    {
    }
    /// <summary>
    /// Each call appends another listener, so it should run once per item, which OnStart does.
    /// </summary>
    public void ListenerBuyBtn()
    {
        switch (energy.getWay)
        {
            case GetWay.video:
                buyBtn.onClick.AddListener(ListenerVideo);
                break;
            case GetWay.buy:
                buyBtn.onClick.AddListener(ListenerBuy);
                break;
            case GetWay.diamond:
                buyBtn.onClick.AddListener(ListenerByDiamond);
                break;
            case GetWay.no:
                break;
        }
    }
    private void ListenerVideo()
    {
        LanlaFenSdk.onEvent("在菜单场景", "点击了观看视频领取体力 按钮");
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

    }
    public void ListenerByDiamond()
    {
        // A balance equal to the price is enough. Only a smaller balance opens the diamond panel,
        // moves it to last sibling so it draws on top of the others, and returns with nothing
        // changed.
        if (PlayerPrefsMgr.Instance.GetDiamondCount() < energy.price)
        {
            UIMgr.Instance.dic_UIPanel[UIPanelType.diamondPanel].gameObject.SetActive(true);
            UIMgr.Instance.dic_UIPanel[UIPanelType.diamondPanel].GetComponent<RectTransform>().SetAsLastSibling();
            return;
        }
        // The diamonds are deducted before the energy is added. For example, 30 diamonds and price
        // 20 leaves 10, then energy rises by addEnergy.
        PlayerPrefsMgr.Instance.SetDiamondCount(PlayerPrefsMgr.Instance.GetDiamondCount() - energy.price);
        LoadUIData.Instance.DiamondEvent();



        PlayerPrefsMgr.Instance.SetEnergyCount(PlayerPrefsMgr.Instance.GetEnergyCount() + energy.addEnergy);
        LoadUIData.Instance.EnergyEvent();
        Debug.Log("用钻石购买体力" + energy.price);
    }
    /// <summary>
    /// Called back by the ad SDK; it adds addEnergy to the stored energy and raises EnergyEvent.
    /// </summary>
    public void VideoPlayOver()
    {
        PlayerPrefsMgr.Instance.SetEnergyCount(PlayerPrefsMgr.Instance.GetEnergyCount() + energy.addEnergy);
        LoadUIData.Instance.EnergyEvent();

    }
}
