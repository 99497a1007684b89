using System.Linq;
using UnityEngine;
using Xunit;

// Job 6: the start screen's single-player round, from the button to its end screen.
public class SinglePlayerTests
{
    [Fact]
    public void SinglePlayerRoundEndsOnItsEndScreenWithPrize()
    {
        Fixture.Game();
        SaveData.CompletedTutorial = true; // no tutorial popups in the way
        string start = Fixture.Run("screen");
        string hud = Fixture.Run("tap StartScreen/singlePlayerBtn");
        Assert.Contains("menu: HUD", hud);
        Assert.Equal(Fixture.Cars(start), Fixture.Cars(hud)); // the start screen's four cars, where they stood
        Assert.Equal(4, Fixture.Cars(hud).Length);
        Fixture.Run("wait 2");
        LevelInfo level = LevelInfo.Instance;
        Assert.Equal(LevelInfo.GameState.INGAME, level.gameState);
        level.flagLocation = Program.Find("me").transform.position; // the flag lands on the player
        string held = Fixture.Run("wait 3");
        Assert.Contains("flag: held by me", held);
        Assert.Matches(@"UI/HUD/player1: me - [1-9]", held);
        level.timeLeft = 3; // the round's last seconds
        Assert.Contains("UI/HUD/timeRemaining: 2\n", Fixture.Run("wait 0.5"));
        string end = Fixture.Run("wait 3");
        Assert.Contains("menu: EndSinglePlayerScreen", end);
        var places = Enumerable.Range(1, 4).Select(i => end.Split('\n').Single(l => l.StartsWith($"UI/EndSinglePlayerScreen/player{i}: "))).ToList();
        int me = places.FindIndex(l => l.EndsWith(": me")); // the AI may have taken the flag since
        Assert.InRange(me, 0, 3);
        Assert.All(places.Where((l, i) => i != me), l => Assert.Matches(@": \w+ - \d+$", l));
        int[] prize = { GameConstants.FIRST_PLACE_PRIZE, GameConstants.SECOND_PLACE_PRIZE, GameConstants.THIRD_PLACE_PRIZE, GameConstants.FOURTH_PLACE_PRIZE };
        Assert.Equal(prize[me], SaveData.Coins);
        Assert.Contains("menu: CharacterSelectScreen", Fixture.Run("tap EndSinglePlayerScreen/carSelectBtn", "wait 1"));
        Fixture.Run("tap CharacterSelectScreen/backBtn", "wait 1");
        string back = Fixture.Run("tap EndSinglePlayerScreen/readyBtn", "wait 1");
        Assert.Contains("menu: StartScreen", back);
        Assert.Null(LevelInfo.Instance);
        Assert.Equal(4, Fixture.Cars(back).Length);
        Fixture.NoExceptions();
    }
}
