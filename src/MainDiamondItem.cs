/*
 * Shows one diamond offer and connects its button according to diamond.getWay. MainDiamondPanel
 * sets diamond and then calls OnStart, which copies addCount and money into fields, fills in
 * sprites and texts, and attaches the listener. Both ways of granting add addCount diamonds to the
 * stored count and write the new total straight into the MainDiamondPanel at uIPanels[1], without
 * raising the diamond event.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainDiamondItem : MonoBehaviour
{
    public Button buyBtn;


    [Header("btn得sprite")]
    public Image btnImg;
    [Header("btn2得sprite")]
    public Image btn2Img;

    [Header("图标")]
    public Image iconImg;

    [Header("购买得个数")]
    public int addCount;

    [Header("购买得个数显示")]
    public Text txt_AddCount;

    [Header("按钮显示得价格")]
    public Text btnTxt;
    public float price;
    public Diamond diamond;


    public void OnStart()
    {
        //设置图标得sprite
        iconImg.sprite = MainGameLoadData.Instance.dic_Image[diamond.id_Icon];
        //设置加得个数
        addCount = diamond.addCount;
        //设置显示文本框
        txt_AddCount.text = "X"+addCount.ToString();
        //设置按钮1得sprite
        btnImg.sprite = MainGameLoadData.Instance.dic_Image[diamond.id_Btn];
        //设置按钮2得sprite
        if (MainGameLoadData.Instance.dic_Image.ContainsKey(diamond.id_Btn2))
        {
            btn2Img.sprite = MainGameLoadData.Instance.dic_Image[diamond.id_Btn2];
        }
        else
        {
            btn2Img.gameObject.SetActive(false);
        }

        //设置加得价格
        price = diamond.money;
        //设置按钮显示得文本价格
        btnTxt.text = diamond.moneyStr;
        //设置监听
        ListenerBuyBtn();
    }

    public void ListenerBuyBtn()
    {
        // GetWay.diamond attaches nothing here, so an offer of that kind has a button that does
        // nothing.
        switch (diamond.getWay)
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
                break;
            default:
                break;
        }
    }
    private void ListenerVideo()
    {

         LanlaFenSdk.onEvent("在" + PlayerPrefsMgr.Instance.GetCurrentLevel()+"关", $"点击了观看视频领取钻石 按钮");
        // Diamonds are granted only when the VideoPlayOver callback runs.
        InitNORROTIX.Instance.Btn_playVideoAds(VideoPlayOver);
    }
    private void TestDebug()
    {
        Debug.Log("成功");
    }
    private void ListenerBuy()
    {
        PlayerPrefsMgr.Instance.SetDiamondCount(PlayerPrefsMgr.Instance.GetDiamondCount() + diamond.addCount);
        // uIPanels[1] must carry a MainDiamondPanel; otherwise GetComponent returns null and
        // setting the text throws.
        MainGameLoadData.Instance.uIPanels[1].GetComponent<MainDiamondPanel>().txt_Diamond.text= PlayerPrefsMgr.Instance.GetDiamondCount().ToString();
    }


    //看完视频要做得事情
    public void VideoPlayOver()
    {
        PlayerPrefsMgr.Instance.SetDiamondCount(PlayerPrefsMgr.Instance.GetDiamondCount() + diamond.addCount);
        MainGameLoadData.Instance.uIPanels[1].GetComponent<MainDiamondPanel>().txt_Diamond.text = PlayerPrefsMgr.Instance.GetDiamondCount().ToString();
    }

}
