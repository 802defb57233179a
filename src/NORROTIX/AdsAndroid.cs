/*
 * Static facade that forwards ad and app-info calls to a Java class through Unity's
 * AndroidJavaObject bridge. Every public method goes through the JavaClass property, which creates
 * the Java object on first use and caches it in a static field. InitAdsSdk replaces that cached
 * object before it calls initNORROTIX. All calls use CallStatic, so they invoke static Java
 * methods by name, and each string must match the Java method exactly.
 */
using UnityEngine;

namespace NORROTIX
{
    public class AdsAndroid
    {
        /// <summary>
        /// Shared cache. It stays null until JavaClass is first read or InitAdsSdk runs.
        /// </summary>
        private static AndroidJavaObject javaClass;
        public static AndroidJavaObject JavaClass
        {
            get {
                // Because the object is created here on demand, methods called before InitAdsSdk
                // still reach the Java class.
                if (javaClass == null) {
                    javaClass = new AndroidJavaObject("com.norrotix.plug.unity.NORROTIXPlug");
                }
                return javaClass;
            }
        }

        public static void InitAdsSdk(bool splash, bool banner, bool interstitial, bool video)
        {
            // This always overwrites the cached object, even if one already exists.
            javaClass = new AndroidJavaObject("com.norrotix.plug.unity.NORROTIXPlug");
            if (null == javaClass) {
                Debug.LogError("初始化安卓对象[com.norrotix.plug.unity.NORROTIXPlug]失败");
                return;
            }
            // The flags are passed in the order splash, banner, interstitial, video, which must
            // match the Java method's parameters.
            AdsAndroid.JavaClass.CallStatic("initNORROTIX",splash,banner,interstitial,video);
        }

        public static void OnBackPressed()
        {
            AdsAndroid.JavaClass.CallStatic("onBackPressed");
        }

        public static string GetAppChannel()
        {
            return AdsAndroid.JavaClass.CallStatic<string>("getAppChannel");
        }

        public static string GetGameBanhao () {
            return AdsAndroid.JavaClass.CallStatic<string>("getGameBanhao");
        }

        public static void JumpToPrivacyPolicyView () {
            AdsAndroid.JavaClass.CallStatic("jumpToPrivacyPolicyView");
        }
        
        public static void JumpToUserAgreementView () {
            AdsAndroid.JavaClass.CallStatic("jumpToUserAgreementView");
        }

        public static void ShowBanner(int pos)
        {
            AdsAndroid.JavaClass.CallStatic("showBanner",pos);
        }

        public static void HideBanner () {
            AdsAndroid.JavaClass.CallStatic("hideBanner");
        }

        public static void ShowInters()
        {
            AdsAndroid.JavaClass.CallStatic("showInters");
        }

        /// <summary>
        /// This overload adds a string argument, so the Java side resolves the method by name and
        /// argument types.
        /// </summary>
        public static void ShowInters(string slotId)
        {
            AdsAndroid.JavaClass.CallStatic("showInters",slotId);
        }

        public static void SetTimeInterval(int time)
        {
            AdsAndroid.JavaClass.CallStatic("setTimeInterval", time);
        }

        public static void ShowVideoAds()
        {
            AdsAndroid.JavaClass.CallStatic("playVideoAds");
        }

        public static bool IsVideoReady()
        {
            // CallStatic<bool> converts the Java boolean result into a C# bool.
            return AdsAndroid.JavaClass.CallStatic<bool>("isVideoReady");
        }

    }
}
