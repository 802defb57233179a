/*
 * Static facade with the same public methods as AdsAndroid, but it calls native functions linked
 * into the iOS app through P/Invoke. Each public method passes its arguments unchanged to an
 * extern with a matching lower-camel name. Some names differ, for example ShowVideoAds calls
 * playVideoAds. The class keeps no state and enforces no call order. Callers choose between this
 * class and AdsAndroid for the target platform.
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace NORROTIX
{
    public class AdsIOS
    {
        /// <summary>
        /// "__Internal" resolves the symbol from code statically linked into the app binary, as iOS
        /// requires, rather than from a separate library.
        /// </summary>
        [DllImport("__Internal")]
        internal static extern void initNORROTIX(bool splash, bool banner, bool interstitial, bool video);

        [DllImport("__Internal")]
        internal static extern void onBackPressed();

        /// <summary>
        /// The default marshaller converts the returned native C string into a managed string.
        /// </summary>
        [DllImport("__Internal")]
        internal static extern string getAppChannel();

        [DllImport("__Internal")]
        internal static extern string getGameBanhao();

        [DllImport("__Internal")]
        internal static extern void jumpToPrivacyPolicyView();

        [DllImport("__Internal")]
        internal static extern void jumpToUserAgreementView();

        [DllImport("__Internal")]
        internal static extern void showBanner(int pos);

        [DllImport("__Internal")]
        internal static extern void hideBanner();

        [DllImport("__Internal")]
        internal static extern void showInters();

        [DllImport("__Internal")]
        internal static extern void showInters(string location);

        [DllImport("__Internal")]
        internal static extern void setTimeInterval(int time);

        [DllImport("__Internal")]
        internal static extern void playVideoAds();

        /// <summary>
        /// The bool return uses default marshalling, which reads a 4-byte native value.
        /// </summary>
        [DllImport("__Internal")]
        internal static extern bool isVideoReady();

        /// <summary>
        /// The flags follow the same order as the Android version: splash, banner, interstitial,
        /// video.
        /// </summary>
        public static void InitAdsSdk(bool splash, bool banner, bool interstitial, bool video)
        {
            AdsIOS.initNORROTIX(splash,banner,interstitial,video);
        }

        public static void OnBackPressed()
        {
            AdsIOS.onBackPressed();
        }

        public static string GetAppChannel()
        {
            return AdsIOS.getAppChannel();
        }

        public static string GetGameBanhao () {
            return AdsIOS.getGameBanhao();
        }

        public static void JumpToPrivacyPolicyView () {
            AdsIOS.jumpToPrivacyPolicyView();
        }
        
        public static void JumpToUserAgreementView () {
            AdsIOS.jumpToUserAgreementView();
        }

        public static void ShowBanner(int pos)
        {
            AdsIOS.showBanner(pos);
        }

        public static void HideBanner () {
            AdsIOS.hideBanner();
        }

        public static void ShowInters()
        {
            AdsIOS.showInters();
        }

        public static void ShowInters(string slotId)
        {
            // slotId is passed through as the native location parameter.
            AdsIOS.showInters(slotId);
        }

        public static void SetTimeInterval(int time)
        {
            AdsIOS.setTimeInterval(time);
        }

        public static void ShowVideoAds()
        {
            AdsIOS.playVideoAds();
        }

        public static bool IsVideoReady()
        {
            return AdsIOS.isVideoReady();
        }

    }
}
