/*
 * Shows one purchasable prop in the buy panel and handles its button. OnStart, called after prop
 * is assigned, fills title, icon, button sprite and price from LoadUIData's sprite dictionary and
 * wires one click handler chosen by getWay; only the diamond handler changes saved state.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyPropItem : MonoBehaviour
{
    public Prop prop;
    [Header("名字标题")]
    public Text txt_Title;
    [Header("道具图片")]
    public Image itemImg;
    [Header("按钮图片")]
    public Image btnImg;
    [Header("按钮")]
    public Button buyBtn;
    [Header("按钮中显示得图片")]
    public Image img;
    [Header("按钮就显示得文字")]
    public Text txt_btn;


    public void OnStart()
    {
        txt_Title.text = prop.prop_Name;
        // The indexer throws if a key is missing; only id_btn2 is optional and hides its image
        // when absent.
        itemImg.sprite = LoadUIData.Instance.dic_Image[prop.id_Icon];
        btnImg.sprite = LoadUIData.Instance.dic_Image[prop.id_btn];
        if (LoadUIData.Instance.dic_Image.ContainsKey(prop.id_btn2))
        {
            img.sprite = LoadUIData.Instance.dic_Image[prop.id_btn2];
        }
        else
        {
            img.gameObject.SetActive(false);
        }

        txt_btn.text = prop.price.ToString();
        ListenerBuyBtn();
    }

    public void ListenerBuyBtn()
    {
        // AddListener adds again on each call, so OnStart should run once per item; other getWay
        // values get no handler.
        switch (prop.getWay)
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
            default:
                break;
        }
    }

    private void ListenerVideo()
    {
        Debug.Log("观看广告");
    }

    private void ListenerBuy()
    {

        Debug.LogFormat("支付购买{0}    ",prop.price);

    }

    public void ListenerByDiamond()
    {
        

        // Short on diamonds: the diamond panel is shown and moved last among its siblings so it
        // draws on top.
        if (PlayerPrefsMgr.Instance.GetDiamondCount() < prop.price)
        {
            UIMgr.Instance.dic_UIPanel[UIPanelType.diamondPanel].gameObject.SetActive(true);
            UIMgr.Instance.dic_UIPanel[UIPanelType.diamondPanel].GetComponent<RectTransform>().SetAsLastSibling();
        }
        else
        {
             
            // Deducts the price, adds one to this prop's own count and to the total, then raises
            // the events so listening UI refreshes.
            PlayerPrefsMgr.Instance.SetDiamondCount(PlayerPrefsMgr.Instance.GetDiamondCount() - prop.price);
            LoadUIData.Instance.DiamondEvent();

            PlayerPrefsMgr.Instance.SetHasKeyValue("prop", prop.taskId, PlayerPrefsMgr.Instance.GetHasKeyValue("prop", prop.taskId) + 1);
            PlayerPrefsMgr.Instance.SetPropCount(PlayerPrefsMgr.Instance.GetPropCount() + 1);
            LoadUIData.Instance.PropEvent();
            LoadUIData.Instance.PropTotalEvent();
            Debug.LogFormat("用钻石购买{0}    ", prop.price);
        }

        

    }
}
