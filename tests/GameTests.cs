/*
 * Plays the game scene through scripted commands and checks the outcomes. A level is won or lost
 * over repeated turns, and a ball that leaves the board is recalled. The prepare, pause, prop,
 * skin, shop, win and fail panels are driven by clicks on named object paths. Results are judged
 * by shown text, PlayerPrefs values, the diamond count and the active scene. Time moves only
 * through the waits and turns passed to Run and Turn.
 */
using System;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

/// <summary>The game scene, played from the start.</summary>
public class GameTests : LevelTest
{
    [Fact]
    public void ALevelIsPlayedToAWin()
    {
        StartLevel(1);
        // Level 1 opens with a red box at row 13 column 0, a green box at row 15 column 0, and an
        // inactive brick at row 12 column 2.
        Assert.StartsWith("red_Box", Brick(13, 0).child.GetComponent<Renderer>().sharedMaterial.name);
        Assert.StartsWith("green_Box", Brick(15, 0).child.GetComponent<Renderer>().sharedMaterial.name);
        Assert.False(Brick(12, 2).gameObject.activeSelf);

        // Turn returns a number per turn, and the loop keeps the largest; the check at the end
        // needs it above 1 at least once.
        float fastest = Turn(shots[0]);
        Assert.True(LineSprite.Instance.line_Array[0].size.x > 0, "no aim line while holding");
        Assert.True(Game.endOfTurn_Score > 0);
        // The count reads x15 again after the turn and every ball is back at ori_Pos, so all the
        // shot's balls have returned.
        Assert.Equal("x15", Shown("txt_ball_Count"));
        Assert.True(Game.ball_List.All(b => b.transform.position == Game.ori_Pos.position));
        // After the first turn the brick at row 13 column 2 becomes active as a leftTopTriangle.
        Assert.True(Brick(13, 2).gameObject.activeSelf && Brick(13, 2).monster.itemType == ItemType.leftTopTriangle);
        // Shots cycle through the shots array by turn number. Forty turns without gameWon fail the
        // run instead of looping forever.
        for (int turn = 1; !Game.gameWon; turn++)
        {
            Assert.True(turn < 40, "not won in 40 turns");
            fastest = Math.Max(fastest, Turn(shots[turn % shots.Length]));
        }
        Assert.True(fastest > 1, "no long turn sped up");
        Run("wait 0.5");
        Assert.True(Game.panel_Won.activeSelf);
        // A win stores a positive Level1 entry and moves both maxLevel and currentLevel on to 2.
        Assert.True(PlayerPrefs.GetInt("Level1") > 0);
        Assert.Equal((2, 2), (PlayerPrefs.GetInt("maxLevel"), PlayerPrefs.GetInt("currentLevel")));
    }

    [Fact]
    public void BricksReachingTheBottomFailTheLevelAfterTheWarning()
    {
        StartLevel(1);
        bool warned = false;
        for (int turn = 0; !Game.gameFail; turn++)
        {
            Assert.True(turn < 40, "not failed in 40 turns");
            // Every turn taps at (0, -3) with collect set, so no bricks are aimed at and they keep
            // moving down until gameFail.
            Turn("tap 0 -3", collect: true);
            // The warning sprite may only show between turns, so the loop records whether it was
            // ever seen.
            warned |= Game.waringAni.waring_Sprite.gameObject.activeSelf;
        }
        Run("wait 0.5");
        Assert.True(warned);
        Assert.True(Game.panel_Fail.activeSelf);
        // After a loss maxLevel stays at 1, unlike the win, which raises it to 2.
        Assert.Equal(1, PlayerPrefs.GetInt("maxLevel"));
    }

    [Fact]
    public void TheWarningAndItsAlarmStopOnceTheBottomRowsAreClear()
    {
        StartLevel(1);
        for (int turn = 0; !Game.waringAni.waring_Sprite.gameObject.activeSelf; turn++)
        {
            Assert.True(turn < 40, "no warning in 40 turns");
            Turn("tap 0 -3", collect: true);
        }
        // Once the warning shows, the 警报 clip must be set to loop.
        Assert.True(VideoMgr.Instance.au_Dic["警报"].loop);
        // Setting HP to 0 on every brick still in rows 28 and 29 clears the bottom rows. The next
        // turn must then hide the warning and stop the clip looping.
        foreach (int row in new[] { 28, 29 })
            for (int c = 0; c < 12; c++)
                if (InitBall.instance.all_Item[row, c]) Brick(row, c).HP = 0;
        Turn("tap 0 -3", collect: true);
        Assert.False(Game.waringAni.waring_Sprite.gameObject.activeSelf);
        Assert.False(VideoMgr.Instance.au_Dic["警报"].loop);
    }

    [Fact]
    public void AFirstTurnThatFillsTheBarGivesThreeStars()
    {
        StartLevel(1);
        // Setting the turn's score to score_Total fills the whole bar on the first turn, which
        // must give three stars 0.1 seconds later.
        Game.endOfTurn_Score = Game.score_Total;
        Run("wait 0.1");
        Assert.Equal(3, StarRating.Instance.starGrade);
    }

    [Fact]
    public void ABallThatLeavesTheBoardIsSentBackAndCountedOnce()
    {
        StartLevel(1);
        Run(shots[0], "wait 0.3");
        // Moving the first ball to z = -8 puts it off the board. Over the next 0.1 seconds
        // currentCount must reach exactly 1, so the ball is counted once.
        Game.ball_List[0].transform.position = new Vector3(0, 0, -8);
        Run("wait 0.1");
        Assert.Equal(1, Game.currentCount);
    }

    [Fact]
    public void ABoxHitTwiceInQuickSuccessionFlashesBackToItsColour()
    {
        StartLevel(1);
        // The colour is read from the renderer's own material instance before any shake.
        Material mesh = Brick(15, 0).child.GetComponent<Renderer>().material;
        Color colour = mesh.color;
        Brick(15, 0).BoxShakePlay();
        Run("wait 0.02");
        // The second shake starts only 0.02 seconds after the first, while the first is still
        // running. After 0.1 seconds the material must again hold its starting colour, not a flash
        // colour left by the overlap.
        Brick(15, 0).BoxShakePlay();
        Run("wait 0.1");
        Assert.Equal(colour, mesh.color);
    }

    [Fact]
    public void TheCollectButtonEndsTheTurnEarly()
    {
        StartLevel(1);
        Run(shots[0], "wait 0.5");
        Assert.False(Game.endOfTurn);
        // The turn is still running half a second after the shot. The collect_Ball click must end
        // it within a second, show x15 and bring every ball back to ori_Pos.
        Run("click collect_Ball", "wait 1");
        Assert.True(Game.endOfTurn);
        Assert.Equal("x15", Shown("txt_ball_Count"));
        Assert.True(Game.ball_List.All(b => b.transform.position == Game.ori_Pos.position));
    }

    [Fact]
    public void ThePreparePanelShowsTheLevelGivesTenBallsOnceOpensTheSkinsAndBeginHidesIt()
    {
        ToMenu();
        Run("click btnEvent(Clone)#1", "wait 0.1");
        Assert.Equal("1", Shown("PreparePanel/txtLevel"));
        // Two btn_ViewMovie clicks raise the count from 15 to 25 only once, so the second click
        // adds nothing.
        Run("click btn_ViewMovie", "click btn_ViewMovie");
        Assert.Equal("x25", Shown("txt_ball_Count"));
        Run("click PreparePanel/btn_SelectSkin");
        Assert.True(Showing("MainSelectBallSkinPanel"));
        Run("click btn_BeginGame");
        Assert.False(Showing("PreparePanel"));
    }

    [Fact]
    public void ThePreparePanelHidesItselfAfterItsTime()
    {
        ToMenu();
        // The panel still shows at 1.4 seconds and must be gone by 1.6.
        Run("click btnEvent(Clone)#1", "wait 1.4");
        Assert.True(Showing("PreparePanel"));
        Run("wait 0.2");
        Assert.False(Showing("PreparePanel"));
    }

    [Fact]
    public void LevelPropsSpendAnOwnedPropFirstThenDiamonds()
    {
        // One owned prop1 and 70 diamonds set up the order: the first prop must spend the owned
        // copy and leave the diamonds untouched.
        PlayerPrefs.SetInt("prop1", 1);
        PlayerPrefs.SetInt("propCount", 1);
        PlayerPrefs.SetInt("diamondCount", 70);
        StartLevel(1);
        // The HP of every brick in boxMaxHp_List is saved first, so the rocket's damage can be
        // seen as a drop in the sum.
        int[] hp = InitBall.boxMaxHp_List.Select(b => b.GetComponent<Item>().HP).ToArray();
        Run("click levelPropItem(Clone)/btn_LevelProp#1");
        Assert.Equal((0, 0, 70), (PlayerPrefs.GetInt("prop1"), PlayerPrefs.GetInt("propCount"), Diamonds));
        Assert.True(InitBall.boxMaxHp_List.Select(b => b.GetComponent<Item>().HP).Sum() < hp.Sum(), "the rocket did no damage");

        // The second prop has no owned copy, so it costs 40 diamonds (70 to 30). After 1.5 seconds
        // no brick in row 15 may still be in play.
        Run("click levelPropItem(Clone)/btn_LevelProp#2", "wait 1.5");
        Assert.Equal(30, Diamonds);
        Assert.All(Enumerable.Range(0, 12), c => Assert.False(InitBall.instance.all_Item[15, c]?.GetComponent<Item>().isPartInGmae ?? false));

        // The third prop costs 20 diamonds (30 to 10) and raises the count from 15 to 35.
        Run("click levelPropItem(Clone)/btn_LevelProp#3");
        Assert.Equal(("x35", 10), (Shown("txt_ball_Count"), Diamonds));

        // With 10 diamonds the fourth prop cannot be paid for, so the diamond shop opens. After a
        // purchase there, the same click shows rightIronBrick.
        Run("click levelPropItem(Clone)/btn_LevelProp#4");
        Assert.True(Showing("MainDiamondPanel"));
        Run("click MainDiamondPanel/itemParent/diamondItem(Clone)/buyBtn#2", "click levelPropItem(Clone)/btn_LevelProp#4");
        Assert.True(Game.rightIronBrick.activeSelf);
        // One turn later the iron brick is gone and the count is back at x15, so both props last a
        // single turn.
        Turn(shots[0]);
        Assert.Equal("x15", Shown("txt_ball_Count"));
        Assert.False(Game.rightIronBrick.activeSelf);
    }

    [Fact]
    public void ThePropIntroductionListsTheProps()
    {
        StartLevel(1);
        Run("click btn_Introduce");
        // The four names must appear in this order among the txt_name lines that Show lists.
        Assert.Equal(new[] { "火箭", "飞艇", "加20球", "铁砖" },
            Show().Where(l => l.Contains("propIntroduceItem(Clone)/txt_name = ")).Select(l => l.Split(" = ")[1]));
        Run("click PropIntroducePanel/btn_Close");
        Assert.False(Showing("PropIntroducePanel"));
    }

    [Fact]
    public void InGameASkinIsBoughtUsedTriedAndUnlockedByVideoAndTheBallsTakeIt()
    {
        PlayerPrefs.SetInt("diamondCount", 60);
        StartLevel(1);
        Assert.Equal(new[] { "46_skinDefault" }, BallSkins);
        // With 60 diamonds the second skin's button is clicked twice: together the clicks cost 50
        // diamonds, leaving 10, and dress the balls in 47_skinFootball at scale 0.5.
        Run("click GameBtn/btn_SelectSkin", "click mainBallSkinItem(Clone)/buyBtn#2", "click mainBallSkinItem(Clone)/buyBtn#2");
        Assert.Equal(new[] { "47_skinFootball" }, BallSkins);
        Assert.Equal(10, Diamonds);
        Assert.Equal(0.5f, Game.ball_List[0].transform.localScale.x);
        // The second try button switches the balls to 48_skinBasketball.
        Run("click mainBallSkinItem(Clone)/btn_Try#2", "wait 0.1");
        Assert.Equal(new[] { "48_skinBasketball" }, BallSkins);
        // The fourth skin's button first stores 3 under ballSkin49. A second click brings it to 0
        // and saves 49_6 as BallDefaul.
        Run("click mainBallSkinItem(Clone)/buyBtn#4", "wait 0.1");
        Assert.Equal(3, PlayerPrefs.GetInt("ballSkin49"));
        Run("click mainBallSkinItem(Clone)/buyBtn#4");
        Assert.Equal(0, PlayerPrefs.GetInt("ballSkin49"));
        Assert.Equal("49_6", PlayerPrefs.GetString("BallDefaul"));
    }

    [Fact]
    public void TheInGameEnergyAndDiamondShopsSellAndPayForVideos()
    {
        PlayerPrefs.SetInt("energyCount", 1);
        PlayerPrefs.SetInt("diamondCount", 20);
        StartLevel(1);
        // Restarting with 1 energy opens the energy panel showing 0.
        Run("click stopBtn", "click PausePanel/btn_Restart");
        Assert.Equal("0", Shown("EnergyLevelPanel/energyCount"));
        // The second energy item trades all 20 diamonds for 10 energy.
        Run("click EnergyLevelPanel/scollViewParent/energyItem(Clone)/buyBtn#2");
        Assert.Equal(("10", 0), (Shown("EnergyLevelPanel/energyCount"), Diamonds));
        // A second buy with no diamonds opens the diamond shop, which shows 0.
        Run("click EnergyLevelPanel/scollViewParent/energyItem(Clone)/buyBtn#2");
        Assert.Equal("0", Shown("MainDiamondPanel/txt_Diamond"));
        // The first diamond item gives 10 diamonds and the first energy item 5 energy (10 to 15);
        // the second diamond item then adds 60 (10 to 70).
        Run("click MainDiamondPanel/itemParent/diamondItem(Clone)/buyBtn#1", "click EnergyLevelPanel/scollViewParent/energyItem(Clone)/buyBtn#1", "wait 0.1");
        Assert.Equal(("10", "15"), (Shown("MainDiamondPanel/txt_Diamond"), Shown("EnergyLevelPanel/energyCount")));
        Run("click MainDiamondPanel/itemParent/diamondItem(Clone)/buyBtn#2");
        Assert.Equal("70", Shown("MainDiamondPanel/txt_Diamond"));
    }

    [Fact]
    public void PauseStopsTimeAndOffersContinueSoundRestartAndMenu()
    {
        StartLevel(1);
        // Pausing sets timeScale to 0 and prints the banner call of the SDK.
        Run("click stopBtn");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("[SDK] NORROTIXPlug.showBanner(1)", Printed);
        // A shot made while paused starts no turn: three seconds later endOfTurn is still true and
        // bout still 0.
        Run(shots[0], "wait 3");
        Assert.Equal((true, 0, 0f), (Game.endOfTurn, Game.bout, Time.timeScale));
        // The sound button stores 0 under BGSound.
        Run("click PausePanel/btn_Video");
        Assert.Equal(0, PlayerPrefs.GetInt("BGSound"));
        Run("click btn_Continue");
        Assert.Equal((1f, false), (Time.timeScale, Showing("PausePanel")));
        // After Continue restores timeScale 1, the same shot starts turn 1.
        Run(shots[0]);
        Assert.Equal((false, 1), (Game.endOfTurn, Game.bout));

        GameManager before = Game;
        // Confirming a restart builds a new GameManager on level 1 with 18 energy stored.
        Run("click stopBtn", "click PausePanel/btn_Restart", "click PausePanel/RestartPanel/btn_Confirm", "wait 0.1");
        Assert.NotSame(before, Game);
        Assert.Equal((18, "Level 1"), (PlayerPrefs.GetInt("energyCount"), Shown("GameBtn/currentLevel")));
        Run("wait 2", "click stopBtn", "click PausePanel/btn_Menu", "click PausePanel/menuPanel/btn_Confirm", "wait 0.1");
        Assert.Equal(Scenes.Menu, Host.ActiveScene);
    }

    [Fact]
    public void TheWinPanelPaysThePlainRewardAndGoesOnToTheNextLevel()
    {
        StartLevel(1);
        PlayToWin();
        int reward = Game.panel_Won.GetComponent<WonPanel>().addDiamondCount;
        Assert.True(reward > 0);
        Assert.Contains("[SDK] NORROTIXPlug.showBanner(1)", Printed);
        // Diamonds must equal the reward exactly, so the count starts from 0 in this run.
        Run("click getDiamond_btn");
        Assert.Equal(reward, Diamonds);
        // The next level opens as Level 2 with 18 energy stored.
        Run("click nextLevel_Btn", "wait 0.1");
        Assert.Equal(("Level 2", 18), (Shown("GameBtn/currentLevel"), PlayerPrefs.GetInt("energyCount")));
    }

    [Fact]
    public void TheWinPanelMultipliesTheRewardByVideoAndReplaysTheLevel()
    {
        StartLevel(1);
        PlayToWin();
        int reward = Game.panel_Won.GetComponent<WonPanel>().addDiamondCount;
        // The video button pays at least twice the plain reward.
        Run("click getMultipleDiamond_btn", "wait 0.1");
        Assert.True(Diamonds >= reward * 2);
        // Replaying after confirmation reopens Level 1 with 18 energy stored.
        Run("click restart_Btn", "click WonPanel/RestartPanel/btn_Confirm", "wait 0.1");
        Assert.Equal(("Level 1", 18), (Shown("GameBtn/currentLevel"), PlayerPrefs.GetInt("energyCount")));
    }

    [Fact]
    public void PastTheLastLevelTheAllClearedPanelLeadsBackToTheMenu()
    {
        StartLevel(MenuScene.Levels);
        PlayToWin();
        // On the last level nextLevel_Btn keeps the Main scene open, and mbtnCarNet on the
        // all-cleared panel returns to the menu.
        Run("click getDiamond_btn", "click nextLevel_Btn");
        Assert.Equal(Scenes.Main, Host.ActiveScene);
        Run("click mbtnCarNet", "wait 0.1");
        Assert.Equal(Scenes.Menu, Host.ActiveScene);
    }

    [Fact]
    public void TheFailPanelPaysThePlainRewardAndRestarts()
    {
        StartLevel(1);
        PlayToFail();
        int reward = Game.panel_Fail.GetComponent<FailPanel>().addDiamondCount;
        // The plain fail reward adds exactly addDiamondCount, and a confirmed restart reopens
        // Level 1 with 18 energy stored.
        Run("click m_btnNormalReward");
        Assert.Equal(reward, Diamonds);
        Run("click FailPanel/mainPanel/btn_Restart", "click FailPanel/RestartPanel/btn_Confirm", "wait 0.1");
        Assert.Equal(("Level 1", 18), (Shown("GameBtn/currentLevel"), PlayerPrefs.GetInt("energyCount")));
    }

    [Fact]
    public void TheFailPanelMultipliesTheRewardByVideoAndReturnsToTheMenu()
    {
        StartLevel(1);
        PlayToFail();
        int reward = Game.panel_Fail.GetComponent<FailPanel>().addDiamondCount;
        // The video button pays at least twice the fail reward, and the confirmed menu button
        // loads the Menu scene.
        Run("click m_btnViewMovieReward", "wait 0.1");
        Assert.True(Diamonds >= reward * 2);
        Run("click FailPanel/mainPanel/btn_Menu", "click FailPanel/menuPanel/btn_Confirm", "wait 0.1");
        Assert.Equal(Scenes.Menu, Host.ActiveScene);
    }

    [Fact]
    public void AVideoBetweenTurnsAddsTenBalls()
    {
        StartLevel(1);
        // Right after the click the count still shows x15; 0.1 seconds later it reads x25.
        Run("click stopViewVideoAddball");
        Assert.Equal("x15", Shown("txt_ball_Count"));
        Run("wait 0.1");
        Assert.Equal("x25", Shown("txt_ball_Count"));
        // The button is no longer interactable after use, so the ten balls are given only once.
        Assert.False(GameObject.Find("stopViewVideoAddball").GetComponent<UnityEngine.UI.Button>().interactable);
    }
}
