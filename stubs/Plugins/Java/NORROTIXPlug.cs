// Stand-in for the Java side of the NORROTIX ad plugin (com.norrotix.plug.unity.NORROTIXPlug). No ad
// is shown; each call is printed. It answers as the plugin does, through UnitySendMessage to the
// object NORROTIXManager makes: a played video reports it finished, the back key reports code -1
// (the player confirmed leaving).
using com.unity3d.player;

namespace com.norrotix.plug.unity
{
    public static class NORROTIXPlug
    {
        const string Receiver = "NORROTIXManager";

        public static void initNORROTIX(bool splash, bool banner, bool interstitial, bool video) =>
            SdkLog.Print(nameof(NORROTIXPlug), nameof(initNORROTIX), splash, banner, interstitial, video);

        public static void onBackPressed()
        {
            SdkLog.Print(nameof(NORROTIXPlug), nameof(onBackPressed));
            UnityPlayer.UnitySendMessage(Receiver, "OnBackPressed", "{\"code\":\"-1\"}");
        }

        public static void jumpToPrivacyPolicyView() => SdkLog.Print(nameof(NORROTIXPlug), nameof(jumpToPrivacyPolicyView));
        public static void jumpToUserAgreementView() => SdkLog.Print(nameof(NORROTIXPlug), nameof(jumpToUserAgreementView));
        public static void showBanner(int pos) => SdkLog.Print(nameof(NORROTIXPlug), nameof(showBanner), pos);
        public static void hideBanner() => SdkLog.Print(nameof(NORROTIXPlug), nameof(hideBanner));
        public static void showInters() => SdkLog.Print(nameof(NORROTIXPlug), nameof(showInters));

        public static void playVideoAds()
        {
            SdkLog.Print(nameof(NORROTIXPlug), nameof(playVideoAds));
            UnityPlayer.UnitySendMessage(Receiver, "OnVideoPlayOver", "{\"code\":\"0\"}");
        }

        public static bool isVideoReady()
        {
            SdkLog.Print(nameof(NORROTIXPlug), nameof(isVideoReady));
            return true;
        }
    }
}
