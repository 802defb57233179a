/*
 * Shows one energy offer and connects its buy button to the action that matches the offer's
 * GetWay. EnergyLevelPanel assigns energy and then calls OnStart, which takes sprites from
 * MainGameLoadData.Instance.dic_Image and then attaches the listener. A diamond purchase and a
 * finished video both add energy.addEnergy to the stored energy and raise the energy event, so
 * open panels can refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergyLevelItem : MonoBehaviour
{
    [Header("物品图标")]
    public Image itemImg;

    [Header("显示得购买价格")]
    public Text txt_Price;


    public Energy energy;

    public Button buyBtn;

    public Image btnImg;
    public Image btn2Img;

    public Text txt_btn;

    public void OnStart()
    {
        // id_Icon and id_Btn are indexed directly, so a missing key throws. Only id_Btn2 is
        // optional; when it is absent, the second image is hidden.
        itemImg.sprite = MainGameLoadData.Instance.dic_Image[energy.id_Icon];
        txt_Price.text = "X"+energy.addEnergy.ToString();
        btnImg.sprite = MainGameLoadData.Instance.dic_Image[energy.id_Btn];
        if (MainGameLoadData.Instance.dic_Image.ContainsKey(energy.id_Btn2))
        {
            btn2Img.sprite = MainGameLoadData.Instance.dic_Image[energy.id_Btn2];
        }
        else
        {
            btn2Img.gameObject.SetActive(false);
        }
        txt_btn.text = energy.btnText.ToString();
        // Listeners are only ever added, so calling OnStart twice stacks two handlers on the
        // button.
        ListenerBuyBtn();
    }
    public void ListenerBuyBtn()
    {
        // GetWay.no and any unmatched value attach nothing, so the button does nothing.
        switch (energy.getWay)
        {
            case GetWay.no:
                break;
            case GetWay.video:
                buyBtn.onClick.AddListener(ListenerVideo);
                break;
            case GetWay.buy:
                buyBtn.onClick.AddListener(ListenerBuy);
                break;
            case GetWay.diamond:
                buyBtn.onClick.AddListener(ListenerByDiamond);
                break;
            default:
                break;
        }
    }
    private void ListenerVideo()
    {
         LanlaFenSdk.onEvent("在" + PlayerPrefsMgr.Instance.GetCurrentLevel() + "关", $"点击了观看视频领取体力按钮");
        // VideoPlayOver is passed as the callback, so energy is granted only when that callback is
        // invoked.
        InitNORROTIX.Instance.Btn_playVideoAds(VideoPlayOver);
        Debug.Log("观看广告");
    }
    private void TestDebug()
    {
        Debug.Log("成功");
    }
    private void ListenerBuy()
    {
        Debug.Log("支付购买");
    }

    public void ListenerByDiamond()
    {
        // With too few diamonds, uIPanels[1] opens and nothing is spent; for example, 5 diamonds
        // against a price of 10 returns here. Otherwise the price is taken off and the diamond
        // event is raised before energy is added and its event is raised.
        if(PlayerPrefsMgr.Instance.GetDiamondCount()< energy.price)
        {
            MainGameLoadData.Instance.uIPanels[1].gameObject.SetActive(true);
            return;
        }
        PlayerPrefsMgr.Instance.SetDiamondCount(PlayerPrefsMgr.Instance.GetDiamondCount() - energy.price);
        MainGameLoadData.Instance.DiamondEvent();
        PlayerPrefsMgr.Instance.SetEnergyCount(PlayerPrefsMgr.Instance.GetEnergyCount() + energy.addEnergy);
        MainGameLoadData.Instance.EnergyEvent();
        Debug.Log("用钻石购买体力" + energy.price);
    }


    //看完视频要做得事情
    public void VideoPlayOver()
    {
        //领取体力
        PlayerPrefsMgr.Instance.SetEnergyCount(PlayerPrefsMgr.Instance.GetEnergyCount() + energy.addEnergy);
        MainGameLoadData.Instance.EnergyEvent();
    }
}
