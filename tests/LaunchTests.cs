/*
 * Builds the game scene from a fresh start and reads the host's screen print: zero coins, one
 * tile, four cars, a live connection and a fully opaque lobby button, with the options panel
 * opening and closing through its y scale. The offline case sets OFFLINE only while the scene is
 * being built.
 */
using UnityEngine;
using Xunit;

// Job 1: launch and start screen.
public class LaunchTests
{
    [Fact]
    public void StartScreenShowsCoinsWorldAndOpensOptions()
    {
        Fixture.Game();
        var screen = Fixture.Run("screen");
        Assert.Contains("menu: StartScreen", screen);
        Assert.Contains("TopBar/coinTxt: 0", screen);
        Assert.Contains("tiles: 1", screen);
        Assert.Equal(4, Fixture.Cars(screen).Length);
        Assert.True(PhotonNetwork.connected);
        var start = Program.Find("StartScreen").GetComponent<StartScreen>();
        Assert.Equal(1f, start.lobbyBtn.SlicedSprite.color.a);
        Fixture.Run("tap StartScreen/optionsBtn", "wait 1");
        Assert.Equal(1f, start.optionsPanel.transform.localScale.y);
        Fixture.Run("tap StartScreen/optionsBtn", "wait 1");
        Assert.Equal(0f, start.optionsPanel.transform.localScale.y);
        Fixture.NoExceptions();
    }
}

public class OfflineLaunchTests
{
    [Fact]
    public void OfflineStartShowsNoInternetBox()
    {
        System.Environment.SetEnvironmentVariable("OFFLINE", "1");
        // The finally clears OFFLINE even if building throws, because every later test runs in
        // this same process and shares its environment.
        try { Fixture.Game(); }
        finally { System.Environment.SetEnvironmentVariable("OFFLINE", null); }
        Assert.Contains("No Internet", Fixture.Run("screen"));
        Fixture.NoExceptions();
    }
}
