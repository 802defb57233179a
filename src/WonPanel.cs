/*
 * Drives the victory screen after a level. Start wires each button, sets the video toggle sprite
 * and computes the base diamond reward, which the claim buttons then add to the stored diamond
 * count. The base reward addDiamondCount comes from the level number and
 * StarRating.Instance.starGrade. The ad path waits for the VideoPlayOver callback, rolls a random
 * multiplier and pays the product. Moving to the next level and replaying both need a positive
 * energy count from PlayerPrefsMgr.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class WonPanel : MonoBehaviour {

    [Header("领取钻石面板")]
    public RectTransform diamondPanel;
    [Header("选择游戏状态界面")]
    public RectTransform mainPanel;
    [Header("下一关按钮"), SerializeField]
    Button nextLevel_Btn;

    [Header("返回主菜单场景按钮"), SerializeField]
    Button back_Btn;

    [Header("重玩本关卡"), SerializeField]
    Button restart_Btn;

    [Header("领取钻石按钮")]
    public Button getDiamond_btn;

    [Header("领取多倍钻石按钮")]
    public Button getMultipleDiamond_btn;

    public Text txt_viewMovie;

    public GameObject menuPanel;
    public GameObject RestartPanel;
    [Header("普通的奖励")]
    public Text normalAddDimaond;//普通的钻石奖励
    public Button btn_Video;
    public Sprite img_VideoOpen;
    public Sprite img_VideoClose;
    public GameObject energyPanel;
    public GameObject carNetPanel;
    /// <summary>
    /// Listeners are added once here. JudgeLevelIsSpecial must run before any claim button is
    /// pressed, since both payouts read addDiamondCount.
    /// </summary>
    void Start()
    {
        nextLevel_Btn.onClick.AddListener(NextLevel);
        back_Btn.onClick.AddListener(MenuScene);
        restart_Btn.onClick.AddListener(Replay);
        getDiamond_btn.onClick.AddListener(GetDiamondBtn);
        getMultipleDiamond_btn.onClick.AddListener(GetDiamondMultiple);
        btn_Video.onClick.AddListener(ListenerVideo);


        // A stored value of 0 shows the closed sprite and any other value shows the open one.
        // ListenerVideo flips between the same two states.
        if (PlayerPrefsMgr.Instance.GetBGSound() == 0)
        {
            btn_Video.GetComponent<Image>().sprite = img_VideoClose;
        }
        else
            btn_Video.GetComponent<Image>().sprite = img_VideoOpen;

        JudgeLevelIsSpecial();
    }
    /// <summary>
    /// 下一关卡
    /// </summary>
    public void NextLevel()
    {
        InitNORROTIX.Instance.Btn_hideBanner();
        // The test is strictly greater than maxLevel. With maxLevel 300, a stored max level of 300
        // still continues, while 301 shows carNetPanel and loads nothing.
        if (PlayerPrefsMgr.Instance.GetMaxLevel() > GetTotalLevel.Instance.maxLevel)
        {
            carNetPanel.gameObject.SetActive(true);
            LanlaFenSdk.onEvent("玩家通关", "！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！");
        }
        else
        {
            // Current level minus one is logged, the same level number JudgeLevelIsSpecial uses
            // for this screen.
            LanlaFenSdk.onEvent("在 " + (PlayerPrefsMgr.Instance.GetCurrentLevel() - 1) + "   关的胜利界面", "玩家点击了下一关按钮");
            // Zero or negative energy opens energyPanel and returns before any energy is spent or
            // a scene is loaded.
            if (PlayerPrefsMgr.Instance.GetEnergyCount() <= 0)
            {
                energyPanel.SetActive(true);
                return;
            }
            PlayerPrefs.DeleteKey("TryBallDefaul");
            PlayerPrefsMgr.Instance.SetEnergyCount(PlayerPrefsMgr.Instance.GetEnergyCount() - 1);
            // Static lists outlive a scene load, so they are emptied here before Main is loaded
            // again.
            InitBall.box_List.Clear();
            InitBall.boxMaxHp_List.Clear();
            InitBall.bomb_List.Clear();        
            VideoMgr.Instance.PlayVideo("按钮", 0.5f, 1f);
            SceneManager.LoadScene("Main");
        }

    }
    /// <summary>
    /// This method only checks energy and opens RestartPanel; it deducts no energy.
    /// </summary>
    private void Replay()
    {
        if (PlayerPrefsMgr.Instance.GetEnergyCount() <= 0)
        {
            energyPanel.SetActive(true);
            return;
        }
        RestartPanel.SetActive(true);
    }
    /// <summary>
    /// 返回菜单场景
    /// </summary>
    public void MenuScene()
    {
        VideoMgr.Instance.PlayVideo("按钮", 0.5f, 1f);
        menuPanel.SetActive(true);
    }

    /// <summary>
    /// 当获得奖励钻石就触发
    /// </summary>
    public void GetDiamondBtn()
    {
        LanlaFenSdk.onEvent("在 " + (PlayerPrefsMgr.Instance.GetCurrentLevel() - 1) + "   关的胜利界面", "玩家点击了普通领取钻石按钮");
        diamondPanel.gameObject.SetActive(false);
        mainPanel.gameObject.SetActive(true);
        // Pays the base reward computed in Start, with no multiplier.
        PlayerPrefsMgr.Instance.SetDiamondCount(PlayerPrefsMgr.Instance.GetDiamondCount() + addDiamondCount);
    }

    public void GetDiamondMultiple()
    {
        LanlaFenSdk.onEvent("在 " + (PlayerPrefsMgr.Instance.GetCurrentLevel() - 1) + "   关的胜利界面", "玩家点击了观看视频领取钻石按钮");
        // Payment is deferred: VideoPlayOver is passed to the ad call as its callback and does the
        // payout.
        InitNORROTIX.Instance.Btn_playVideoAds(VideoPlayOver);
    }

    [Header("观看视频得得钻石奖励倍数")]
    public int multipleDiamond;
    private void ListenerVideo()
    {
        if (PlayerPrefsMgr.Instance.GetBGSound() == 0)//点击了开按钮
        {
            btn_Video.GetComponent<Image>().sprite = img_VideoOpen;
            PlayerPrefsMgr.Instance.SetBGSound(1);
        }
        else//点击 了视频关按钮
        {
            btn_Video.GetComponent<Image>().sprite = img_VideoClose;
            PlayerPrefsMgr.Instance.SetBGSound(0);
        }
    }
    /// <summary>
    /// 判断关卡是否是特殊关卡，决定钻石的获得数量
    /// </summary>
    public void JudgeLevelIsSpecial()
    {
        // The level just won is the current level minus one, and it is special when it ends in 0
        // or 9. For example, current level 11 gives 10, and 10 % 10 is 0, so the multiple is 3.
        // Current level 12 gives 11, so the multiple is 1.
        if ((PlayerPrefsMgr.Instance.GetCurrentLevel() - 1) % 10 == 0 || (PlayerPrefsMgr.Instance.GetCurrentLevel() - 1) % 10 == 9)//是特殊关卡
        {
            DisPlayDiamondNormal(3);
            normalAddDimaond.text = "x" + addDiamondCount;
        }
        else//不是特殊管卡
        {
            DisPlayDiamondNormal(1);
            normalAddDimaond.text = "x" + addDiamondCount;
        }
        DisPlayDiamondMultiple();
    }
    /// <summary>
    /// 用文本UI显示钻石的倍数
    /// </summary>
    private void DisPlayDiamondMultiple()
    {
        // Each text gives the overall range CalcMultiple can roll for that grade. Any grade other
        // than 2 or 3 shows the 1-star text.
        if (StarRating.Instance.starGrade == 1)
        {
            txt_viewMovie.text = "领取10~50倍钻石";
        }
        else if (StarRating.Instance.starGrade == 2)
        {
            txt_viewMovie.text = "领取5~25倍钻石";
        }
        else if (StarRating.Instance.starGrade == 3)
        {
            txt_viewMovie.text = "领取2~10倍钻石";
        }
        else
            txt_viewMovie.text = "领取10~50倍钻石";
    }
    /// <summary>
    /// 显示普通获得钻石的倍数
    /// </summary>
    /// <param name="multiple">多少倍</param>
    private void DisPlayDiamondNormal(int multiple)
    {
        // The base reward is the multiple scaled by grade: 1, 2 or 5 times. For example, 2 stars
        // on a special level gives 2 * 3 = 6, and grades outside 1 to 3 give 0.
        if (StarRating.Instance.starGrade == 1)
        {
            addDiamondCount = multiple;
        }
        else if (StarRating.Instance.starGrade == 2)
        {
            addDiamondCount = 2 * multiple;
        }
        else if (StarRating.Instance.starGrade == 3)
        {
            addDiamondCount = 5 * multiple;
        }
        else
            addDiamondCount = 0;
    }
    public int addDiamondCount;

    private void CalcMultiple()
    {
        // Integer Random.Range excludes its upper bound, so roll is 1 to 100. The bands split it
        // 15, 50, 25 and 10 percent.
        int roll = Random.Range(1, 101);
        // Each band then draws a multiplier from a grade-specific range with the upper bound
        // excluded. For example, 1 star in this band gets 10 to 20.
        if (roll <= 15)//15% 概率
        {
            Debug.Log("15%");
            if (StarRating.Instance.starGrade == 1)//1星
            {
                multipleDiamond = Random.Range(10, 21);
            }
            else if (StarRating.Instance.starGrade == 2)//2星
            {
                multipleDiamond = Random.Range(5, 11);
            }
            else if (StarRating.Instance.starGrade == 3)//3星
            {
                multipleDiamond = Random.Range(2, 4);
            }
        }
        else if (roll > 15 && roll <= 65)//50 %概率
        {
            Debug.Log("50  %");
            if (StarRating.Instance.starGrade == 1)//1星
            {
                multipleDiamond = Random.Range(21, 31);
            }
            else if (StarRating.Instance.starGrade == 2)//2星
            {
                multipleDiamond = Random.Range(11, 16);
            }
            else if (StarRating.Instance.starGrade == 3)//3星
            {
                multipleDiamond = Random.Range(4, 6);
            }
        }
        else if (roll > 65 && roll <= 90)//25% 概率
        {
            Debug.Log("25%");
            if (StarRating.Instance.starGrade == 1)//1星
            {
                multipleDiamond = Random.Range(31, 41);
            }
            else if (StarRating.Instance.starGrade == 2)//2星
            {
                multipleDiamond = Random.Range(16, 21);
            }
            else if (StarRating.Instance.starGrade == 3)//3星
            {
                multipleDiamond = Random.Range(7, 9);
            }
        }
        else if (roll > 90 && roll <= 100)//10% 概率
        {
            Debug.Log("10%");
            if (StarRating.Instance.starGrade == 1)//1星
            {
                multipleDiamond = Random.Range(41, 51);
            }
            else if (StarRating.Instance.starGrade == 2)//2星
            {
                multipleDiamond = Random.Range(21, 26);
            }
            else if (StarRating.Instance.starGrade == 3)//3星
            {
                multipleDiamond = Random.Range(9, 11);
            }
        }
    }

    private void DiamondMultiple()
    {
    }

    /// <summary>
    /// Closes diamondPanel, rolls a fresh multiplier and adds addDiamondCount times it. For
    /// example, 3 stars on a normal level gives a base of 5, and a roll of 95 draws 9 or 10, paying
    /// 45 or 50.
    /// </summary>
    public void VideoPlayOver() {
        diamondPanel.gameObject.SetActive(false);
        mainPanel.gameObject.SetActive(true);
        CalcMultiple();
        PlayerPrefsMgr.Instance.SetDiamondCount(PlayerPrefsMgr.Instance.GetDiamondCount() + addDiamondCount * multipleDiamond);
    }
}
