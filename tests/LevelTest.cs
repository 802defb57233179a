/*
 * Base class for tests that play inside a level. StartLevel unlocks the level, goes through the
 * menu and checks that Main is loaded. After that, Turn, PlayToWin and PlayToFail drive play with
 * scripted taps. Each of them polls the GameManager flags endOfTurn, gameWon and gameFail, so they
 * only work once StartLevel has brought Main up.
 */
using System;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

/// <summary>Plays a level from the start: menu, level button, then Main.</summary>
public abstract class LevelTest : StartTest
{
    /// <summary>
    /// Four taps, right and left at two heights. PlayToWin cycles through them so that consecutive
    /// turns aim differently.
    /// </summary>
    protected static readonly string[] shots = { "tap 1.4 -3.5", "tap -1.4 -3.5", "tap 0.7 -2", "tap -0.7 -2" };
    protected GameManager Game => GameManager.Instance;
    protected int Diamonds => PlayerPrefs.GetInt("diamondCount");
    protected string[] BallSkins => Game.ball_List.Select(b => b.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name).Distinct().ToArray();
    protected bool Showing(string path) => Show().Any(l => l.Contains(path + "/"));

    protected void StartLevel(int level)
    {
        // This only ever raises maxLevel, so a higher level already unlocked stays unlocked.
        PlayerPrefs.SetInt("maxLevel", Math.Max(level, PlayerPrefs.GetInt("maxLevel", 1)));
        ToMenu();
        Run("click btnEvent(Clone)#" + level, "wait 2");
        Assert.Equal(Scenes.Main, Host.ActiveScene);
    }

    /// <summary>Shoots and waits for the balls to come back; returns the highest time scale seen.</summary>
    protected float Turn(string shot, bool collect = false)
    {
        Run(shot);
        if (collect) Run("click collect_Ball");
        float fastest = Time.timeScale;
        // Polls in 0.1 s steps, at most 300 of them (30 s of game time), and keeps the highest
        // time scale seen while the balls fly.
        for (int i = 0; i < 300 && !Game.endOfTurn && !Game.gameWon; i++)
        {
            Run("wait 0.1");
            fastest = Math.Max(fastest, Time.timeScale);
        }
        Assert.True(Game.endOfTurn || Game.gameWon, "the balls did not come back");
        return fastest;
    }

    protected void PlayToWin()
    {
        for (int turn = 0; !Game.gameWon; turn++)
        {
            Assert.True(turn < 40, "not won in 40 turns");
            Turn(shots[turn % shots.Length]);
        }
        Run("wait 0.5");
    }

    protected void PlayToFail()
    {
        for (int turn = 0; !Game.gameFail; turn++)
        {
            Assert.True(turn < 40, "not failed in 40 turns");
            Turn("tap 0 -3", collect: true);
        }
        Run("wait 0.5");
    }

    protected Item Brick(int row, int col) => InitBall.instance.all_Item[row, col].GetComponent<Item>();
}
