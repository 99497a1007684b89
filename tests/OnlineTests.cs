/*
 * Each test seeds a player's prefs through Online, drives the menus with host commands via
 * Fixture.Run, and checks the screen print against PhotonNetwork, LevelInfo, SaveData and
 * AVAndroidInterface state. ServerRoom puts rooms holding players named Bob0, Bob1 and so on into
 * PhotonNetwork.ServerRooms before the menus look, so the room list, joining and random matching
 * all find them. Text boxes are filled the way a user types: tap ButtonText, one key command per
 * letter, Return, then ButtonOk.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 4 and 5: quick play online with AI filling the room, the room list and room creation; leaving and region.
public class OnlineTests
{
    // The game scene for a player who finished the tutorial and set the name "Racer".
    static void Online(params string[] unlockedCars)
    {
        // Fresh must come first: it points PREFS_FILE at this run's file and deletes that file, so
        // the prefs set below are the only ones present when Start builds the scene.
        Fixture.Fresh();
        PlayerPrefs.SetInt("CompletedTutorial", 1);
        PlayerPrefs.SetInt("SetUserName", 1);
        PlayerPrefs.SetString("UserName", "Racer");
        // Each car id from unlockedCars becomes a key such as "Unlocked" + Fixture.Car("Dollar
        // Dollar"), which is the Name of that store entry.
        foreach (var car in unlockedCars) PlayerPrefs.SetInt("Unlocked" + car, 1);
        Fixture.Start();
    }

    // A room as the game makes it: "private" listed for the lobby, the password only inside the room.
    static Room ServerRoom(string name, int max, int players, string password = null)
    {
        // The flag is true only when a password is given; "private" is the only key named in
        // customRoomPropertiesForLobby, so the room list shows the flag while the password is held
        // only in the room's own properties.
        var properties = new ExitGames.Client.Photon.Hashtable { { "private", password != null } };
        if (password != null) properties.Add("password", password);
        var room = new Room(name, new RoomOptions { isVisible = true, maxPlayers = (byte)max, customRoomProperties = properties, customRoomPropertiesForLobby = new[] { "private" } });
        // Player ids start at 10, so players = 2 gives Bob0 with id 10 and Bob1 with id 11;
        // ServerRoom("Full", 2, 2) is therefore already full.
        for (int i = 0; i < players; i++) room.players.Add(new PhotonPlayer(10 + i, "Bob" + i));
        PhotonNetwork.ServerRooms.Add(room);
        return room;
    }

    [Fact]
    public void QuickPlayFillsTheRoomWithAIRanksPaysAndContinueLeaves()
    {
        Online(Fixture.Car("Dollar Dollar"));
        // Game services are marked signed in before the round, and the leaderboard and achievement
        // calls made at its end are checked in AVAndroidInterface.Calls.
        AVAndroidInterface.GameServices.SignedIn = true;
        var screen = Fixture.Run("tap StartScreen/lobbyBtn", "wait 1");
        Assert.Contains("menu: PreGameLobby", screen);
        Assert.Contains("player1/userName: Racer", screen);
        Assert.Contains("player1/userReady: not ready", screen);
        Assert.Contains("player4/userName: open slot", screen);
        Assert.Equal(4, PhotonNetwork.room.maxPlayers);
        Assert.Contains("player1/userReady: ready", Fixture.Run("tap PreGameLobby/readyBtn"));

        // Ten seconds after ready, the room has started its round with three AI cars beside the
        // player, which gives four cars and four LobbyInfo objects.
        screen = Fixture.Run("wait 10");
        Assert.Contains("menu: HUD", screen);
        Assert.Equal(4, Fixture.Cars(screen).Length);
        var me = MenuManager.Instance.gameController.player;
        Assert.Equal(PhotonNetwork.player.ID, me.networkPlayer.photonView.ownerId);
        Assert.Equal("defaultCar", me.prefabName);
        Assert.Equal(4, Object.FindObjectsOfType<LobbyInfo>().Length);

        // The player holds the flag for the last seconds; one AI has a point of its own.
        LevelInfo.Instance.currentEscaperID = PhotonNetwork.player.ID;
        // With 3.5 s left, the wait of 1 s below shows the scores mid-round, and the following
        // wait of 3 s passes the remaining 2.5 s, so the end screen appears.
        LevelInfo.Instance.timeLeft = 3.5f;
        Object.FindObjectsOfType<LobbyInfo>().First(l => l.playerID < 0).score = 1;
        screen = Fixture.Run("wait 1");
        // The player's score must be between 1 and 9 from holding the flag; player2 is the AI
        // given 1 point, and player4 keeps 0 on the end screen.
        Assert.Matches(@"HUD/player1: Racer - [1-9]", screen);
        Assert.Matches(@"HUD/player2: \w+ - 1", screen);
        screen = Fixture.Run("wait 3");
        Assert.Contains("menu: EndMultiPlayerScreen", screen);
        Assert.Contains("EndMultiPlayerScreen/player1: Racer", screen);
        Assert.Contains("EndMultiPlayerScreen/player2Score: 1", screen);
        Assert.Contains("EndMultiPlayerScreen/player4Score: 0", screen);
        Assert.Equal(2 * GameConstants.FIRST_PLACE_PRIZE, SaveData.Coins);
        Assert.Equal(1, SaveData.Wins);
        Assert.Contains("GameServices.UpdateLeaderboard(" + AVAppConstants.LeaderboardArray[0].AndroidID + ", 1)", AVAndroidInterface.Calls);
        Assert.Contains("GameServices.UnlockAchievement(CgkIyLvY28sYEAIQAA)", AVAndroidInterface.Calls);

        // Continue takes the player back to the start screen, and afterwards the room is gone from
        // the server list too, with the connection back in the lobby.
        screen = Fixture.Run("tap EndMultiPlayerScreen/continueBtn", "wait 1");
        Assert.Contains("menu: StartScreen", screen);
        Assert.Null(PhotonNetwork.room);
        Assert.Empty(PhotonNetwork.ServerRooms);
        Assert.Equal(PeerState.JoinedLobby, PhotonNetwork.connectionStateDetailed);
        Fixture.NoExceptions();
    }

    [Fact]
    public void RoomListJoinsAListedRoomAndCreationMakesTheChosenRoom()
    {
        Online();
        ServerRoom("Bobs room", 4, 1);
        // The room list is opened directly through a call, without going through the start
        // screen's lobby button.
        var screen = Fixture.Run("call MenuManager.ShowLobby", "wait 1");
        Assert.Contains("menu: LobbyScreen", screen);
        Assert.Contains("nameTxt: Bobs room", screen);
        // The 1/4 comes from ServerRoom("Bobs room", 4, 1): one Bob in a four-player room.
        Assert.Contains("capacityText: 1/4", screen);
        ServerRoom("Full room", 2, 2);
        ServerRoom("Second room", 3, 1);
        // The rooms added after the list opened appear only after refresh; "Full room" shows as
        // 2/2.
        screen = Fixture.Run("tap LobbyScreen/refreshBtn");
        Assert.Contains("nameTxt: Second room", screen);
        Assert.Contains("capacityText: 2/2", screen);
        Assert.Contains("menu: StartScreen", Fixture.Run("tap LobbyScreen/backBtn", "call MenuManager.ShowLobby", "tap LobbyScreen/backBtn"));

        // Joining the first listed room.
        PhotonNetwork.ServerRooms.RemoveRange(1, 2);
        Fixture.Run("call MenuManager.ShowLobby", "wait 1");
        // The panel is found by its name text, and Program.Path turns its join button into the
        // path used by the tap command.
        var bobs = Object.FindObjectsOfType<RoomInfoPanel>().First(p => p.nameTxt.text == "Bobs room");
        screen = Fixture.Run("tap " + Program.Path(bobs.joinBtn.gameObject), "wait 1");
        Assert.Equal("Bobs room", PhotonNetwork.room.name);
        Assert.Contains("menu: PreGameLobby", screen);
        Assert.Contains("menu: StartScreen", Fixture.Run("tap PreGameLobby/backBtn", "wait 1"));
        // Joining and then leaving returns Bobs room to its single player.
        Assert.Equal(1, PhotonNetwork.ServerRooms[0].playerCount);

        // Creating a 2-player room on the large map with a 60 s round and target 100; back first returns.
        Assert.Contains("menu: LobbyScreen", Fixture.Run("call MenuManager.ShowLobby", "tap LobbyScreen/newRoomBtn", "tap RoomCreationScreen/backBtn"));
        // The keys D, E and N give the room name "den" shown on the creation screen.
        screen = Fixture.Run("tap LobbyScreen/newRoomBtn", "tap RoomCreationScreen/roomNameBtn", "wait 1",
            "tap AVTextInputBox/ButtonText", "key D", "key E", "key N", "key Return", "wait 0.5", "tap AVTextInputBox/ButtonOk", "wait 1");
        Assert.Contains("RoomCreationScreen/roomNameTxt: den", screen);
        screen = Fixture.Run("tap RoomCreationScreen/players2Btn", "tap RoomCreationScreen/largeBtn", "tap RoomCreationScreen/time60Btn",
            "tap RoomCreationScreen/score100Btn", "tap RoomCreationScreen/createBtn", "wait 1");
        Assert.Equal("den", PhotonNetwork.room.name);
        Assert.Equal(2, PhotonNetwork.room.maxPlayers);
        Assert.Contains("player2/userName: open slot", screen);
        Assert.DoesNotContain("player3/", screen);
        // The tuple checks that the large map, the 60 s round and the target of 100 reached
        // LevelInfo as 2, 60 and 100.
        Assert.Equal((2, 60, 100), (LevelInfo.Instance.size, LevelInfo.Instance.roundTime, LevelInfo.Instance.targetScore));
        // Seventeen seconds after ready the two-player room is in its round with one AI: four
        // tiles, two cars, and a countdown still in the 50s out of 60.
        screen = Fixture.Run("tap PreGameLobby/readyBtn", "wait 17");
        Assert.Contains("menu: HUD", screen);
        Assert.Contains("tiles: 4", screen);
        Assert.Equal(2, Fixture.Cars(screen).Length);
        Assert.Matches(@"HUD/timeRemaining: 5\d\n", screen);
        // The tiles set up again for the round spawn their own pieces only, not those of their earlier layout.
        Fixture.Run("wait 10");
        // Ten seconds later, every tile holds exactly as many ground pieces as its tile data lists
        // in groundInfo.
        Assert.All(((GameController)Object.FindObjectOfType(typeof(GameController))).tiles, t => Assert.Equal(t.GetTileData().groundInfo.Count, t.groundPieces.Count));
        Fixture.NoExceptions();
    }

    [Fact]
    public void RandomJoinTakesAnOpenRoomElseCreatesASmallRoom()
    {
        Online();
        // None of these four rooms can be joined at random: the first is closed, the second full,
        // the third hidden and the fourth private.
        ServerRoom("Closed", 4, 1).open = false;
        ServerRoom("Full", 2, 2);
        ServerRoom("Hidden", 4, 1).visible = false;
        ServerRoom("Private", 4, 1, "secret");
        Fixture.Run("tap StartScreen/lobbyBtn", "wait 1");
        // Five rooms means the four above are still listed and a new one was made, named after the
        // player, with this client as master and the small settings of size 1 and target 50.
        Assert.Equal(5, PhotonNetwork.ServerRooms.Count);
        Assert.StartsWith("Racer", PhotonNetwork.room.name);
        Assert.True(PhotonNetwork.isMasterClient);
        Assert.Equal((1, 50), (LevelInfo.Instance.size, LevelInfo.Instance.targetScore));

        Fixture.Run("tap PreGameLobby/backBtn", "wait 1");
        // Once an open room with a free slot exists, the same lobby button joins that exact room
        // instead of making one.
        var open = ServerRoom("Open", 4, 1);
        var screen = Fixture.Run("tap StartScreen/lobbyBtn", "wait 1");
        Assert.Same(open, PhotonNetwork.room);
        Assert.Contains("menu: PreGameLobby", screen);
        Assert.Contains("player1/userName: Racer", screen);
        Fixture.NoExceptions();
    }

    [Fact]
    public void PrivateRoomListsWithoutItsPasswordAndAsksForItOnJoin()
    {
        Online();
        var bobs = ServerRoom("Bobs password room", 4, 1, "secret");
        var screen = Fixture.Run("call MenuManager.ShowLobby", "wait 1");
        // Single fails unless exactly one panel is listed, which is the one room on the server.
        var panel = Object.FindObjectsOfType<RoomInfoPanel>().Single();
        Assert.Equal("Bobs password room", panel.nameTxt.text);
        Assert.True(panel.privateIcon.activeSelf);
        // Looking up a missing key in the ExitGames Hashtable gives null, so this shows the listed
        // room carries no password.
        Assert.Null(PhotonNetwork.GetRoomList().Single().customProperties["password"]);

        // Joining asks the password: a wrong one leaves the room again with a message, the right one stays.
        string join = "tap " + Program.Path(panel.joinBtn.gameObject);
        // The wrong password here is the single letter "k".
        screen = Fixture.Run(join, "wait 1", "tap AVTextInputBox/ButtonText", "key K", "key Return", "wait 0.5", "tap AVTextInputBox/ButtonOk", "wait 1");
        Assert.Contains("box AVMsgBox: Wrong Password", screen);
        Assert.Contains("menu: LobbyScreen", screen);
        Assert.Null(PhotonNetwork.room);
        // After the wrong password the player has left, and Bobs room is back to its one player.
        Assert.Equal(1, bobs.playerCount);
        // The box is dismissed, the room joined again, and "secret" is typed letter by letter.
        screen = Fixture.Run("tap AVMsgBox/okButton", join, "wait 1", "tap AVTextInputBox/ButtonText",
            "key S", "key E", "key C", "key R", "key E", "key T", "key Return", "wait 0.5", "tap AVTextInputBox/ButtonOk", "wait 1");
        Assert.Same(bobs, PhotonNetwork.room);
        Assert.Contains("menu: PreGameLobby", screen);
        Fixture.Run("tap PreGameLobby/backBtn", "wait 1", "call MenuManager.ShowLobby");

        // Private with an empty password falls back to public; with one, the room is private.
        Fixture.Run("tap LobbyScreen/newRoomBtn", "tap RoomCreationScreen/privateBtn", "wait 1", "tap AVTextInputBox/ButtonText",
            "key Return", "wait 0.5", "tap AVTextInputBox/ButtonOk", "wait 1");
        var create = Program.Find("RoomCreationScreen").GetComponent<RoomCreationScreen>();
        Assert.True(create.publicBtn.isSelected);
        Assert.False(create.privateBtn.isSelected);
        // With the password "key" the room is created under the name "Racers room", which is made
        // from the user name "Racer".
        Fixture.Run("tap RoomCreationScreen/privateBtn", "wait 1", "tap AVTextInputBox/ButtonText",
            "key K", "key E", "key Y", "key Return", "wait 0.5", "tap AVTextInputBox/ButtonOk", "wait 1", "tap RoomCreationScreen/createBtn", "wait 1");
        Assert.Equal("Racers room", PhotonNetwork.room.name);
        Assert.Equal("key", PhotonNetwork.room.customProperties["password"]);
        Assert.Contains("menu: PreGameLobby", Fixture.Run());
        Assert.Single(Object.FindObjectsOfType<LobbyInfo>()); // the title's AI infos stay out of the room
        Fixture.NoExceptions();
    }

    [Fact]
    public void LeavingMidRoundReturnsToTheStartScreenAndDropsTheRoom()
    {
        Online();
        // Twelve seconds after the lobby button the round is running; the pause button leaves it
        // and brings back the title's four cars with no message box.
        var screen = Fixture.Run("tap StartScreen/lobbyBtn", "wait 12", "tap HUD/pauseBtn", "wait 1");
        Assert.Contains("menu: StartScreen", screen);
        Assert.Null(PhotonNetwork.room);
        Assert.Empty(PhotonNetwork.ServerRooms);
        Assert.Null(LevelInfo.Instance);
        Assert.Equal(4, Fixture.Cars(screen).Length);
        Assert.DoesNotContain("box AVMsgBox", screen);

        // The application pausing mid-round leaves too, with the box; the lobby button then makes a new room.
        screen = Fixture.Run("tap StartScreen/lobbyBtn", "wait 12", "pause", "wait 1", "resume");
        Assert.Contains("menu: StartScreen", screen);
        Assert.Contains("box AVMsgBox: Room left", screen);
        Assert.Empty(PhotonNetwork.ServerRooms);
        // After the box is dismissed, the lobby button makes exactly one new room, since the old
        // one was removed.
        Assert.Contains("menu: PreGameLobby", Fixture.Run("tap AVMsgBox/okButton", "tap StartScreen/lobbyBtn", "wait 1"));
        Assert.Single(PhotonNetwork.ServerRooms);

        // Coming back to the application keeps the pre-game lobby's room.
        Assert.Contains("menu: PreGameLobby", Fixture.Run("resume", "wait 1"));
        Assert.NotNull(PhotonNetwork.room);
        Fixture.NoExceptions();
    }

    [Fact]
    public void RegionChangeReconnectsToTheChosenRegion()
    {
        Online();
        // The first connection is to the eu region.
        Assert.Equal(CloudRegionCode.eu, PhotonNetwork.networkingPeer.CloudRegion);
        // Opening settings and going back without choosing a region stays in the lobby.
        Fixture.Run("tap StartScreen/optionsBtn", "wait 1", "tap optionsPanel/settingsBtn", "tap SettingsScreen/backBtn", "wait 1");
        Assert.Equal(PeerState.JoinedLobby, PhotonNetwork.connectionStateDetailed);

        // Choosing usa drops the connection at once on back; one second later the client is in the
        // us lobby again, with the player name unchanged.
        var screen = Fixture.Run("tap StartScreen/optionsBtn", "wait 1", "tap optionsPanel/settingsBtn", "tap SettingsScreen/usa", "tap SettingsScreen/backBtn");
        Assert.Contains("menu: StartScreen", screen);
        Assert.False(PhotonNetwork.connectedAndReady);
        Fixture.Run("wait 1");
        Assert.Equal(CloudRegionCode.us, PhotonNetwork.networkingPeer.CloudRegion);
        Assert.Equal(PeerState.JoinedLobby, PhotonNetwork.connectionStateDetailed);
        Assert.Equal("Racer", PhotonNetwork.playerName);
        // After the reconnection, quick play still works and reaches the pre-game lobby.
        Assert.Contains("menu: PreGameLobby", Fixture.Run("tap StartScreen/lobbyBtn", "wait 1"));
        Fixture.NoExceptions();
    }
}
