/*
 * Persists game progress and settings in PlayerPrefs through one scene-surviving singleton: the
 * unlocked and current level, star grades and new flags for each level, currencies, best score and
 * row, sound and vibration switches, ball skin ids and a scroll position. Each getter checks
 * HasKey and returns a fixed default when the key is absent, and setters write straight through.
 * OnUpdateMaxNextLevel combines the level getters and setters to advance progress after a level.
 */
using UnityEngine;

public class PlayerPrefsMgr : MonoBehaviour
{
    private static PlayerPrefsMgr instance;
    public static PlayerPrefsMgr Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// The first instance to wake becomes Instance and survives scene loads; any later copy
    /// destroys its own GameObject, so only one is kept.
    /// </summary>
    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            return;
        }
    }

    #region 游戏存储
    //--------------------------------存--------------------------
    public void SetMaxLevel()//最大关卡
    {
        // Increments the stored maximum; with nothing stored GetMaxLevel yields 1, so the first
        // call writes 2.
        PlayerPrefs.SetInt("maxLevel", GetMaxLevel() + 1);
    }

    public void SetMaxLevel(int max)//最大关卡
    {
        PlayerPrefs.SetInt("maxLevel", max);
    }




    public int GetMaxLevel()
    {
        if (PlayerPrefs.HasKey("maxLevel"))
        {
            int maxLevel = PlayerPrefs.GetInt("maxLevel");
            return maxLevel;
        }
        else
            return 1;
    }

    public int GetCurrentLevel()
    {
        if (PlayerPrefs.HasKey("currentLevel"))
        {
            int currentLevel = PlayerPrefs.GetInt("currentLevel");
            return currentLevel;
        }
        else
        {
            return 1;
        }
    }

    public void SetCurrentLevel(int level)
    {
        PlayerPrefs.SetInt("currentLevel", level);
    }

    //当前选择也是否为新关卡
    public void SetIsNewLevel(int level, int isNew)
    {
        // The level number is appended to the key, so level 7 uses newLevel7, and GetIsNewLevel
        // reports 1 for any level never written.
        PlayerPrefs.SetInt("newLevel" + level, isNew);
    }

    public int GetIsNewLevel(int level)
    {
        if (PlayerPrefs.HasKey("newLevel" + level))
        {
            return PlayerPrefs.GetInt("newLevel" + level);
        }
        else
            return 1;
    }

    public int GetGameLevelGrade(int level)
    {
        if (PlayerPrefs.HasKey("Level" + level))
        {
            return PlayerPrefs.GetInt("Level" + level);
        }
        else
            return 0;
    }

    public void SetGameLevelGrade(int level, int gradeStar)
    {
        // Keeps only the best grade: with 2 stored, a call with 1 changes nothing and a call with
        // 3 writes 3. An unrecorded level takes any value given.
        if (PlayerPrefs.HasKey("Level" + level))
        {
            if (gradeStar > PlayerPrefs.GetInt("Level" + level))
            {
                PlayerPrefs.SetInt("Level" + level, gradeStar);
            }
        }
        else
        {
            PlayerPrefs.SetInt("Level" + level, gradeStar);
        }

    }

    //如果这个关卡是最大关卡，则激活下一个关卡，否则 自增当前关卡
    public void OnUpdateMaxNextLevel()
    {
        // Example: current 5 and max 5 raise max to 6 and set current to 6, while current 3 and
        // max 5 only move current to 4. Calls go through the static Instance rather than this
        // object.
        if (Instance.GetCurrentLevel() >= Instance.GetMaxLevel())
        {
            Instance.SetMaxLevel();
            Instance.SetCurrentLevel(Instance.GetMaxLevel());
        }
        else
        {
            Instance.SetCurrentLevel(Instance.GetCurrentLevel() + 1);
        }

    }


    public int GetDiamondCount()//钻石数量
    {
        if (PlayerPrefs.HasKey("diamondCount"))
        {
            int count = PlayerPrefs.GetInt("diamondCount");
            return count;
        }
        else
            return 0;
    }

    public void SetDiamondCount(int count)
    {
        PlayerPrefs.SetInt("diamondCount", count);
    }

    /// <summary>
    /// Energy starts at 20 for a fresh save, unlike the other counters, which start at 0.
    /// </summary>
    public int GetEnergyCount()//体力数量
    {
        if (PlayerPrefs.HasKey("energyCount"))
        {
            int count = PlayerPrefs.GetInt("energyCount");
            return count;
        }
        else
            return 20;
    }

    public void SetEnergyCount(int count)
    {
        PlayerPrefs.SetInt("energyCount", count);
    }

    public int GetPropCount()//道具数量
    {
        if (PlayerPrefs.HasKey("propCount"))
        {
            int count = PlayerPrefs.GetInt("propCount");
            return count;
        }
        else
            return 0;
    }

    public void SetPropCount(int count)
    {
        PlayerPrefs.SetInt("propCount", count);
    }

    /// <summary>
    /// The setters for best score and row store any value given, lower ones included.
    /// </summary>
    public int GetHistoryHightScore()//历史最高分数
    {
        if (PlayerPrefs.HasKey("hightScore"))
        {
            int hightScore = PlayerPrefs.GetInt("hightScore");
            return hightScore;
        }
        else
            return 0;
    }

    public void SetHistoryHightScore(int hightScore)
    {
        PlayerPrefs.SetInt("hightScore", hightScore);
    }


    public int GetHistoryHightRow()//历史最高行数
    {
        if (PlayerPrefs.HasKey("hightRow"))
        {
            int hightRow = PlayerPrefs.GetInt("hightRow");
            return hightRow;
        }
        else
            return 0;
    }

    public void SetHistoryHightRow(int hightRow)
    {
        PlayerPrefs.SetInt("hightRow", hightRow);
    }



    #endregion

    public void SetBGSound(int state) //背景音乐状态
    {
        PlayerPrefs.SetInt("BGSound", state);
    }

    public int GetBGSound()//背景音乐状态
    {
        if (PlayerPrefs.HasKey("BGSound"))
            return PlayerPrefs.GetInt("BGSound");
        else
            return 1;
    }

    /// <summary>
    /// True only when the stored value is exactly 1; sound counts as on until SetBGSound stores
    /// something else.
    /// </summary>
    public bool IsOpenedSound
    {
        get
        {
            if (GetBGSound() == 1)
                return true;
            else
                return false;
        }
    }

    public void SetShake(int state) //震动状态
    {
        PlayerPrefs.SetInt("Shake", state);
    }

    /// <summary>
    /// Vibration defaults to 0, so IsOpenShake is false until SetShake(1) is called.
    /// </summary>
    public int GetShake()//震动状态
    {
        if (PlayerPrefs.HasKey("Shake"))
            return PlayerPrefs.GetInt("Shake");
        else
            return 0;
    }

    public bool IsOpenShake
    {
        get
        {
            if (GetShake() == 1)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// 存
    /// </summary>
    public void SetHasKeyValue(string key, string taskId, int value)
    {
        // The two parts are joined with no separator, so key ab with taskId c and key a with
        // taskId bc address one entry.
        PlayerPrefs.SetInt(key + taskId, value);
    }
    /// <summary>
    /// 取
    /// </summary>
    /// <param name="key">任务类型</param>
    public int GetHasKeyValue(string key, string taskId)
    {
        if (PlayerPrefs.HasKey(key + taskId))
            return PlayerPrefs.GetInt(key + taskId);
        else
            return 0;
    }

    public void SetBallDefaultId_Icon(string id_Icon)
    {
        // Clearing the trial skin makes GetTryBallSkin_Icon fall back to the id being saved here.
        PlayerPrefs.DeleteKey("TryBallDefaul");
        PlayerPrefs.SetString("BallDefaul", id_Icon);
    }
    public string GetBallDefaultId_Icon()
    {
        if (PlayerPrefs.HasKey("BallDefaul"))
            return PlayerPrefs.GetString("BallDefaul");
        else
            return "46";
    }
    public void SetTryBallSkin_Icon(string id_Icon)
    {
        PlayerPrefs.SetString("TryBallDefaul", id_Icon);
    }
    public string GetTryBallSkin_Icon()
    {
        // A trial skin takes precedence; without one the default ball id is returned.
        if (PlayerPrefs.HasKey("TryBallDefaul"))
            return PlayerPrefs.GetString("TryBallDefaul");
        else
            return GetBallDefaultId_Icon();
    }
    public void SetLevelContentPosValue(float value)
    {
        PlayerPrefs.SetFloat("ContentPos", value);
    }

    public float GetLevelContentPosValue()
    {
        if (PlayerPrefs.HasKey("ContentPos"))
            return PlayerPrefs.GetFloat("ContentPos");
        else
            return 0;
    }
}
