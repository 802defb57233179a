/*
 * Drives one entry in a ball-skin shop list. OnStart fills the name, icon, button and size images
 * from the LoadUIData sprite table. ListenerBuyBtn then reads or seeds the skin's stored state,
 * and Init binds the buy button to match. The stored state is an integer per icon id: 0 in use, 1
 * unlock by video, 2 buy with diamonds, 3 owned; each handler moves the skin between these values
 * and rewrites the button. ListenerUered keeps a single skin in use by setting any other item in
 * SelectBallFaceCon's list that is still at 0 back to 3. The try button plays a video and then
 * records the skin as a trial choice.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;

public class BallSkinItem : MonoBehaviour
{
    public BallSkin ballSkin;

    [Header("皮肤名字")]
    public Text skinName;
    [Header("小球皮肤")]
    public Image skin;
    public Button buyBtn;
    public Image imgBtn;
    public Image imgBtn2;
    public Text txt_btn;

    [Header("小球皮肤尺寸图")]
    public Image skinScale;
    public Button btn_Try;

    public void OnStart()
    {
        skinName.text = ballSkin.skin_Name;
        // Sprites are looked up by indexing the dictionary directly, so id_Icon, id_btn and
        // imgScale must all be keys in dic_Image; only id_btn2 is checked first, and its image is
        // hidden when that key is absent.
        skin.sprite = LoadUIData.Instance.dic_Image[ballSkin.id_Icon];
        imgBtn.sprite = LoadUIData.Instance.dic_Image[ballSkin.id_btn];
        if (LoadUIData.Instance.dic_Image.ContainsKey(ballSkin.id_btn2))
        {
            imgBtn2.sprite = LoadUIData.Instance.dic_Image[ballSkin.id_btn2];
            
        }
        else
        {
            imgBtn2.gameObject.SetActive(false);
        }      
        txt_btn.text = ballSkin.txtbtn;
        skinScale.sprite = LoadUIData.Instance.dic_Image[ballSkin.imgScale];
        ListenerBuyBtn();
        // For the skin whose icon id is "46" the try button is hidden, though its listener is
        // still added below.
        if (ballSkin.id_Icon.Equals("46"))
        {
            btn_Try.gameObject.SetActive(false);

        }
        btn_Try.onClick.AddListener(ListenerTry);
    }

    public void ListenerBuyBtn()
    {       
        // A skin seen for the first time gets its starting state from id_Ball, which must parse as
        // an integer; either way Init then builds the button from the stored state.
        if (PlayerPrefs.HasKey("ballSkin"+ballSkin.id_Icon))
        {           
            Init();
        }
        else
        {
            PlayerPrefsMgr.Instance.SetHasKeyValue("ballSkin",ballSkin.id_Icon,int.Parse(ballSkin.id_Ball));
            Init();
        }
    }

    private void Init()
    {        
        // Clearing first keeps repeated Init calls from stacking handlers; a stored value other
        // than 0–3 leaves the button with no handler.
        buyBtn.onClick.RemoveAllListeners();    
        if (PlayerPrefsMgr.Instance.GetHasKeyValue("ballSkin",ballSkin.id_Icon) == 0)
        {
            //使用中
            txt_btn.text = "使用中";
            buyBtn.interactable = false;
            imgBtn2.gameObject.SetActive(false);
            imgBtn.sprite = LoadUIData.Instance.dic_Image["4"];
            // Re-records state 0 and stores icon id and size id joined by "_" as the default ball,
            // e.g. icon "7" and size "9" give "7_9".
            PlayerPrefsMgr.Instance.SetHasKeyValue("ballSkin", ballSkin.id_Icon, 0);
            PlayerPrefsMgr.Instance.SetBallDefaultId_Icon(ballSkin.id_Icon+"_"+ballSkin.imgScale);
        }
        else if (PlayerPrefsMgr.Instance.GetHasKeyValue("ballSkin",ballSkin.id_Icon) == 1)
        {
            //观看广告视频
            buyBtn.onClick.AddListener(ListenerVideo);
            PlayerPrefsMgr.Instance.SetHasKeyValue("ballSkin", ballSkin.id_Icon, 1);
        }
        else if (PlayerPrefsMgr.Instance.GetHasKeyValue("ballSkin",ballSkin.id_Icon) == 2)
        {
            buyBtn.onClick.AddListener(ListenerByDiamond);
            //钻石购买
        }
        else if (PlayerPrefsMgr.Instance.GetHasKeyValue("ballSkin",ballSkin.id_Icon) == 3)
        {
            //已经购买
            BuyedCallBack();
            buyBtn.onClick.AddListener(ListenerUered);
        }
    }

    private void ListenerVideo()
    {
        // VideoUnlock is handed to the ad call as its callback; the skin changes state only when
        // that callback runs.
        InitNORROTIX.Instance.Btn_playVideoAds(VideoUnlock);
        Debug.Log("观看广告");
    }

    //看完视频解锁皮肤，和钻石购买一样
    private void VideoUnlock()
    {
        BuyedCallBack();
        // InitAddListener stores state 3 and binds ListenerUered, so a video-unlocked skin ends up
        // the same as a diamond-bought one.
        InitAddListener();
    }

    /// <summary>
    /// A balance equal to the price is enough: with 30 diamonds and price 30 the check fails and
    /// the balance becomes 0. Otherwise the diamond panel is shown and moved to the last sibling so
    /// it draws over the shop.
    /// </summary>
    public void ListenerByDiamond()
    {
        //此时显示没有钻石没有足够买皮肤的数量
       if (PlayerPrefsMgr.Instance.GetDiamondCount() < ballSkin.price)
        {
            UIMgr.Instance.dic_UIPanel[UIPanelType.diamondPanel].gameObject.SetActive(true);
            UIMgr.Instance.dic_UIPanel[UIPanelType.diamondPanel].GetComponent<RectTransform>().SetAsLastSibling();
        }
        //购买皮肤成功
        else
        {
            //改变钻石数量
            PlayerPrefsMgr.Instance.SetDiamondCount(PlayerPrefsMgr.Instance.GetDiamondCount() - ballSkin.price);          
            // DiamondEvent lets subscribed UI show the new balance after the deduction.
            LoadUIData.Instance.DiamondEvent();
            BuyedCallBack();
            PlayerPrefsMgr.Instance.SetHasKeyValue("ballSkin", ballSkin.id_Icon, 3);
            // Rebinding here lets the next tap put the skin in use without running Init again.
            buyBtn.onClick.RemoveAllListeners();
            buyBtn.onClick.AddListener(ListenerUered);

        }    
    }

    public void ListenerUered()
    {
        txt_btn.text = "使用中";
        imgBtn2.gameObject.SetActive(false);
        buyBtn.interactable = false;
        // This skin becomes the in-use one before the loop, and the loop skips this item, so only
        // other items still stored at 0 are reset to owned (3) and re-enabled.
        PlayerPrefsMgr.Instance.SetHasKeyValue("ballSkin", ballSkin.id_Icon, 0);
        var list = SelectBallFaceCon.Instance.list_BallSkinItem;
        PlayerPrefsMgr.Instance.SetBallDefaultId_Icon(ballSkin.id_Icon+"_"+ballSkin.imgScale);
        for (int i = 0; i < list.Count; i++)
        {
            if (!list[i].Equals(this) && PlayerPrefsMgr.Instance.GetHasKeyValue("ballSkin",list[i].ballSkin.id_Icon) == 0)
            {
                list[i].InitAddListener();
               
            }

        }
    }

    private void BuyedCallBack()
    {
        imgBtn2.gameObject.SetActive(false);
        txt_btn.text = "点击使用";
       
        imgBtn.sprite = LoadUIData.Instance.dic_Image["4"];
    }

    public void InitAddListener()
    {
        buyBtn.onClick.RemoveAllListeners();
        buyBtn.interactable = true;
        txt_btn.text = "点击使用";
        PlayerPrefsMgr.Instance.SetHasKeyValue("ballSkin", ballSkin.id_Icon, 3);
        buyBtn.onClick.AddListener(ListenerUered);
    }
    public  void ListenerTry()
    {
        LanlaFenSdk.onEvent("在菜单场景", "点击了观看视频试一试"+ballSkin.skin_Name+"皮肤按钮");
        InitNORROTIX.Instance.Btn_playVideoAds(VideoPlayOver);
        Debug.Log("点击了试一试按钮");
    }

    private void TestDebug()
    {
        Debug.Log("成功");
    }



    //获取给到视频回调的返回信息
    public void VideoPlayOver()
    {
        // The trial choice is stored as "id_Icon_imgScale", separate from the default skin set by
        // ListenerUered; the try button is disabled once the "TryBallDefaul" key exists.
        PlayerPrefsMgr.Instance.SetTryBallSkin_Icon(ballSkin.id_Icon+"_"+ballSkin.imgScale);
        if (PlayerPrefs.HasKey("TryBallDefaul"))
        {
            btn_Try.interactable = false;
        }
    }
}
