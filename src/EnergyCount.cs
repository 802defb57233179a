using UnityEngine;
using UnityEngine.UI;
using System;//使用系统提供的 时间类
using System.Collections;
using UnityEngine.SceneManagement;

public class EnergyCount : MonoBehaviour
{
    private static EnergyCount instance;
    public Text txt_time;
    public string strTime;
    public string energyCount;
    public Text txt_energyCount;
    public int count = 20;//初始令牌
    public bool isOpenTime = true;//打开游戏是否自动计算时间
    private System.TimeSpan span;
    private DateTime dt1, dt2;
    bool isFlag = true;
    public bool isFlag2 = true;//记录那边函数调用
    //借助PlayerPrefs 来保存程序退出的时间
    //原理，获取当前电脑的时间，记录下来，与下一次启动时对比，想减得到相差的时间，格式化输出
    private DateTime GetTime { get => PlayerPrefs.HasKey("djs") ? DateTime.Parse(PlayerPrefs.GetString("djs")) : DateTime.Now; }
    private System.TimeSpan spanTime;

    public static EnergyCount Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        // A second copy, as when the scene loads again, destroys itself, so only one countdown
        // runs.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
    private void OnStart()
    {
        if (count >= 20)//这种是在游戏开始时处理，判断令牌是否已经获取完毕
        {
           txt_time.gameObject.SetActive(false);
        }
        if (isOpenTime)
        {
            PlayerPrefs.SetString("djs", DateTime.Now.ToString());
        }
        span = DateTime.Now - GetTime;//重新打开游戏的时间内，当前时间 减去 上次保存退出时间
        if (span.TotalSeconds >= 0)
        {
            Debug.Log(Math.Ceiling(span.TotalSeconds));
        }
        txt_energyCount.text = count.ToString();
        FormatLongToTimeStr((int)Math.Ceiling(span.TotalSeconds));
    }
    private void OnUpdate()
    {
        if (count >= 20)//这种是在游戏开始时处理，判断令牌是否已经获取完毕
        {
            txt_time.gameObject.SetActive(false);
            return;
        }
        else
        {
            txt_time.gameObject.SetActive(true);
        }
        if (count != 20)
        {
            if (isFlag)
            {
                dt1 = DateTime.Now;
                dt2 = dt1.AddSeconds(10);
                isFlag = false;
            }
            span = dt2 - DateTime.Now;
            FormatLongToTimeStr((int)Math.Ceiling(span.TotalSeconds));
            if ((int)Math.Ceiling(span.TotalSeconds) <= 0)
            {
                isFlag = true;
                count++;//表示增加当前令牌获取的数量
                txt_energyCount.text = count.ToString();
            }
        }
    }

    /// <summary>
    /// 格式化时间为分秒格式
    /// </summary>
    /// <param name="longTime">秒数</param>
    public void FormatLongToTimeStr(int longTime)
    {
        int minute = 0;
        int second = 0;
        minute = longTime / 60;
        second = longTime % 60;
        // D2 pads to two digits, so 75 seconds shows as "01:15".
        strTime = string.Format("{0:D2}:{1:D2}", minute, second);
        txt_time.text = strTime;
    }

    /// <summary>
    /// 设置当前程序最后结束时间
    /// </summary>
    /// <param name="endTime">设置当前的最后时间</param>
    public void SetEndGameTime(DateTime endTime)   //设置游戏结束时间方式
    {
        PlayerPrefs.SetString("endGameTime", endTime.ToString());
    }
    /// <summary>
    /// 获取当前游戏最后一次结束的时间
    /// </summary>
    public DateTime GetEndGameTime()
    {
        if (PlayerPrefs.HasKey("endGameTime"))
        {
            return DateTime.Parse(PlayerPrefs.GetString("endGameTime"));
        }
        return DateTime.Now;
    }
    /// <summary>
    /// 设置游戏启动时间 和获取游戏启动时间
    /// </summary>
    /// <param name="startTime"></param>
    public void SetStartGameTime(DateTime startTime)   //设置游戏启动时间
    {
        PlayerPrefs.SetString("startGameTime", startTime.ToString());
    }
    /// <summary>
    /// 获取当前游戏开始的时间
    /// </summary>
    public DateTime GetStartGameTime()
    {
        if (PlayerPrefs.HasKey("startGameTime"))
        {
            return DateTime.Parse(PlayerPrefs.GetString("startGameTime"));
        }
        return DateTime.Now;
    }
    public void Start()
    {
        energyCount = PlayerPrefsMgr.Instance.GetEnergyCount().ToString();
        SetStartGameTime(DateTime.Now);  //开始游戏时记录开始游戏的时间
        // With no saved end time, GetEndGameTime returns DateTime.Now, so the first launch adds no
        // energy.
        spanTime = GetStartGameTime() - GetEndGameTime();

      
        int iSeconds = (int)(Math.Ceiling(spanTime.TotalSeconds));
        Debug.LogFormat("离开游戏时长{0}", iSeconds);
        // Offline refill: one unit per full 20 seconds away, up to 20, and the remainder sets the
        // first countdown. For example, 65 seconds away gives 3 units and a remainder of 5, so the
        // countdown starts at 15 (00:15). This local count is separate from the count field.
        int count = iSeconds / 20;
        int time = iSeconds % 20;
        TotalTime = 20 - time;
        FormatLongToTimeStr(TotalTime);
        PlayerPrefsMgr.Instance.SetEnergyCount(Math.Max(PlayerPrefsMgr.Instance.GetEnergyCount(), Math.Min(PlayerPrefsMgr.Instance.GetEnergyCount() + count, 20)));

        if (PlayerPrefsMgr.Instance.GetEnergyCount() >= 20)//这种是在游戏开始时处理，判断令牌是否已经获取完毕
        {
            txt_time.gameObject.SetActive(false);
            time = 0;
        }
        energyCount = PlayerPrefsMgr.Instance.GetEnergyCount().ToString();
    }

    private int TotalTime;
    void Update()
    {
        // At 20 or more the timer is hidden and no countdown starts.
        if (PlayerPrefsMgr.Instance.GetEnergyCount() >= 20)
        {
            if (txt_time.gameObject.activeSelf)
            {
                txt_time.gameObject.SetActive(false);
            }
            return;
        }
        else
        {
            if (!txt_time.gameObject.activeSelf)
            {
                txt_time.gameObject.SetActive(true);
            }
        }
        // isFlag2 keeps Update from starting a new coroutine every frame. DJS sets it back to true
        // when it ends, so the next countdown starts as soon as energy is below 20.
        if (isFlag2)
        {
            StartCoroutine(DJS());
            isFlag2 = false;
        }

    }
    IEnumerator DJS()
    {
        // The do-while always waits at least one second and shows the decremented value before the
        // loop test.
        do
        {
            yield return new WaitForSeconds(1);
            int time = --TotalTime;
            FormatLongToTimeStr(time);
        } while (TotalTime > 0);

        PlayerPrefsMgr.Instance.SetEnergyCount(PlayerPrefsMgr.Instance.GetEnergyCount() + 1);
        energyCount = PlayerPrefsMgr.Instance.GetEnergyCount().ToString();
        // Each later unit takes a full 20 seconds; at 20 Update waits until energy is spent.
        TotalTime = 20;
        isFlag2 = true;
    }
    /// <summary>
    /// The end time is saved only here. Start reads it at the next launch to work out the time
    /// spent away.
    /// </summary>
    void OnApplicationQuit()
    {
        //这个应用退出时可以记录更新游戏结束的时间
        SetEndGameTime(DateTime.Now);
    }
}
