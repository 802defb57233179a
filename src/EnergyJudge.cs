/*
 * Keeps an energy count in PlayerPrefs that regains one point every recoverTimeLength seconds up
 * to 20, both while running and for time spent away from the app. On quit or pause it stores the
 * current time and the seconds left on the countdown. Start reads both back, credits whole
 * intervals spent offline and rebuilds the countdown. Update then lowers surPlusTime once per
 * gathered second, shows it as mm:ss and adds a point when it runs out. The R and A keys take a
 * point away or add one for testing.
 */
using System;
using UnityEngine;

public class EnergyJudge : MonoBehaviour
{
    //更新运行期用的
    [SerializeField]
    [Header("600秒 即10分钟恢复一点体力")]
    public int recoverTimeLength = 600; 

    [SerializeField] private UnityEngine.UI.Text energyCountTxt;
    [SerializeField] private UnityEngine.UI.Text timeCountTxt;
    [SerializeField] [Header("surPlusTime转化成时间格式之后的字符串")]
    string strTime;
    System.TimeSpan spanTime;//设置接收离线时间
    [SerializeField] [Header("恢复下一点体力剩余时间")]
    private int surPlusTime; //转成时分秒，看起来好看一些
    public float timer;
    void Start()
    {
        Debug.LogFormat("进入游戏时间{0}",System.DateTime.Now);
        energyCountTxt.text = GetEnergyCount.ToString();

        // With no saved quit time, GetEndGameTime returns the current time, so a first launch
        // counts about zero seconds offline.
        spanTime = System.DateTime.Now - GetEndGameTime();
        var temp = (int)Math.Floor(spanTime.TotalSeconds);
        Debug.LogFormat("游戏离线时长{0} 秒", temp);

        //temp 是正整数或0
        var l = temp / recoverTimeLength;
        // Each whole interval spent offline adds one point, up to 20. Example: 1500 s offline at
        // 600 s per point gives 2 points and 300 s left over.
        SetEnergyCount(Math.Max(GetEnergyCount, Math.Min(GetEnergyCount + l, 20)));
        // At the cap the countdown text is hidden; CalcTimer's full branch later sets surPlusTime
        // back to a whole interval.
        if(GetEnergyCount>= 20) {
            //超过最大体力
            SetGameObjectState(timeCountTxt.gameObject, false);
        }
        else {
            var tempSurPlusTime = temp % recoverTimeLength; //0-599秒剩余 ,离线时长的剩余数
            // The saved value is the seconds that were left on the countdown at quit. Example: 400
            // left and 1500 s away at 600 s per point gives 300 leftover, so 100 s remain.
            if (GetGameOverTime > tempSurPlusTime)
            {
                surPlusTime = GetGameOverTime - tempSurPlusTime;
            }
            else if (GetGameOverTime <= tempSurPlusTime)
            {
                // Example: 200 left and 300 leftover means the old countdown finished offline, so
                // a point is added and 600 - (300 - 200) = 500 s remain.
                surPlusTime = recoverTimeLength - (tempSurPlusTime - GetGameOverTime);

                // If this point reaches 20, the check below hides the countdown.
                SetEnergyCount(GetEnergyCount + 1);

                if (GetEnergyCount >= 20)
                {                        
                    SetGameObjectState(timeCountTxt.gameObject, false);
                }
            }
            Debug.LogFormat("恢复下一点体力剩余时间{0}", surPlusTime);
        }

        //转化成时分秒
        FormatLongToTimeStr(surPlusTime);
        timeCountTxt.text = strTime;  //注意转化大括号

        energyCountTxt.text = GetEnergyCount.ToString();
    }


    private void Update()
    {
        // The test keys run before the countdown, so CalcTimer sees a changed count in the same
        // frame.
        TestReduceEnergy();

        CalcTimer();
    }


    /// <summary>
    /// True at 20 or more; the A key can raise the stored count past 20.
    /// </summary>
    public bool IsFullEnergy
    {
        get
        {            
            if (GetEnergyCount < 20)
            {
                return false;
            }
            else
                return true;
        }
    }
    
    private void CalcTimer() {

        if (IsFullEnergy)
        {
            timer = 0;
            //重置恢复体力倒计时，下一次使用体力点时才开始倒计时
            surPlusTime = recoverTimeLength;
            // strTime still holds the last text formatted, and the text object is hidden right
            // after.
            timeCountTxt.text = strTime; //注意转化大括号
            SetGameObjectState(timeCountTxt.gameObject, false);
        }
        else
        {
            SetGameObjectState(timeCountTxt.gameObject, true);
            timer += Time.deltaTime;
            // timer gathers frame time and is set back to 0 at each tick, so any excess over one
            // second is dropped. Example: 0.3 s frames tick on the fourth frame, at 1.2.
            if (timer >= 1)
            {
                FormatLongToTimeStr((--surPlusTime));
                timeCountTxt.text = strTime;
                // At zero the text reads 00:00, a point is added and the countdown starts again
                // from a full interval.
                if (surPlusTime <= 0)
                {
                    SetEnergyCount(GetEnergyCount + 1);
                    energyCountTxt.text = GetEnergyCount.ToString();                    
                    surPlusTime = recoverTimeLength;//重置
                }
                timer = 0;
            }
        }
    }


    //按照自然规则将10分钟的长整型转化成时分秒格式
    public void FormatLongToTimeStr(int longTime)
    {
        int m = 0;
        int s = 0;
        // Minutes are not folded into hours. Example: 500 gives 08:20 and 3600 gives 60:00.
        m = longTime / 60;
        s = longTime % 60;
        //00:00

        strTime = string.Format("{0:D2}:{1:D2}",m,s);
    }

    /// <summary>
    /// 离线状态下恢复体力测试
    /// </summary>
    private void OnApplicationQuit()
    {
        // The time is stored as text by DateTime.ToString and read back by DateTime.Parse in
        // GetEndGameTime.
        SetEndGameTime(System.DateTime.Now);
        // Start compares these remaining seconds with the seconds left over after whole offline
        // intervals.
        SetGameOverTime(surPlusTime);
    }

    /// <summary>
    /// A phone may close the app in the background without OnApplicationQuit, so the same is saved
    /// when it goes there.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            OnApplicationQuit();
        }
    }

    public void SetEndGameTime(DateTime endTime)
    {
        //退出时存储的
        PlayerPrefs.SetString("endGameTime", endTime.ToString());
        Debug.LogFormat("退出游戏时间{0}",System.DateTime.Now);
    }
    public DateTime GetEndGameTime()
    {
        //退出时存储的
        if (PlayerPrefs.HasKey("endGameTime")) {
            return DateTime.Parse(PlayerPrefs.GetString("endGameTime"));
        }
        else
            return System.DateTime.Now;
    }

    private void SetGameOverTime(int seconds)
    {
        //退出时存储的退出游戏时距离下一点能量集充满已过的时间
        PlayerPrefs.SetInt("ExitGameEnergyTime", seconds);
        Debug.LogFormat("退出游戏时剩余恢复体力点的时间{0}",surPlusTime);
    }

    private int GetGameOverTime
    {
        get
        {
            //退出时存储的退出游戏时距离下一点能量集充满已过的时间
            if (PlayerPrefs.HasKey("ExitGameEnergyTime"))
            {
                // With no saved value this returns 0. Start then always takes the branch that adds
                // a point for the leftover offline time.
                return PlayerPrefs.GetInt("ExitGameEnergyTime");
            }
            else
                return 0;
        }
    }

    //体力测试
    private void SetEnergyCount(int energyCount)
    {
        PlayerPrefs.SetInt("TestEnergy", energyCount);
    }

    private int GetEnergyCount
    {
        get
        {
            // With no stored count, a first run starts full at 20.
            if (PlayerPrefs.HasKey("TestEnergy"))
            {
                return PlayerPrefs.GetInt("TestEnergy");
            }
            else
                return 20;
        }
    }


    /// <summary>
    /// 显示或隐藏物体
    /// </summary>
    void SetGameObjectState(GameObject Go , bool isShow = true)
    {        
        if (Go.activeSelf != isShow) {
            Go.SetActive(isShow);
        }
    }

    private void TestReduceEnergy()
    {
        // Each key changes the count by one, with no floor or cap.
        if (Input.GetKeyDown(KeyCode.R))
        {
            SetEnergyCount(GetEnergyCount - 1);
            energyCountTxt.text = GetEnergyCount.ToString();
        }
        else if (Input.GetKeyDown(KeyCode.A))
        {
            SetEnergyCount(GetEnergyCount + 1);
            energyCountTxt.text = GetEnergyCount.ToString();
        }
    }
}
