/*
 * Static bridge to an Android Java class through Unity's AndroidJavaClass. The class handles are
 * created on first use and cached in static fields. onStart passes the current Unity activity with
 * the app id, channel and version to the Java init method. onEvent and setGamePlayerId call the
 * matching static Java methods directly. Every public entry turns null strings into empty ones, so
 * Java always receives a string.
 */
using UnityEngine;

public class LanlaFenSdk
{
    public static string JAVA_CLASS = "cn.lanlafen.sdk.LanlafenService";
    private static string UNITY_CLASS = "com.unity3d.player.UnityPlayer";

    static AndroidJavaClass agent = null,
                            unityClass = null;

    static AndroidJavaClass getAgent()
    {
        if (agent == null)
        {
            agent = new AndroidJavaClass(JAVA_CLASS);
        }
        return agent;
    }
    static AndroidJavaClass getUnityClass()
    {
        if (unityClass == null)
        {
            unityClass = new AndroidJavaClass(UNITY_CLASS);
        }
        return unityClass;
    }

    private static void LanlaFenSdk_nativeInit(string appId, string channel, string gameVersion)
    {
        // currentActivity is read as a static field of the UnityPlayer class and becomes the first
        // argument of init.
        AndroidJavaObject activity = getUnityClass().GetStatic<AndroidJavaObject>("currentActivity");
        getAgent().CallStatic("init", activity, appId, channel, gameVersion);
    }
    /// <summary>
    /// Initialisation entry; InitLanlaFenSdk calls it once from Awake before any event is sent.
    /// </summary>
    public static void onStart(string appId, string channel, string gameVersion)
    {
        if (appId == null) appId = "";
        if (channel == null) channel = "";
        if (gameVersion == null) gameVersion = "";
        LanlaFenSdk_nativeInit(appId, channel, gameVersion);
    }

    public static void onEvent(string eventCode, string properties)
    {
        if (eventCode == null) eventCode = "";
        if (properties == null) properties = "";
        getAgent().CallStatic("event", eventCode, properties);
    }

    public static void setGamePlayerId(string gamePlayerId)
    {
        if (gamePlayerId == null) gamePlayerId = "";
        getAgent().CallStatic("setGamePlayerId", gamePlayerId);
    }
}
