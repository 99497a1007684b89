using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 2 and 3: the user name and the tutorial round, and the rules of the round (flag, scores, respawn, AI).
public class TutorialTests
{
    static LevelInfo Level => LevelInfo.Instance;
    static Motor Car(string name) => Program.Find(name).GetComponent<Motor>();
    static Motor[] Ais => Level.GetLocalPlayers().Where(m => m.IsAIControlled()).ToArray();

    // The player is ready in the tutorial's pre-game lobby.
    static void Ready()
    {
        Fixture.Game();
        Fixture.Run("tap StartScreen/lobbyBtn", "wait 1", "tap AVTextInputBox/ButtonOk", "wait 1", "tap PreGameLobby/readyBtn", "wait 0.1");
    }

    // The tutorial round past its countdown, without the tutorial popups.
    static void Round()
    {
        Ready();
        SaveData.CompletedTutorial = true;
        Fixture.Run("wait 2");
        Level.flagLocation = new Vector3(0, 0, 160); // off the road the player drives along, so nobody holds the flag yet
        Fixture.Run("wait 6");
    }

    static void Put(Motor car, Vector3 position, float heading)
    {
        car.transform.position = position;
        car.transform.rotation = Quaternion.Euler(0, heading, 0);
        Physics.SyncTransforms();
    }

    [Fact]
    public void LobbyButtonAsksTheUserNameTypedWithKeysAndOpensTheTutorialLobby()
    {
        Fixture.Game();
        Assert.Contains("box AVTextInputBox: SET USERNAME | Player", Fixture.Run("tap StartScreen/lobbyBtn", "wait 1"));
        Assert.Contains("box AVTextInputBox: SET USERNAME | bob", Fixture.Run("tap AVTextInputBox/ButtonText", "key B", "key O", "key B", "key Return", "wait 1"));
        var screen = Fixture.Run("tap AVTextInputBox/ButtonOk", "wait 1");
        Assert.Contains("menu: PreGameLobby", screen);
        Assert.Contains("roomNameTxt: Tutorial Room", screen);
        Assert.Contains("player1/userName: bob", screen);
        Assert.Equal("bob", SaveData.UserName);
        Assert.True(SaveData.SetUserName);
        Fixture.NoExceptions();
    }

    [Fact]
    public void TutorialRoundRunsWithPopupsAndEndsOnTheEndScreenWithThePrize()
    {
        Ready();
        Assert.InRange(Level.timeLeft, 0, 1); // ready cuts the lobby's countdown
        var screen = Fixture.Run("wait 3");
        Level.flagLocation = new Vector3(0, 0, 160); // off the player's road: no flag popup comes between the ones below
        Assert.Contains("menu: HUD", screen);
        Assert.Contains("HUD/countdownTxt: ", screen);
        Assert.Contains("TutorialPopup/textMesh: drive over the ramp", Fixture.Run("wait 5"));
        var player = Car("me");
        float left = Level.timeLeft, x = player.transform.position.x;
        Fixture.Run("wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(left, Level.timeLeft);
        Fixture.Run("tap TutorialPopup/uiItem", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.True(player.transform.position.x > x + 10);
        Assert.Equal(3, Ais.Length);
        Level.timeLeft = 0.5f;
        screen = Fixture.Run("wait 1");
        Assert.Contains("menu: EndMultiPlayerScreen", screen);
        int place = Enumerable.Range(1, 4).Single(i => screen.Contains($"EndMultiPlayerScreen/player{i}: me\n"));
        Assert.All(Enumerable.Range(1, 4), i => Assert.Contains($"EndMultiPlayerScreen/player{i}Score: ", screen));
        Assert.Equal(new[] { 15, 10, 8, 8 }[place - 1], SaveData.Coins);
        Assert.Equal(1, SaveData.TotalPlays);
        Assert.True(SaveData.CompletedTutorial);
        Assert.Contains("menu: StartScreen", Fixture.Run("tap EndMultiPlayerScreen/continueBtn", "wait 1"));
        Fixture.NoExceptions();
    }

    [Fact]
    public void FlagTriggerGivesTheFlagTheHolderScoresASecondAndABumpStealsItAfterTheGrace()
    {
        Round();
        Level.flagLocation = new Vector3(-200, 0, 0); // the junction behind the start: the player drives away from it
        var ai = Ais;
        Fixture.Run("wait 0.1");
        Put(ai[0], new Vector3(-200, 1, 0), 90);
        Assert.Contains($"flag: held by {ai[0].name}", Fixture.Run("wait 0.1"));
        int score = ai[0].score;
        Fixture.Run("wait 3");
        Assert.Equal(score + 3, ai[0].score);
        Put(ai[1], ai[0].transform.position + new Vector3(0, 0, 1.5f), 90);
        Assert.Contains($"flag: held by {ai[1].name}", Fixture.Run("wait 0.1"));
        Put(ai[2], ai[1].transform.position + new Vector3(0, 0, 1.5f), 90);
        Assert.Contains($"flag: held by {ai[1].name}", Fixture.Run("wait 0.1")); // within the grace time a bump takes nothing
        Assert.Equal(score + 3, ai[0].score);
        Fixture.NoExceptions();
    }

    [Fact]
    public void CarReversedIntoAWallStopsAndRespawnsAtTheFreeJunction()
    {
        Round();
        Level.flagLocation = new Vector3(160, 0, 0); // the junction nearest to the east wall holds the flag, so it is not free
        var player = Car("me");
        Put(player, new Vector3(185, 1, 4), 270);
        Fixture.Run("hold HUD/leftBtn", "hold HUD/rightBtn", "wait 0.6");
        Assert.InRange(player.transform.position.x, 190, 198);
        Assert.Equal(0, player.GetComponent<Rigidbody>().velocity.magnitude);
        for (int i = 0; i < 40 && player.transform.position.x > 190; i++) Fixture.Run("wait 0.1");
        Assert.InRange((player.transform.position - new Vector3(123, 1, 3)).magnitude, 0, 1); // the next junction (120, 0, 0) + the respawn offset
        Assert.Equal(90, player.transform.eulerAngles.y, 0.5f);
        Fixture.NoExceptions();
    }

    [Fact]
    public void AiCarsSteerTowardsTheFlag()
    {
        Round();
        Level.flagLocation = Vector3.zero;
        Put(Car("me"), new Vector3(150, 1, 150), 0);
        Level.timeUsed = 10.1f; // AI cars start when the round is ten seconds old
        var ai = Ais;
        for (int i = 0; i < 3; i++) Put(ai[i], new Vector3(-185 + 10 * i, 1, 12 * (i - 1)), i == 2 ? 180 : 0); // by the start junction, facing across the road
        Fixture.Run("wait 0.3");
        Assert.All(ai, m => Assert.InRange(m.transform.eulerAngles.y, 20, 160)); // all turned towards the east, where the flag is
        var before = ai.Select(m => m.transform.position.magnitude).ToArray();
        Fixture.Run("wait 1");
        Assert.All(Enumerable.Range(0, 3), i => Assert.True(ai[i].transform.position.magnitude < before[i] - 20));
        Fixture.NoExceptions();
    }

    [Fact]
    public void AiCarArrivingOffTheLineStillTakesTheFlag()
    {
        Round();
        Level.flagLocation = new Vector3(-80, 0, 0); // the AI cars reach this junction at an angle and turn round it at full lock
        Put(Car("me"), new Vector3(150, 1, 150), 0);
        Level.timeUsed = 10.1f;
        for (int i = 0; i < 40 && Level.currentEscaperID == -1; i++) Fixture.Run("wait 0.25");
        Assert.Contains(Ais, m => m.GetMyID() == Level.currentEscaperID);
        Fixture.NoExceptions();
    }

    [Fact]
    public void ProfaneUserNameIsMaskedInTheLobbySlot()
    {
        Fixture.Fresh(); // a returning player: the name is saved before the game starts
        SaveData.SetUserName = true;
        SaveData.UserName = "theBitch";
        Fixture.Start();
        var screen = Fixture.Run("tap StartScreen/lobbyBtn", "wait 1");
        Assert.Contains("menu: PreGameLobby", screen);
        Assert.Contains("player1/userName: the*****\n", screen);
        Fixture.NoExceptions();
    }
}
