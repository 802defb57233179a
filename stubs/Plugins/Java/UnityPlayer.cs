// Stand-in for the Java class com.unity3d.player.UnityPlayer: the current activity, and
// UnitySendMessage, which delivers a message to a named object's method at the start of the next
// frame, as the real player does with messages from Java.
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");

        public static void UnitySendMessage(string gameObject, string methodName, string message)
        {
            SdkLog.Print("UnityPlayer", "UnitySendMessage", gameObject, methodName, message);
            Host.Post(() =>
            {
                GameObject receiver = GameObject.Find(gameObject);
                if (receiver == null) Debug.LogError($"SendMessage: object {gameObject} not found!");
                else receiver.SendMessage(methodName, message);
            });
        }
    }
}
