/*
 * Keeps one persistent object that starts the LanlaFenSdk wrapper in Awake, then in Start sends an
 * event built from EventPlayerPrefsMgr's open count. Any later duplicate destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InitLanlaFenSdk : MonoBehaviour
{
    private static InitLanlaFenSdk instance;
    public static InitLanlaFenSdk Instance { get { return instance; } }

    void Awake()
    {
        if(instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        //初始化
        LanlaFenSdk.onStart("YOUR_APP_ID", "3d弹珠", Application.unityVersion);
    }

    void Start()
    {
        //玩家进入第n次游戏
        LanlaFenSdk.onEvent("第 " + EventPlayerPrefsMgr.Instance.GetOpenGame() + "次进入游戏" , EventPlayerPrefsMgr.Instance.GetOpenGame().ToString());
        // GetOpenGame is read for both event arguments before SetOpenGame runs, so the event
        // carries the count from before this update.
        EventPlayerPrefsMgr.Instance.SetOpenGame();
    }

}
