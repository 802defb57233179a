// Stand-in for the Java side of the LanlaFen analytics SDK (cn.lanlafen.sdk.LanlafenService): it
// sends nothing and prints each call.
using UnityEngine;

namespace cn.lanlafen.sdk
{
    public static class LanlafenService
    {
        public static void init(AndroidJavaObject context, string appId, string channel, string gameVersion) =>
            SdkLog.Print(nameof(LanlafenService), nameof(init), context, appId, channel, gameVersion);
        public static void @event(string eventCode, string properties) =>
            SdkLog.Print(nameof(LanlafenService), "event", eventCode, properties);
    }
}
