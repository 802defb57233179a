/*
 * Menu tests. Each seeds PlayerPrefs, reaches the menu, clicks buttons by object name and then
 * compares saved prefs or shown texts. Relaunch restarts the game on the same prefs, which tests
 * saved state. Backdated time strings stand in for days or seconds spent away.
 */
using System;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

public class MenuTests : StartTest
{
    /// <summary>
    /// These read the counters' shown text, so the comparisons are against strings, not PlayerPrefs
    /// ints.
    /// </summary>
    string Diamonds => Shown("SelectPanel/m_DiamondCounttxt");
    string Energy => Shown("SelectPanel/m_EnergyCounttxt");

    [Fact]
    public void LaunchOpensTheMenuAfterItsTimer()
    {
        Launch();
        // The launch scene hands over to the menu between 1.9 s and 2.1 s. Empty prefs start the
        // player at 20 energy.
        Run("wait 1.9");
        Assert.Equal(Scenes.Launch, Host.ActiveScene);
        Run("wait 0.2");
        Assert.Equal(Scenes.Menu, Host.ActiveScene);
        Assert.Equal("20", Energy);
    }

    [Fact]
    public void TheLevelListUnlocksUpToTheFurthestLevelWithItsStarsAndNewMark()
    {
        PlayerPrefs.SetInt("maxLevel", 2);
        PlayerPrefs.SetInt("Level1", 2);
        PlayerPrefs.SetInt("newLevel1", 0);
        ToMenu();
        // With maxLevel 2, three buttons exist: levels 1 and 2 show their numbers and the locked
        // third shows empty text.
        Assert.Equal(new[] { "1", "2", "" }, Show().Where(l => l.Contains("/btnEvent(Clone)/txt = ")).Select(l => l.Split(" = ")[1]));
        var buttons = UIMgr.Instance.list_BtnEvent;
        // Level1 = 2 lights the first two of level 1's three stars.
        Assert.Equal(new[] { true, true, false }, buttons[0].starArray.Select(s => s.activeSelf));
        // newLevel1 = 0 hides level 1's new mark, while level 2 still shows its own.
        Assert.Equal(new[] { false, true }, buttons.Take(2).Select(b => b.img_New.gameObject.activeSelf));
        // Clicking a locked level does nothing: the scene stays Menu and energy stays 20.
        Run("click btnEvent(Clone)#3", "wait 0.1");
        Assert.Equal(Scenes.Menu, Host.ActiveScene);
        Assert.Equal("20", Energy);
    }

    [Fact]
    public void ALevelSpendsOneEnergyAndOpens()
    {
        ToMenu();
        Run("click btnEvent(Clone)#1", "wait 0.1");
        // Opening a level takes energy from 20 to 19 and records it as currentLevel.
        Assert.Equal(19, PlayerPrefs.GetInt("energyCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
        Assert.Equal(Scenes.Main, Host.ActiveScene);
        Assert.Equal("Level 1", Shown("GameBtn/currentLevel"));
    }

    [Fact]
    public void WithoutEnergyALevelOpensTheEnergyShop()
    {
        PlayerPrefs.SetInt("energyCount", 0);
        ToMenu();
        // With 0 energy the click opens the energy panel instead of loading Main.
        Run("click btnEvent(Clone)#1", "wait 0.1");
        Assert.Equal(Scenes.Menu, Host.ActiveScene);
        Assert.Equal("0", Shown("EnergyPanel/energyCount"));
    }

    [Fact]
    public void TheDiamondShopSellsDiamondsAndGivesThemForAVideo()
    {
        ToMenu();
        // buyBtn#2 pays 60 diamonds at once. buyBtn#1 is the video item: it adds 10 only after a
        // short wait, taking 60 to 70.
        Run("click m_AddDiamond", "click diamondItem(Clone)/buyBtn#2");
        Assert.Equal("60", Diamonds);
        Assert.Equal("60", Shown("DiamondPanel/txt_Diamond"));
        Run("click diamondItem(Clone)/buyBtn#1");
        Assert.Equal("60", Diamonds);
        Run("wait 0.1");
        Assert.Equal("70", Diamonds);
        Assert.Equal("70", Shown("DiamondPanel/txt_Diamond"));
    }

    [Fact]
    public void TheEnergyShopSellsForDiamondsAndSendsThoseWithTooFewToTheDiamondShop()
    {
        PlayerPrefs.SetInt("diamondCount", 30);
        ToMenu();
        Run("click m_AddEnergy", "click energyItem(Clone)/buyBtn#2");
        // With 30 diamonds, item 2 buys 10 energy for 20 diamonds, taking energy 20→30 and
        // diamonds 30→10. Clicking it again with only 10 left opens the diamond shop, and nothing
        // changes. Item 1's video then adds 5 energy, giving 35.
        Assert.Equal(("30", "30", "10"), (Energy, Shown("EnergyPanel/energyCount"), Diamonds));
        Run("click energyItem(Clone)/buyBtn#2");
        Assert.Equal(("30", "10"), (Energy, Shown("DiamondPanel/txt_Diamond")));
        Run("click energyItem(Clone)/buyBtn#1", "wait 0.1");
        Assert.Equal("35", Energy);
    }

    [Fact]
    public void ThePropShopSellsForDiamondsAndCountsEachPropAndTheTotal()
    {
        PlayerPrefs.SetInt("diamondCount", 50);
        ToMenu();
        Run("click m_AddGift", "click buyPropItem(Clone)/buyBtn#1");
        // Prop 1 costs 30 diamonds (50→20) and counts in both its own slot and the gift total.
        // Prop 2 is refused at 20 diamonds and the diamond shop opens instead.
        Assert.Equal(("1", "0", "1", "20"), (Shown("havedPropItem1/propCount"), Shown("havedPropItem2/propCount"), Shown("SelectPanel/m_GiftCounttxt"), Diamonds));
        Run("click buyPropItem(Clone)/buyBtn#2");
        Assert.Equal(("0", "20"), (Shown("havedPropItem2/propCount"), Shown("DiamondPanel/txt_Diamond")));
    }

    [Fact]
    public void ASkinIsBoughtThenUsedAloneAnotherTriedAndAnotherUnlockedByVideo()
    {
        PlayerPrefs.SetInt("diamondCount", 60);
        ToMenu();
        string[] Buttons() => Show().Where(l => l.Contains("ballSkinItem(Clone)/txt_btn = ")).Select(l => l.Split(" = ")[1]).ToArray();
        Run("click ballFace", "click ballSkinItem(Clone)/buyBtn#2");
        // Buying skin 2 costs 50 diamonds (60→10). Its label becomes the same as skin 5's, the
        // label of a usable skin. Skin 3 still shows its price of 100.
        Assert.Equal(new[] { "使用中", "点击使用", "100", "看视频", "点击使用" }, Buttons());
        Assert.Equal("10", Diamonds);
        Run("click ballSkinItem(Clone)/buyBtn#2");
        // Using skin 2 moves the first entry's label onto it, so only one skin is ever marked in
        // use.
        Assert.Equal(new[] { "点击使用", "使用中", "100", "看视频", "点击使用" }, Buttons());
        Assert.Equal("47_6", PlayerPrefs.GetString("BallDefaul"));
        Run("click ballSkinItem(Clone)/btn_Try#2", "wait 0.1");
        Assert.Equal("48_7", PlayerPrefs.GetString("TryBallDefaul"));
        Run("click ballSkinItem(Clone)/buyBtn#4", "wait 0.1");
        // Watching the video for skin 4 stores 3 under ballSkin49 and turns its button into the
        // usable label.
        Assert.Equal(3, PlayerPrefs.GetInt("ballSkin49"));
        Assert.Equal(new[] { "点击使用", "使用中", "100", "点击使用", "点击使用" }, Buttons());
        Run("click ballSkinItem(Clone)/buyBtn#4");
        Assert.Equal(new[] { "点击使用", "点击使用", "100", "使用中", "点击使用" }, Buttons());
    }

    [Fact]
    public void TheSettingsAreSavedAndShownAndTheLinksGoToTheAdSdk()
    {
        ToMenu();
        // Toggles music and vibration and opens the about panel. Relaunching shows these settings
        // were saved.
        Run("click setting", "click btnVideo", "click btnShake", "click btnAboutUs");
        Assert.NotNull(GameObject.Find("aboutUsPanel"));
        Run("click btnCloseAboutUs", "click btnyinsi", "click btnUser");
        // GameObject.Find only returns active objects, so null here means the about panel was
        // closed or hidden.
        Assert.Null(GameObject.Find("aboutUsPanel"));
        Assert.Contains("[SDK] NORROTIXPlug.jumpToPrivacyPolicyView()", Printed);
        Assert.Contains("[SDK] NORROTIXPlug.jumpToUserAgreementView()", Printed);
        Relaunch();
        Run("click setting");
        Assert.Equal(("游戏音乐关", "震动开"), (Shown("soundBGTitleTxt"), Shown("shakeTitleTxt")));
    }

    [Fact]
    public void TheDaysRewardIsGivenOnceAndDoubledByAVideo()
    {
        ToMenu();
        // A second click on the claim button pays nothing, so the total is the single 10.
        Run("click m_btn_Daliy", "click daliyBTn", "click daliyBTn");
        Assert.Equal("10", Diamonds);
        // The video pays another 20 on top, taking 10 to 30.
        Run("click videoBtn", "wait 0.1");
        Assert.Equal("30", Diamonds);
        Relaunch();
        Run("click m_btn_Daliy", "click daliyBTn", "click videoBtn", "wait 0.1");
        // On the same day, neither the claim nor the video pays again after a relaunch.
        Assert.Equal("30", Diamonds);
    }

    [Fact]
    public void TheNextDayOffersTheNextRewardAndAGapStartsOver()
    {
        ToMenu();
        // Backdates the saved sign date by daysAgo and relaunches, so the menu treats the last
        // claim as that many days old.
        void Claim(int daysAgo)
        {
            PlayerPrefs.SetString("signData", DateTime.Now.AddDays(-daysAgo).ToString());
            Relaunch();
            Run("click m_btn_Daliy", "click daliyBTn");
        }
        Run("click m_btn_Daliy", "click daliyBTn");
        Claim(1);
        // The second consecutive day pays 20 (10→30).
        Assert.Equal("30", Diamonds);
        Claim(1);
        // The third day gives one prop1 instead of diamonds.
        Assert.Equal(("30", "1", 1), (Diamonds, Shown("SelectPanel/m_GiftCounttxt"), PlayerPrefs.GetInt("prop1")));
        Claim(3);
        // A 3-day gap restarts the cycle at the first day's 10 (30→40).
        Assert.Equal("40", Diamonds);
    }

    [Fact]
    public void TheBottomTabsShowTheirPanelAndClosingOneReturnsToTheLevels()
    {
        ToMenu();
        GameObject Panel(UIPanelType type) => UIMgr.Instance.dic_UIPanel[type].gameObject;
        Run("click ballFace");
        Assert.True(Panel(UIPanelType.selectBallFace).activeSelf);
        Run("click m_AddDiamond", "click setting");
        // Opening settings hides the other tab panels. The level select panel stays active
        // underneath.
        Assert.Equal(new[] { true, false, false, true }, new[] { UIPanelType.systemSettingPanel, UIPanelType.selectBallFace, UIPanelType.diamondPanel, UIPanelType.selectPanel }.Select(t => Panel(t).activeSelf));
        Run("click ballFace");
        Assert.Equal((true, false), (Panel(UIPanelType.selectBallFace).activeSelf, Panel(UIPanelType.systemSettingPanel).activeSelf));
        Run("click SelectBallFacePanel/btn_Close");
        Assert.False(Panel(UIPanelType.selectBallFace).activeSelf);
        // Closing a tab's panel switches the bottom toggle back to level select.
        Assert.True(UIMgr.Instance.dic_BottomUIToggle[ToggleType.selectLevel].m_Toggle.isOn);
    }

    [Fact]
    public void EnergyComesBackAPointAnIntervalUpToTheCap()
    {
        PlayerPrefs.SetInt("energyCount", 18);
        PlayerPrefs.SetString("endGameTime", DateTime.Now.ToString());
        // The first point is seeded 5 s away. After 1.1 s the countdown reads 00:04.
        PlayerPrefs.SetInt("ExitGameEnergyTime", 5);
        ToMenu();
        Run("wait 1.1");
        Assert.Equal(("18", "00:04"), (Energy, Shown("energyTimeTxt")));
        Run("wait 5");
        Assert.Equal("19", Energy);
        // The next point comes within 615 s of the first. At the cap of 20 the countdown text is
        // removed.
        Run("wait 615");
        Assert.Equal("20", Energy);
        Assert.DoesNotContain(Show(), l => l.Contains("energyTimeTxt"));
    }

    [Fact]
    public void TimeAwayCountsOnTheNextStart()
    {
        PlayerPrefs.SetInt("energyCount", 16);
        PlayerPrefs.SetString("endGameTime", DateTime.Now.AddSeconds(-1300).ToString());
        PlayerPrefs.SetInt("ExitGameEnergyTime", 300);
        ToMenu();
        // 1300 s away with 300 s left: one point at 300 s gives 17 and another 600 s later gives
        // 18. That leaves 400 s, so 200 s (03:20) remain until the next point.
        Assert.Equal(("18", "03:20"), (Energy, Shown("energyTimeTxt")));
    }
}
