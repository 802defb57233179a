/*
 * Keeps a single scene-surviving instance, destroying later duplicates in Awake, and counts game
 * launches in PlayerPrefs under one integer key.
 */
using UnityEngine;

public class EventPlayerPrefsMgr : MonoBehaviour
{
    private static EventPlayerPrefsMgr instance;
    public static EventPlayerPrefsMgr Instance
    {
        get
        {
            return instance;
        }
    }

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


    public void SetOpenGame()//设置游戏打开次数
    {
        // An unset count reads as 1, so the first call stores 2, and each further call adds one.
        PlayerPrefs.SetInt("OpenGame", GetOpenGame() + 1);
    }

    public int GetOpenGame()
    {
        if (PlayerPrefs.HasKey("OpenGame"))
        {
            int openGame = PlayerPrefs.GetInt("OpenGame");
            return openGame;
        }
        else
            return 1;
    }
}
