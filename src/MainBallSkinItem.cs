/*
 * Drives one entry of the in-game ball-skin list, using the same state scheme as the menu list:
 * stored value 0 in use, 1 unlock by video, 2 buy with diamonds, 3 owned. OnStart fills the
 * visuals from MainGameLoadData's sprites, ListenerBuyBtn seeds or reads the state, and Init binds
 * the buy button. Choosing a skin resets any other in-use item in MainSelectBallSkinPanel's list
 * and calls GameManager.ChangeBallSkin. A finished trial video also calls it, so the running game
 * switches skin at once. BuyedCallBack refreshes the diamond balance text on uIPanels[1].
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;

public class MainBallSkinItem : MonoBehaviour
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
        // id_Icon, id_btn and imgScale must be keys of dic_Image; only id_btn2 is checked, and its
        // image is hidden if that key is missing.
        skin.sprite = MainGameLoadData.Instance.dic_Image[ballSkin.id_Icon];
        imgBtn.sprite = MainGameLoadData.Instance.dic_Image[ballSkin.id_btn];
        if (MainGameLoadData.Instance.dic_Image.ContainsKey(ballSkin.id_btn2))
        {
            imgBtn2.sprite = MainGameLoadData.Instance.dic_Image[ballSkin.id_btn2];

        }
        else
        {
            imgBtn2.gameObject.SetActive(false);
        }
        txt_btn.text = ballSkin.txtbtn;
        skinScale.sprite =MainGameLoadData.Instance.dic_Image[ballSkin.imgScale];
        ListenerBuyBtn();
        // The try button is hidden for icon id "46", while its listener is still attached.
        if (ballSkin.id_Icon.Equals("46"))
        {
            btn_Try.gameObject.SetActive(false);

        }
        btn_Try.onClick.AddListener(ListenerTry);
    }

    public void ListenerBuyBtn()
    {
        if (PlayerPrefs.HasKey("ballSkin" + ballSkin.id_Icon))
        {
            Init();
        }
        else
        {
            // The first time a skin is seen, its state is seeded from id_Ball, which must parse as
            // an integer.
            PlayerPrefsMgr.Instance.SetHasKeyValue("ballSkin", ballSkin.id_Icon, int.Parse(ballSkin.id_Ball));
            Init();
        }
    }

    private void Init()
    {        
        // Removing listeners first lets Init run again without stacking handlers; states outside
        // 0–3 leave the button unbound.
        buyBtn.onClick.RemoveAllListeners();
        if (PlayerPrefsMgr.Instance.GetHasKeyValue("ballSkin", ballSkin.id_Icon) == 0)
        {
            //使用中
            txt_btn.text = "使用中";
            buyBtn.interactable = false;
            imgBtn2.gameObject.SetActive(false);
            imgBtn.sprite = MainGameLoadData.Instance.dic_Image["4"];
            PlayerPrefsMgr.Instance.SetHasKeyValue("ballSkin", ballSkin.id_Icon, 0);
            // Stores the default ball as icon id and size id joined by "_".
            PlayerPrefsMgr.Instance.SetBallDefaultId_Icon(ballSkin.id_Icon+"_"+ballSkin.imgScale);
        }
        else if (PlayerPrefsMgr.Instance.GetHasKeyValue("ballSkin", ballSkin.id_Icon) == 1)
        {
            //观看广告视频
            buyBtn.onClick.AddListener(ListenerVideo);
            PlayerPrefsMgr.Instance.SetHasKeyValue("ballSkin", ballSkin.id_Icon, 1);
        }
        else if (PlayerPrefsMgr.Instance.GetHasKeyValue("ballSkin", ballSkin.id_Icon) == 2)
        {
            buyBtn.onClick.AddListener(ListenerByDiamond);
            //钻石购买
        }
        else if (PlayerPrefsMgr.Instance.GetHasKeyValue("ballSkin", ballSkin.id_Icon) == 3)
        {
            //已经购买
            BuyedCallBack();
            buyBtn.onClick.AddListener(ListenerUered);
        }
    }

    private void ListenerVideo()
    {
        // The skin unlocks only when VideoUnlock, passed in as the callback, is invoked.
        InitNORROTIX.Instance.Btn_playVideoAds(VideoUnlock);
        Debug.Log("观看广告");
    }

    //看完视频解锁皮肤，和钻石购买一样
    private void VideoUnlock()
    {
        BuyedCallBack();
        InitAddListener();
    }

    /// <summary>
    /// A balance equal to the price is enough: 50 diamonds and price 50 leave 0. Short of that,
    /// uIPanels[1] is shown and nothing is bought.
    /// </summary>
    public void ListenerByDiamond()
    {
        //此时显示没有钻石没有足够买皮肤的数量
        if (PlayerPrefsMgr.Instance.GetDiamondCount() < ballSkin.price)
        {
            MainGameLoadData.Instance.uIPanels[1].gameObject.SetActive(true);
        }
        //购买皮肤成功
        else
        {
            //改变钻石数量
            PlayerPrefsMgr.Instance.SetDiamondCount(PlayerPrefsMgr.Instance.GetDiamondCount() - ballSkin.price);
            // BuyedCallBack writes the reduced balance into the diamond panel's text, so it must
            // come after the deduction.
            BuyedCallBack();
            PlayerPrefsMgr.Instance.SetHasKeyValue("ballSkin", ballSkin.id_Icon, 3);
            buyBtn.onClick.RemoveAllListeners();
            // After purchase, the next tap puts the skin in use.
            buyBtn.onClick.AddListener(ListenerUered);

        }
    }

    public void ListenerUered()
    {
        txt_btn.text = "使用中";
        imgBtn2.gameObject.SetActive(false);
        buyBtn.interactable = false;
        // The loop skips this item, so only other items still stored at 0 go back to owned and
        // become tappable again.
        PlayerPrefsMgr.Instance.SetHasKeyValue("ballSkin", ballSkin.id_Icon, 0);
        var list = MainSelectBallSkinPanel.Instance.list_BallSkinItem;
        PlayerPrefsMgr.Instance.SetBallDefaultId_Icon(ballSkin.id_Icon+"_"+ballSkin.imgScale);
        for (int i = 0; i < list.Count; i++)
        {
            if (!list[i].Equals(this) && PlayerPrefsMgr.Instance.GetHasKeyValue("ballSkin", list[i].ballSkin.id_Icon) == 0)
            {
                list[i].InitAddListener();

            }

        }
        //换皮肤 
        GameManager.Instance.ChangeBallSkin();
    }

    private void BuyedCallBack()
    {
        imgBtn2.gameObject.SetActive(false);
        txt_btn.text = "点击使用";
        imgBtn.sprite = MainGameLoadData.Instance.dic_Image["4"];
        MainGameLoadData.Instance.uIPanels[1].GetComponent<MainDiamondPanel>().txt_Diamond.text = PlayerPrefsMgr.Instance.GetDiamondCount().ToString();
    }

    public void InitAddListener()
    {
        buyBtn.onClick.RemoveAllListeners();
        buyBtn.interactable = true;
        txt_btn.text = "点击使用";
        // Marks the skin as owned and re-enables the button, undoing the in-use lock set by
        // ListenerUered.
        PlayerPrefsMgr.Instance.SetHasKeyValue("ballSkin", ballSkin.id_Icon, 3);
        buyBtn.onClick.AddListener(ListenerUered);

    }
    public void ListenerTry()
    {
        LanlaFenSdk.onEvent("在游戏场景", "点击了观看视频试一试"+ballSkin.skin_Name+"皮肤按钮");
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
        // Records the trial skin as "id_Icon_imgScale" and disables the try button once
        // "TryBallDefaul" exists, then applies the skin in game.
        PlayerPrefsMgr.Instance.SetTryBallSkin_Icon(ballSkin.id_Icon+"_"+ballSkin.imgScale);
        if (PlayerPrefs.HasKey("TryBallDefaul"))
        {
            btn_Try.interactable = false;
        }
        GameManager.Instance.ChangeBallSkin();
    }
}
