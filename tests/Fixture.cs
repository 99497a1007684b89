using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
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
        Start();
    }

    // The game scene built over the prefs saved so far, after `wait 2`.
    public static void Start()
    {
        SceneBuilder.BuildGame();
        Engine.Frame();
        Run("wait 2");
    }

    // Quit and start again over the same PREFS_FILE, as a new process would (listener and frame rate at their defaults).
    public static void Restart()
    {
        Run("quit");
        Engine.Reset();
        PhotonNetwork.ResetServer();
        AudioListener.volume = 1;
        Application.targetFrameRate = -1;
        Start();
    }

    // The tutorial round as a new player plays it from the start screen, shortened, up to its end screen.
    public static string EndScreen()
    {
        Run("tap StartScreen/lobbyBtn", "wait 1", "tap AVTextInputBox/ButtonOk", "wait 1", "tap PreGameLobby/readyBtn");
        string screen = "";
        for (int i = 0; i < 40 && !screen.Contains("menu: EndMultiPlayerScreen"); i++)
        {
            if (LevelInfo.Instance.gameState == LevelInfo.GameState.INGAME && LevelInfo.Instance.timeLeft > 2) LevelInfo.Instance.timeLeft = 2;
            screen = Run(Program.Find("TutorialPopup") != null ? "tap TutorialPopup/uiItem" : "wait 0.5", "wait 0.5");
        }
        Assert.Contains("menu: EndMultiPlayerScreen", screen);
        return screen;
    }

    // Frames with real time between them, for downloads, until done (at most tries x 50 ms).
    public static void Until(Func<bool> done, int tries = 100)
    {
        for (int i = 0; i < tries && !done(); i++)
        {
            Thread.Sleep(50);
            Run("wait 0.05");
        }
        Run("wait 0.2");
    }

    // The car lines of a screen print.
    public static string[] Cars(string screen) => screen.Split('\n').Where(l => l.StartsWith("car ")).ToArray();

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

// Serves tests/HouseAds/<folder> on 127.0.0.1 at a free port.
public sealed class Server : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    public readonly string Url;

    public Server(string folder, [CallerFilePath] string source = "")
    {
        string root = Path.Combine(Path.GetDirectoryName(source), "HouseAds", folder);
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        listener.Prefixes.Add(Url + "/");
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                var context = await listener.GetContextAsync();
                string file = Path.Combine(root, context.Request.Url.AbsolutePath.TrimStart('/'));
                if (File.Exists(file)) await context.Response.OutputStream.WriteAsync(File.ReadAllBytes(file));
                else context.Response.StatusCode = 404;
                context.Response.Close();
            }
        });
    }

    public void Dispose() => listener.Close();
}
