/*
 * Keeps a stamina count, stored through PlayerPrefsMgr, topped up over real time at one point per
 * recoverTimeLength seconds, up to recoverMaxEnergy. Start reads the exit time and leftover
 * countdown that OnDisable saved in PlayerPrefs, credits the whole intervals spent offline and
 * works out the countdown for the next point. Update then runs CalcTimer, which ticks surPlusTime
 * down once per second, adds a point when it reaches zero and hides the countdown text while
 * energy is full. FormatLongToTimeStr turns surPlusTime into the mm:ss string that both paths
 * display.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using DG.Tweening.Core;
using System;

public class EnergyJudgeMgr : MonoBehaviour
{
    [SerializeField]
    private Text energyCountTxt;
    [SerializeField]
    private Text timeCountTxt;

    [SerializeField]
    [Header("自然恢复的最大体力值")]
    private int recoverMaxEnergy = 20;
    /// <summary>
    /// 600秒 即10分钟恢复一点体力
    /// </summary>
    [SerializeField]
    [Header("600秒 即10分钟恢复一点体力")]
    public int recoverTimeLength = 600;

    /// <summary>
    /// surPlusTime转化成时间格式之后的字符串
    /// </summary>
    [SerializeField]
    [Header("surPlusTime转化成时间格式之后的字符串")]
    string strTime;
    private TimeSpan spanTime;//离线时间间隔

    [SerializeField]
    [Header("恢复下一点体力剩余时间")]
    int surPlusTime = 0;

    /// <summary>
    /// Accumulates frame time; CalcTimer resets it to zero whenever it reaches one second, so
    /// surPlusTime drops by one for each elapsed second.
    /// </summary>
    public float timer = 0;//计时器内部定时 


    void Start()
    {
        Debug.LogFormat("进入游戏时间{0}",DateTime.Now);
        energyCountTxt.text = PlayerPrefsMgr.Instance.GetEnergyCount().ToString();
            
        // With no saved exit time, GetEndGameTime returns now, so a first session sees about zero
        // offline seconds and recovers nothing.
        spanTime = DateTime.Now - GetEndGameTime();

        int totalSeconds = (int)Math.Floor(spanTime.TotalSeconds);//离线时长（单位秒）
        Debug.LogFormat("游戏离线时长{0} 秒", totalSeconds);

        //恢复的体力点=离线时长/体力恢复时间间隔（例如600秒）  商等于恢复能量点
        int recoverEnergy = totalSeconds / recoverTimeLength;
        //如果当前体力值等于最大体力，不恢复体力
        if (PlayerPrefsMgr.Instance.GetEnergyCount() >= recoverMaxEnergy)
        {
            Debug.Log("体力值已满，无需加体力点");

            SetGameObjectState(timeCountTxt.gameObject, false);

            return;
        }
        // Caps the credit: if the offline points would pass the maximum, energy is set to the
        // maximum instead of the sum.
        if (PlayerPrefsMgr.Instance.GetEnergyCount() + recoverEnergy >= recoverMaxEnergy)
        {
            PlayerPrefsMgr.Instance.SetEnergyCount(recoverMaxEnergy);
        }
        else
        {
            PlayerPrefsMgr.Instance.SetEnergyCount(PlayerPrefsMgr.Instance.GetEnergyCount()+ recoverEnergy);
        }
        //确保体力恢复自然之后再判断恢复体力状态 如果体力值已至最大值 不显示恢复时间
        if (PlayerPrefsMgr.Instance.GetEnergyCount() >= recoverMaxEnergy)
        {
            //隐藏恢复的时间 自然恢复满,计时器显示无
            SetGameObjectState(timeCountTxt.gameObject, false);
        }
        else//下一点体力的恢复时间surPlusTime更新
        {
            // Example with 600-second intervals and 1500 offline seconds: two points were credited
            // above and 300 seconds remain. A saved countdown of 400 leaves surPlusTime at 100. A
            // saved countdown of 200 was used up, so one more point is added and surPlusTime
            // becomes 600 - (300 - 200) = 500.
            int totaltime = totalSeconds % recoverTimeLength;//还需要恢复的时间

            if (GetGameOverTime > totaltime)//如果对退出游戏时间消耗掉
            {
                surPlusTime = GetGameOverTime - totaltime;
            }
            else if (GetGameOverTime <= totaltime)
            {
                surPlusTime = recoverTimeLength - ((totalSeconds % recoverTimeLength) - GetGameOverTime);
                PlayerPrefsMgr.Instance.SetEnergyCount(PlayerPrefsMgr.Instance.GetEnergyCount() + 1);
                if (PlayerPrefsMgr.Instance.GetEnergyCount() >= recoverMaxEnergy)
                {
                    SetGameObjectState(timeCountTxt.gameObject, false);
                }
            }
            Debug.LogFormat("恢复下一点体力剩余时间{0}", surPlusTime);
        }
        FormatLongToTimeStr(surPlusTime);
        timeCountTxt.text = strTime;
        energyCountTxt.text = PlayerPrefsMgr.Instance.GetEnergyCount().ToString();
    }

    void Update()
    {
        //判断体力是否已满
        CalcTimer();
    }

    public bool IsFullEnergy
    {
        get
        {
            if (PlayerPrefsMgr.Instance.GetEnergyCount() < recoverMaxEnergy)
            {
                return false;
            }
            return true;
        }
    }
    void CalcTimer()
    {
        if (IsFullEnergy == true)
        {
            timer = 0;
            // While full, the countdown rests at a whole interval, so it starts fresh once energy
            // falls below the maximum.
            surPlusTime = recoverTimeLength;
            timeCountTxt.text = strTime;
            SetGameObjectState(timeCountTxt.gameObject, false);
        }
        else
        {
            SetGameObjectState(timeCountTxt.gameObject);
            timer += Time.deltaTime;
            if (timer >= 1)
            {
                surPlusTime = surPlusTime - 1;
                FormatLongToTimeStr(surPlusTime);
                timeCountTxt.text = strTime;

                // On reaching zero, the point is awarded, the count text is refreshed and a new
                // interval begins.
                if (surPlusTime <= 0)
                {
                    PlayerPrefsMgr.Instance.SetEnergyCount(PlayerPrefsMgr.Instance.GetEnergyCount() + 1);
                    energyCountTxt.text = PlayerPrefsMgr.Instance.GetEnergyCount().ToString();
                    surPlusTime = recoverTimeLength;
                }
                timer = 0;
            }
        }

    }

    void UpdateEnergyCountText(Text energyCountTxt)
    {
        energyCountTxt.text = PlayerPrefsMgr.Instance.GetEnergyCount().ToString();
    }

    /// <summary>
    /// The goal of this function is to convert an int of seconds 我现在要将时间加工成 10:28这种格式 所以根据我的
    /// 需求 我需要分钟 和秒数，所以先把一个还没有处理的时间转换为分钟数和秒钟数，格式化为 前两位表示 几分钟
    /// 后两位表示几秒
    /// int longTime    传入的是一段单位为秒的时间
    /// 结果写入strTime 一段时间格式化为 02:28这种格式
    /// </summary>
    public void FormatLongToTimeStr(int longTime)
    {
        int minutes = 0;
        int seconds = 0;
        // Example: 628 seconds gives 10 minutes and 28 seconds, formatted as 10:28; D2 pads single
        // digits, so 5 seconds shows as 00:05.
        minutes = longTime / 60;//分钟数=目前所还需要等待加载能量的时间格式 除以60 取商，得 分钟数
        seconds = longTime % 60;//秒钟数=目前所还需要等待加载能量的时间格式取余数，得 秒钟数
        //显示时间字符串，格式化
        strTime = string.Format("{0:D2}:{1:D2}", minutes, seconds);//strTime格式   0:0 格式化为  00:00 
    }

    private void OnDisable()
    {
        //设置退出游戏的时间
        SetEndGameTime(DateTime.Now);
        // Saves the countdown left for the next point, so Start can subtract the offline seconds
        // from it in the next session.
        SetGameOverTime(surPlusTime);
    }

    /// <summary>
    /// 设置退出游戏的游戏时间
    /// </summary>
    public void SetEndGameTime(DateTime endTime)
    {
        PlayerPrefs.SetString("endGameTime", endTime.ToString());
        Debug.LogFormat("退出游戏时间{0}", DateTime.Now);
    }

    public DateTime GetEndGameTime()
    {
        return PlayerPrefs.HasKey("endGameTime") ? DateTime.Parse(PlayerPrefs.GetString("endGameTime")) : DateTime.Now;
    }

    private void SetGameOverTime(int seconds)
    {
        PlayerPrefs.SetInt("ExitGameEnergyTime", seconds);
        Debug.LogFormat("退出游戏时剩余恢复体力点的时间{0}", surPlusTime);
    }

    private int GetGameOverTime
    {
        get
        {
            if (PlayerPrefs.HasKey("ExitGameEnergyTime"))
            {
                return PlayerPrefs.GetInt("ExitGameEnergyTime");
            }
            else
            {
                // Without a saved countdown this is 0, so when energy is below the maximum Start
                // always takes its second branch and grants the extra point.
                return 0;
            }
        }
    }
    private void SetGameObjectState(GameObject Go, bool isShow = true)
    {
        // Calls SetActive only when the state actually changes, since CalcTimer calls this every
        // frame.
        if (Go.activeSelf != isShow)
        {
            Go.SetActive(isShow);
        }
    }
}
