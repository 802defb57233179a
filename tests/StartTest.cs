using System.Linq;
using Player;
using UnityEngine;
using Xunit;

/// <summary>Plays the game from the start as a player would: the start's scenes and commands, on
/// a fresh prefs file. A script's exception fails the test.</summary>
public abstract class StartTest : EngineTest
{
    readonly Commands commands;

    protected StartTest()
    {
        Scenes.Register();
        commands = new Commands(output);
    }

    public override void Dispose()
    {
        Assert.Empty(Host.Exceptions);
        base.Dispose();
    }

    protected void Launch(string scene = Scenes.Launch) => Host.Boot(scene);

    /// <summary>Quits (saving what quitting saves) and starts again on the same prefs file.</summary>
    protected void Relaunch()
    {
        Host.Quit();
        Launch();
        Run("wait 2.1");
    }

    protected void ToMenu()
    {
        Launch();
        Run("wait 2.1");
        Assert.Equal(Scenes.Menu, Host.ActiveScene);
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines) commands.Execute(line);
    }

    /// <summary>What the show command prints, a line each.</summary>
    protected string[] Show()
    {
        int from = output.GetStringBuilder().Length;
        commands.Execute("show");
        return output.ToString().Substring(from).Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
    }

    /// <summary>The value shown for the one active Text whose path ends with the given suffix.</summary>
    protected string Shown(string path) =>
        Show().Single(l => l.Contains("/" + path + " = ")).Split(" = ", 2)[1];

    protected string Printed => output.ToString();
}
