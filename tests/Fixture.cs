using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from an empty engine, server and native side, and an empty PREFS_FILE of its own run.
public static class Fixture
{
    static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "tests-prefs-" + Guid.NewGuid().ToString("N") + ".json");

    public static void Fresh()
    {
        Environment.SetEnvironmentVariable("PREFS_FILE", prefsFile);
        Environment.SetEnvironmentVariable("WWW_REDIRECT", "http://127.0.0.1:9");
        File.Delete(prefsFile);
        Engine.Reset();
        PhotonNetwork.ResetServer();
        AVAndroidInterface.Reset();
        GameData.InTutorial = false;
        GameData.mapSize = 2;
        GameData.targetScore = 25;
        GameData.roundTime = GameConstants.ROUND_TIME;
        GameData.ShowRate = false;
        SaveData.CarChanged = null;
        LobbyInfo.lobbiers.Clear();
    }

    // The game scene as the host starts it, after `wait 2`.
    public static void Game()
    {
        Fresh();
        SceneBuilder.BuildGame();
        Engine.Frame();
        Run("wait 2");
    }

    // Host commands, as typed; the screen print is returned.
    public static string Run(params string[] commands)
    {
        foreach (var c in commands) Program.Execute(c);
        return Program.Screen();
    }

    // A car's id from its store entry's display name.
    public static string Car(string display) => System.Linq.Enumerable.First(AVAppConstants.InAppPurchases, i => i.Display == display).Name;

    public static void NoExceptions()
    {
        Assert.Empty(Engine.Exceptions);
    }
}
