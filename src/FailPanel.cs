/*
 * Drives the level-failure screen. Start wires the buttons, hides the main panel, matches the
 * sound-toggle sprite to the stored setting and works out the base diamond reward from the level
 * number and star grade. The player then claims that reward either directly or after a rewarded
 * video, whose callback rolls a random multiplier. Both claim paths hide the diamond panel, show
 * the main panel and add to the stored diamond count, while the restart and menu buttons only open
 * further panels.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class FailPanel : MonoBehaviour
{
    public Button btn_Menu, btn_Restart, btn_ViewMovie, btn_Video, btn_Shake;
    public Image img_DiamondRotate;
    public Sprite img_VideoOpen, img_VideoClose;
    public Button m_btnNormalReward, m_btnViewMovieReward;
    public Text txt_viewMovie, normalAddDimaond;
    public GameObject mainPanel, diamondPanel, menuPanel, RestartPanel, energyPanel;

    /// <summary>
    /// Base diamond reward, set by DisPlayDiamondNormal during Start when the star grade is 1, 2 or
    /// 3; for any other grade the inspector value stays.
    /// </summary>
    public int addDiamondCount;
    /// <summary>
    /// Video reward multiplier, set by CalcMultiple only when the video callback fires.
    /// </summary>
    [Header("观看视频得得钻石奖励倍数")]
    public int multipleDiamond;

	private void Start()
	{
        btn_Menu.onClick.AddListener(ListenerGotoMenu);
        btn_Restart.onClick.AddListener(ListenerRestart);
        m_btnViewMovieReward.onClick.AddListener(ListenerViewMovie);
        btn_Video.onClick.AddListener(ListenerVideo);
        btn_Shake.onClick.AddListener(ListenerShake);
        m_btnNormalReward.onClick.AddListener(AddListenerNormal);
        // The main panel stays hidden until one of the two claim handlers shows it.
        mainPanel.SetActive(false);
        if (PlayerPrefsMgr.Instance.GetBGSound() == 0)
        {
            btn_Video.GetComponent<Image>().sprite = img_VideoClose;
        }
        else
        {
            btn_Video.GetComponent<Image>().sprite = img_VideoOpen;
        }
        // This has to run before any claim, because both claim handlers read addDiamondCount.
        JudgeLevelIsSpecial();
        VideoMgr.Instance.PlayVideo("失败",1,1);
	}

	private void Update()
	{
        // Spins the diamond image at 50 degrees per second around its z axis, clockwise because
        // the axis is negated, and scaled by deltaTime so the speed does not depend on frame rate.
        img_DiamondRotate.transform.Rotate(-Vector3.forward * Time.deltaTime * 50);
	}


    public void ListenerRestart()
    {
        // Energy is only checked here and not spent; when none is left, the energy panel opens
        // instead and the handler returns early.
        if (PlayerPrefsMgr.Instance.GetEnergyCount() <= 0)
        {
            energyPanel.SetActive(true);
            LanlaFenSdk.onEvent("在 " + PlayerPrefsMgr.Instance.GetCurrentLevel() + "   关的失败界面", "玩家点击了重玩本关卡按钮，弹出了购买体力界面");
            return;
        }
        RestartPanel.SetActive(true);
        InitNORROTIX.Instance.Btn_showInters();
        Debug.Log("插屏");
    }


    void ListenerGotoMenu()
    {
        menuPanel.SetActive(true);
    }

    /// <summary>
    /// Flips the stored background-sound flag between 0 and 1 and swaps the button sprite to match,
    /// using the same mapping as Start.
    /// </summary>
    void ListenerVideo()
    {
        if (PlayerPrefsMgr.Instance.GetBGSound() == 0)
        {
            btn_Video.GetComponent<Image>().sprite = img_VideoOpen;
            PlayerPrefsMgr.Instance.SetBGSound(1);
        }
        else
        {
            btn_Video.GetComponent<Image>().sprite = img_VideoClose;
            PlayerPrefsMgr.Instance.SetBGSound(0);
            }
    }

    void ListenerViewMovie()
    {
        LanlaFenSdk.onEvent("在 " + PlayerPrefsMgr.Instance.GetCurrentLevel() + "   关的失败界面", "玩家点击了观看视频领取钻石按钮");
            // The reward is granted only if the ad code calls VideoPlayOver back.
            InitNORROTIX.Instance.Btn_playVideoAds(VideoPlayOver);
    }

    public void AddListenerNormal()
    {
        LanlaFenSdk.onEvent("在 " + PlayerPrefsMgr.Instance.GetCurrentLevel() + "   关的失败界面", "玩家点击了普通领取钻石按钮");
     
        diamondPanel.SetActive(false);
        mainPanel.SetActive(true);
         // The direct claim adds the base reward with no multiplier.
         PlayerPrefsMgr.Instance.SetDiamondCount(PlayerPrefsMgr.Instance.GetDiamondCount() + addDiamondCount);
       
    }
    void TestDebug()
    {
        Debug.Log("成功");
    }

    public void ListenerShake()
    {

    }



    public void JudgeLevelIsSpecial()
    {

        // Levels ending in 0 or 9 triple the base reward, so at level 19 with star grade 2,
        // addDiamondCount becomes 2 * 3 = 6.
        if (PlayerPrefsMgr.Instance.GetCurrentLevel() % 10 == 0 || PlayerPrefsMgr.Instance.GetCurrentLevel() % 10 == 9)
        {
            DisPlayDiamondNormal(3);
            normalAddDimaond.text = "x" + addDiamondCount;
        }
        else
        {
            DisPlayDiamondNormal(1);
            normalAddDimaond.text = "x" + addDiamondCount;
        }
        DisPlayDiamondMultiple();
    }



    /// <summary>
    /// The label ranges match CalcMultiple's overall bounds for each grade; grade 1, for example,
    /// rolls between 10 and 50.
    /// </summary>
    private void DisPlayDiamondMultiple()
    {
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
    }


    /// <summary>
    /// Grades 1, 2 and 3 scale the multiple by 1, 2 and 5; any other grade leaves addDiamondCount
    /// unchanged.
    /// </summary>
    private void DisPlayDiamondNormal(int multiple)
    {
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
    }



    private void CalcMultiple()
    {
        // Integer Random.Range excludes its upper bound, so roll runs from 1 to 100 and the four
        // bands take 15, 50, 25 and 10 of those values. Inside a band the multiplier is drawn per
        // star grade, higher bands give larger multipliers, and an unknown grade keeps the
        // previous value.
        int roll = UnityEngine.Random.Range(1, 101);
        if (roll <= 15)
        {
            Debug.Log("15%");
            if (StarRating.Instance.starGrade == 1)
            {
                multipleDiamond = UnityEngine.Random.Range(10, 21);
            }
            else if (StarRating.Instance.starGrade == 2)
            {
                multipleDiamond = UnityEngine.Random.Range(5, 11);
            }
            else if (StarRating.Instance.starGrade == 3)
            {
                multipleDiamond = UnityEngine.Random.Range(2, 4);
            }
        }
        else if (roll > 15 && roll <= 65)
        {
            Debug.Log("50  %");
            if (StarRating.Instance.starGrade == 1)
            {
                multipleDiamond = UnityEngine.Random.Range(21, 31);
            }
            else if (StarRating.Instance.starGrade == 2)
            {
                multipleDiamond = UnityEngine.Random.Range(11, 16);
            }
            else if (StarRating.Instance.starGrade == 3)
            {
                multipleDiamond = UnityEngine.Random.Range(4, 6);
            }
        }
        else if (roll > 65 && roll <= 90)
        {
            Debug.Log("25%");
            if (StarRating.Instance.starGrade == 1)
            {
                multipleDiamond = UnityEngine.Random.Range(31, 41);
            }
            else if (StarRating.Instance.starGrade == 2)
            {
                multipleDiamond = UnityEngine.Random.Range(16, 21);
            }
            else if (StarRating.Instance.starGrade == 3)
            {
                multipleDiamond = UnityEngine.Random.Range(7, 9);
            }
        }
        else if (roll > 90 && roll <= 100)
        {
            Debug.Log("10%");
            if (StarRating.Instance.starGrade == 1)
            {
                multipleDiamond = UnityEngine.Random.Range(41, 51);
            }
            else if (StarRating.Instance.starGrade == 2)
            {
                multipleDiamond = UnityEngine.Random.Range(21, 26);
            }
            else if (StarRating.Instance.starGrade == 3)
            {
                multipleDiamond = UnityEngine.Random.Range(9, 11);
            }
        }
    }


    public void VideoPlayOver()
    {
        diamondPanel.SetActive(false);
        mainPanel.SetActive(true);
        CalcMultiple();
        // For example, a base of 6 with a rolled multiplier of 12 adds 72 diamonds.
        PlayerPrefsMgr.Instance.SetDiamondCount(PlayerPrefsMgr.Instance.GetDiamondCount() + addDiamondCount * multipleDiamond);
    }


}
