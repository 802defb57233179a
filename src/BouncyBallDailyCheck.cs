/*
 * Runs a seven-day sign-in reward cycle whose state lives in PlayerPrefs: a sign count, the date
 * of the last counted sign-in, and per-day flags for the plain claim, the video claim and whether
 * today's first claim happened. OnStart resets the streak or the day's flags and calls JudgeInit
 * to paint the daliyPanelCon items. The plain button and the video callback share one flow: the
 * first claim of a day rewards the next item and advances the count, and the other kind rewards
 * that same item again without advancing it.
 */
using UnityEngine;

public class BouncyBallDailyCheck : MonoBehaviour
{
    int signNum;
    System.DateTime today;//今天的日期
    System.DateTime signData;//签到的日期
    int currentTody;//当且日期

    public DaliyPanelCon daliyPanelCon;
    /// <summary>
    /// Key is "Dialy" plus the name, so "single" and "double" land in Dialysingle and Dialydouble,
    /// the keys OnStart deletes on a new day; a missing key reads as 0, not claimed.
    /// </summary>
    private int GetDialySinleandDouble(string key)
    {
        if (PlayerPrefs.HasKey("Dialy"+key))
        {
            return PlayerPrefs.GetInt("Dialy" + key);
        }
        else
        {
            return 0;
        }
    }
    private void SetDialySingleandDouble(string key, int index)
    {
        PlayerPrefs.SetInt("Dialy" + key, index);
    }
    private int GetIsDialy()
    {
        if (PlayerPrefs.HasKey("IsDialy"))
        {
            return PlayerPrefs.GetInt("IsDialy");
        }
        else
        {
            return 0;
        }
    }
    private void SetIsDialy(int index)
    {
        PlayerPrefs.SetInt("IsDialy", index);
    }
    /// <summary>
    /// 获取签到次数
    /// </summary>
    /// <returns></returns>
    public int GetSignNum()
    {
        if (PlayerPrefs.HasKey("signNum"))
        {
            return PlayerPrefs.GetInt("signNum");
        }
        else
        {
            return 0;
        }
    }
    public void SetSignNum(int num)
    {
        PlayerPrefs.SetInt("signNum", num);
    }
    public string GetSignData()
    {
        if (PlayerPrefs.HasKey("signData"))
        {
            return PlayerPrefs.GetString("signData");
        }
        else
        {
            // With no stored date, the text of DateTime.MinValue is returned, so Parse in OnStart
            // always gets a value and the gap is large enough for NeedClean to reset.
            System.DateTime temp = System.DateTime.MinValue;
            return temp.ToString();
        }
    }
    /// <summary>
    /// 设置时间
    /// </summary>
    /// <param name="data"></param>
    public void SetSignData(System.DateTime data)
    {
        // Written with ToString and read back with DateTime.Parse, both in the current culture.
        PlayerPrefs.SetString("signData", data.ToString());
    }

    public void OnStart()
    {
        today = System.DateTime.Now;

        signNum = GetSignNum();
        signData = System.DateTime.Parse(GetSignData());

        // When the streak is broken or a cycle is done, the count and date are removed; the
        // signData field keeps the old date, so the check below also clears the day flags.
        if (NeedClean())
        {
            
            PlayerPrefs.DeleteKey("signNum");
            PlayerPrefs.DeleteKey("signData");
         
        }
        else
        {
            
            JudgeInit();
        }

        if (IsOneDay(signData, today))
        {
            
            return;
        }        
        else
        {
            PlayerPrefs.DeleteKey("IsDialy");
            PlayerPrefs.DeleteKey("Dialysingle");
            PlayerPrefs.DeleteKey("Dialydouble");
            Debug.Log("清除数据");
        }

        signNum = GetSignNum();


        JudgeInit();

       

    }
    public void OnBtnGetRewordClick(int multiple = 1)
    {
        daliyPanelCon.daliyBTn.interactable = false;
        // IsDialy 0 means nothing was claimed today, so offset 0 rewards the item at the count and
        // advances it; otherwise the video claim already advanced it and offset 1 rewards that
        // day's item. Example: count 2, plain claim rewards item 2 and makes the count 3; a later
        // video claim rewards item 3 - 1 = 2.
        if (GetIsDialy() == 0)
        {
            
            //今天的第一次领取
            if (GetDialySinleandDouble("single") == 0)
            {
                GetReWard(0, multiple);
                UpdateDataTime(multiple);
                SetDialySingleandDouble("single", 1);
            }
            //加双刷新
            SetIsDialy(1);
        }
        else
        {
            //广告加倍再次领取
            if (GetDialySinleandDouble("single") == 0)
            {
                GetReWard(1, multiple);
                SetDialySingleandDouble("single", 1);
            }
        }
    }
    /// <summary>
    /// Only starts the ad with VideoPlayOver as its callback; the doubled reward is given there.
    /// </summary>
    public void OnBtnGetRewordClickViewVideo(int multiple = 1)
    {
        InitNORROTIX.Instance.Btn_playVideoAds(VideoPlayOver);
        daliyPanelCon.videoBtn.interactable = false;
        Debug.Log("双倍奖励领取");
    }
    void TestDebug()
    {
        Debug.Log("成功");
    }

    private void UpdateDataTime(int multiple = 1)
    {

        signNum++;
        // Stamping today makes JudgeInit treat the day as signed, so the new item shows as taken.
        signData = today;

        SetSignData(signData);
        SetSignNum(signNum);
        JudgeInit();

    }
    private void GetReWard(int rwardTime, int multiple = 1)
    {


        daliyPanelCon.daliyItemArray[GetSignNum() - rwardTime].Reward(multiple);



    }
    private bool IsOneDay(System.DateTime t1, System.DateTime t2)
    {

        return (t1.Year == t2.Year && t1.Month == t2.Month && t1.Day == t2.Day);
    }

    private bool NeedClean()
    {
        // Only dates are compared, so the time of day adds nothing to the gap.
        System.TimeSpan todayTimespan = new System.TimeSpan(today.Date.Ticks);
        System.TimeSpan signDataTimespan = new System.TimeSpan(signData.Date.Ticks);
        // Days counts calendar days. A claim at 23:00 and a launch two dates later at 00:30 is 2,
        // so the streak is reset. Duration makes the gap absolute.
        System.TimeSpan diffTimespan = todayTimespan.Subtract(signDataTimespan).Duration();
        signNum = GetSignNum();
        if (!IsOneDay(signData, today))
        {
            // Example: last sign yesterday with a count of 3 gives a gap of 1 and keeps the
            // streak.
            if (signNum >= 7 || diffTimespan.Days > 1)
            {


                return true;

            }
            else
            {


                return false;
            }
        }
        else
        {

            
            return false;
        }

        
    }

    public void JudgeInit()
    {
        for (int i = 0; i < GetSignNum(); i++)
        {
            // Caps marking at the seven items.
            if (i <= 6)
            {
                daliyPanelCon.daliyItemArray[i].HadDaliy();
            }
        }

        // Not signed today: the item at the count is the one to claim next.
        if (!IsOneDay(signData, today))
        {
            daliyPanelCon.daliyItemArray[GetSignNum()].PresentDaliy();
            return;
        }
        // Signed today: a set flag disables that claim's button, so a reopened panel does not
        // offer it again.
        if (GetDialySinleandDouble("double") == 1)
        {
            daliyPanelCon.videoBtn.interactable = false;
        }
        if (GetDialySinleandDouble("single") == 1)
        {
            daliyPanelCon.daliyBTn.interactable = false;
        }
    }

    public void VideoPlayOver()
    {

        BeiFen();

    }

    /// <summary>
    /// Mirrors OnBtnGetRewordClick with the double flag and a fixed multiplier of 2.
    /// </summary>
    private void BeiFen()
    {
        //看广告返回
        if (GetIsDialy() == 0)
        {

            //今天的第一次领取
            if (GetDialySinleandDouble("double") == 0)
            {
                GetReWard(0, 2);
                UpdateDataTime(2);
                SetDialySingleandDouble("double", 1);
            }
            //加双刷新
            SetIsDialy(1);
        }
        else
        {
            //广告加倍再次领取
            if (GetDialySinleandDouble("double") == 0)
            {
                GetReWard(1, 2);
                SetDialySingleandDouble("double", 1);
            }
        }
    }
}
