/*
 * Checks the ad, analytics and test-screen calls by counting lines the game prints when it calls
 * them. Back-key quitting, video rewards, banners and interstitials are driven through the menu
 * and levels. Tests use Count, or clear the captured output, so that only the calls of a given
 * step are counted.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Player;
using UnityEngine;
using Xunit;

/// <summary>Ads, analytics and the ad SDK's test screen, through the SDK stand-ins' printed calls.</summary>
public class SdkTests : LevelTest
{
    /// <summary>
    /// Counts literal matches in the printed output. Escape keeps parentheses from acting as regex
    /// groups.
    /// </summary>
    int Count(string call) => Regex.Matches(Printed, Regex.Escape(call)).Count;

    [Fact]
    public void TheAdSdkStartsWithTheGameAndItsAnswerToTheBackKeyQuitsOnlyOnMinusOne()
    {
        ToMenu();
        Assert.Contains("[SDK] NORROTIXPlug.initNORROTIX(False, True, True, True)", Printed);
        // An answer with code 0 neither quits nor calls back into the plugin.
        com.unity3d.player.UnityPlayer.UnitySendMessage("NORROTIXManager", "OnBackPressed", "{\"code\":\"0\"}");
        Run("wait 0.1");
        Assert.False(Host.QuitRequested);
        Assert.Equal(0, Count("NORROTIXPlug.onBackPressed()"));
        // Escape alone doesn't quit. Quitting waits for the -1 answer, which arrives after a short
        // wait and leads to exactly one onBackPressed call.
        Run("key Escape");
        Assert.False(Host.QuitRequested);
        Run("wait 0.1");
        Assert.Contains("[SDK] UnityPlayer.UnitySendMessage(NORROTIXManager, OnBackPressed, {\"code\":\"-1\"})", Printed);
        Assert.Equal(1, Count("NORROTIXPlug.onBackPressed()"));
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void AVideoPaysOnceAfterComingBackToTheMenu()
    {
        StartLevel(1);
        // The level is left through the pause menu before the video is watched. The video then
        // pays its 10 diamonds once.
        Run("click stopBtn", "click PausePanel/btn_Menu", "click PausePanel/menuPanel/btn_Confirm", "wait 0.1");
        Run("click m_AddDiamond", "click diamondItem(Clone)/buyBtn#1", "wait 0.1");
        Assert.Equal(10, PlayerPrefs.GetInt("diamondCount"));
    }

    [Fact]
    public void PauseShowsABannerAndEveryThirdLevelEndsWithAnInterstitial()
    {
        StartLevel(1);
        Run("click stopBtn");
        Assert.Equal(1, Count("showBanner(1)"));
        Run("click btn_Continue");
        Assert.Equal(1, Count("hideBanner()"));
        // Restarting twice plays the level a second and a third time, so failing ends the third
        // play and shows one interstitial. Three pauses give three banners, so the fourth comes
        // with the failed level's end.
        for (int level = 2; level <= 3; level++)
            Run("click stopBtn", "click PausePanel/btn_Restart", "click PausePanel/RestartPanel/btn_Confirm", "wait 2.1");
        PlayToFail();
        Assert.Equal(1, Count("[SDK] NORROTIXPlug.showInters()"));
        Assert.Equal(4, Count("showBanner(1)"));
    }

    [Fact]
    public void AnalyticsStartsAtLaunchCountsTheOpensAndGetsTheGamesEvents()
    {
        ToMenu();
        Assert.Contains("[SDK] LanlafenService.init(activity, YOUR_APP_ID, 3d弹珠, 2019.4.40f1)", Printed);
        Assert.Contains("[SDK] LanlafenService.event(第 1次进入游戏, 1)", Printed);
        Relaunch();
        Assert.Contains("[SDK] LanlafenService.event(第 2次进入游戏, 2)", Printed);
        // Clears captured output so the next checks see only calls from here on. Returning to the
        // menu must not log another open event.
        output.GetStringBuilder().Clear();
        Run("click btnEvent(Clone)#1", "wait 2", "click stopBtn");
        Assert.Contains("[SDK] LanlafenService.event(在游戏场景, 打开了暂停界面)", Printed);
        Run("click PausePanel/btn_Menu", "click PausePanel/menuPanel/btn_Confirm", "wait 0.1");
        Assert.Equal(0, Count("进入游戏"));
    }

    [Fact]
    public void TheSdkTestScreenOpensItsPanelsAndCallsTheSdk()
    {
        Launch(Scenes.SdkTest);
        Run("wait 0.1");
        // btn_Back exists only inside an opened sub-panel.
        Assert.Null(GameObject.Find("btn_Back"));
        Run("click btn_Banner", "click btn_showBanner1", "click btn_showBanner2", "click btn_hideBanner");
        Assert.NotNull(GameObject.Find("btn_Back"));
        Run("click btn_Back", "click btn_Inters", "click btn_showInters", "click btn_Back",
            "click btn_Privacy", "click btn_PrivacyPolicy", "click btn_UserAgreement", "click btn_Back");
        Assert.All(new[] { "showBanner(1)", "showBanner(2)", "hideBanner()", "showInters()", "jumpToPrivacyPolicyView()", "jumpToUserAgreementView()" },
            call => Assert.Contains("[SDK] NORROTIXPlug." + call, Printed));

        Run("click btn_Video", "wait 3");
        // The video panel polls readiness 2 to 4 times in 3 s before its not-ready notice goes
        // away.
        Assert.InRange(Count("isVideoReady()"), 2, 4);
        Assert.Null(GameObject.Find("videoNotReady"));
        Run("click btn_Playvideo", "wait 0.1");
        Assert.Contains("视频播放结果[0]", Printed);

        Run("click btn_Back", "click btn_IAP", "click btn_buyProduct", "click btn_NotifyProductResult");
        // The purchase fails, and sending the notification fails as well.
        Assert.Equal("购买失败[1]---失败消息[unpaid]", Shown("txtBuyIapResult"));
        Assert.StartsWith("通知发送失败", Shown("txtNotifyResult"));
    }
}
