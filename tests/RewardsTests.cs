/*
 * Drives the game scene through scripted taps, waits and key presses with Fixture.Run, then checks
 * the printed screen text, SaveData values and the calls AVAndroidInterface recorded. Most tests
 * start from Game, which writes the chosen prefs between Fixture.Fresh and Fixture.Start; a few
 * tests also write prefs after the scene has started, just before the step that reads them. The
 * tests cover buying a store-only car, hatching a car for coins, the free gift, the reward video,
 * hidden-car unlocks and settings. Further tests cover too few coins, hatching an owned car, the
 * gift cooldown and an offline video request.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Jobs 7 to 12: car select and buying, hatching, the free gift, the reward video, hidden cars, settings.
public class RewardsTests
{
    // The game scene as the host starts it, over the prefs a player has saved (set before the build).
    static void Game(params (string key, object value)[] prefs)
    {
        Fixture.Fresh();
        // String values go through SetString and any other value is cast to int, so a value that
        // is neither a string nor a boxed int throws InvalidCastException here.
        foreach (var (key, value) in prefs)
            if (value is string s) PlayerPrefs.SetString(key, s);
            else PlayerPrefs.SetInt(key, (int)value);
        Fixture.Start();
    }

    /// <summary>
    /// The tests treat this prefab list as the truth for car names, packs, rarity and hatchability.
    /// </summary>
    static Motor[] Cars => ((CharacterSelectScreen)MenuManager.Instance.characterSelectScreen).vehiclePrefabs;

    /// <summary>
    /// A path counts as shown only when Program.Find returns an object for it.
    /// </summary>
    static bool Shown(string path) => Program.Find(path) != null;

    [Fact]
    public void CarSelectShowsTheCentredCategoryAndBuysOnlyWhenPaid()
    {
        Game();
        // Scrolling the category strip to 0.5 centres the category that the checks below expect:
        // the SERVICE pack, with the Transit selected.
        var screen = Fixture.Run("tap StartScreen/carBtn", "wait 1", "scroll buttonScroll 0.5", "wait 1");
        Assert.Contains("menu: CharacterSelectScreen", screen);
        // Screen lines read "path: text", so each list entry under scrollArea/content/ gives a car
        // name after ": ". Both sides are sorted before comparing, so the order on screen does not
        // matter.
        var listed = screen.Split('\n').Where(l => l.Contains("scrollArea/content/")).Select(l => l.Split(": ")[1]).ToArray();
        Assert.Equal(Cars.Where(c => c.pack == Motor.Pack.SERVICE).Select(c => c.characterName).OrderBy(n => n), listed.OrderBy(n => n));
        Assert.Contains("characterNameTxt: " + Fixture.Car("Transit"), screen);
        Assert.Contains("ln1: Top speed 100", screen);
        Assert.Contains("CharacterSelectScreen/IAPOnlyTitle: Store only", screen);
        Assert.Contains("buyTxt: $0.99", screen);

        // With Billing.Paid still unset, the purchase call is recorded but the car stays locked
        // and no play button appears.
        Fixture.Run("tap CharacterSelectScreen/buyBtn", "wait 1");
        Assert.Contains("Billing.Purchase(" + Fixture.Car("Transit") + ", True)", AVAndroidInterface.Calls);
        Assert.False(SaveData.CharacterUnlocked(Fixture.Car("Transit")));
        Assert.False(Shown("CharacterSelectScreen/playBtn"));

        // Once Paid is set, the same tap unlocks the car, makes it the current car and shows the
        // play button.
        AVAndroidInterface.Billing.Paid = true;
        Fixture.Run("tap CharacterSelectScreen/buyBtn", "wait 1");
        Assert.True(SaveData.CharacterUnlocked(Fixture.Car("Transit")));
        Assert.Equal(Fixture.Car("Transit"), SaveData.CurrentCar);
        Assert.True(Shown("CharacterSelectScreen/playBtn"));
        screen = Fixture.Run("tap CharacterSelectScreen/playBtn", "wait 1");
        Assert.Contains("menu: StartScreen", screen);
        Assert.Contains("score 0 (" + Fixture.Car("Transit") + ")", screen);

        // Scrolling to 0.875 reaches secretCar, which shows as hidden, and its buy text reads
        // locked instead of a price.
        screen = Fixture.Run("tap StartScreen/carBtn", "wait 1", "scroll buttonScroll 0.875", "wait 1", "tap secretCar(Clone)", "wait 1");
        Assert.Contains("characterNameTxt: secretCar", screen);
        Assert.Contains("hiddenTitle: Hidden", screen);
        Assert.Contains("buyTxt: locked", screen);
        Assert.Contains("menu: StartScreen", Fixture.Run("tap CharacterSelectScreen/backBtn", "wait 1"));
        Fixture.NoExceptions();
    }

    [Fact]
    public void HatchTakes100CoinsUnlocksAHatchableCarAndPlaySelectsIt()
    {
        // One hatch costs 100, so 130 coins leave 30.
        Game(("Coins", 130));
        var screen = Fixture.Run("tap StartScreen/carBtn", "wait 1", "tap containerBtn", "wait 1", "tap HatchCharacterPanel/hatchBtn", "wait 1");
        Assert.Equal(30, SaveData.Coins);
        // The hatched car is known only from tapToHatchText, so it is looked up by name in Cars
        // and checked for being hatchable and now unlocked.
        var name = screen.Split('\n').Single(l => l.Contains("tapToHatchText")).Split(": ")[1];
        var car = Cars.Single(c => c.characterName == name);
        Assert.True(car.hatchable);
        Assert.True(SaveData.CharacterUnlocked(car.purchaseReferenceName));
        Assert.Contains("HatchCharacterPanel/line1: " + car.characterSelectLines[0], screen);
        // The rarity label's path is the lowercased rarity enum name followed by Txt.
        Assert.Contains("HatchCharacterPanel/" + car.rarity.ToString().ToLower() + "Txt: ", screen);
        Assert.DoesNotContain("Try again", screen);
        screen = Fixture.Run("tap HatchCharacterPanel/playBtn", "wait 1");
        Assert.Contains("menu: StartScreen", screen);
        Assert.Contains("score 0 (" + car.prefabName + ")", screen);

        // The draw runs over the hatchable cars' shares in turn (common 10, rare 7, exotic 4, epic 1): drawing the
        // first car's share is the second car's first ticket.
        var hatchable = Cars.Where(c => c.hatchable).ToArray();
        // Exactly the price of one hatch, so this second hatch is allowed.
        SaveData.Coins = 100;
        Fixture.Run("tap StartScreen/carBtn", "wait 1", "tap containerBtn", "wait 1");
        // This swaps the private static rng of UnityEngine.Random for Draws, which returns the
        // first hatchable car's share. For example, if that car is common, every draw is 10, which
        // is the second car's first ticket.
        typeof(Random).GetField("rng", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Draws(new[] { 10, 7, 4, 1 }[(int)hatchable[0].rarity]));
        Fixture.Run("tap HatchCharacterPanel/hatchBtn");
        // The hatch tap ran without a wait, so the draw is made while Draws is in place. The
        // generator is reseeded before the wait that shows the result.
        Random.InitState(0);
        Assert.Contains("HatchCharacterPanel/tapToHatchText: " + hatchable[1].characterName + "\n", Fixture.Run("wait 1"));
        Fixture.NoExceptions();
    }

    // Every draw of UnityEngine.Random is this number, or the nearest one in the range asked.
    class Draws : System.Random
    {
        readonly int number;
        public Draws(int number) { this.number = number; }
        /// <summary>
        /// The number is clamped to the range [minValue, maxValue - 1]: with number 10, Next(0, 22)
        /// gives 10 and Next(0, 5) gives 4. Only this overload is overridden, so the other
        /// System.Random methods keep their normal behaviour.
        /// </summary>
        public override int Next(int minValue, int maxValue) => System.Math.Clamp(number, minValue, maxValue - 1);
    }

    [Fact]
    public void FreeGiftPaysItsAmountWhenTheBoxIsTapped()
    {
        Game();
        var screen = Fixture.EndScreen();
        Assert.Contains("giftTxt: Free Gift", screen);
        int coins = SaveData.Coins;
        // Tapping the gift opens the panel, but nothing is paid until the box is tapped.
        screen = Fixture.Run("tap EndMultiPlayerScreen/giftBtn", "wait 1");
        Assert.Contains("buttons: touchArea\n", screen); // the end screen's continue, video and gift are hidden under the panel
        Assert.Equal(coins, SaveData.Coins);
        screen = Fixture.Run("tap GiftPanel/touchArea", "wait 1");
        // The line "GiftPanel/text: You Earned N ..." splits on spaces into "GiftPanel/text:",
        // "You", "Earned", "N", so index 3 is the amount.
        int amount = int.Parse(screen.Split('\n').Single(l => l.Contains("GiftPanel/text: You Earned ")).Split(' ')[3]);
        Assert.InRange(amount, 100, 119);
        Assert.Equal(coins + amount, SaveData.Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("GiftsCollected", 0));
        screen = Fixture.Run("tap GiftPanel/resumeBtn", "wait 1");
        Assert.Contains("menu: EndMultiPlayerScreen", screen);
        // After resuming, the gift button's text reports the amount, and continue and video are
        // back in the button list.
        Assert.Contains("giftTxt: Earned " + amount, screen);
        Assert.Contains("continueBtn, videoBtn", screen);
        Fixture.NoExceptions();
    }

    [Fact]
    public void RewardVideoMutesWhileShownThenPays20()
    {
        Game();
        Fixture.EndScreen();
        int coins = SaveData.Coins;
        // There is no wait, so the checks below see the frame in which the video is showing: the
        // ad call is recorded, audio is paused and nothing is paid yet.
        Fixture.Run("tap EndMultiPlayerScreen/videoBtn");
        Assert.Contains("UnityAds.ShowVideo(rewardedVideoZone)", AVAndroidInterface.Calls);
        Assert.True(AudioListener.pause);
        Assert.Equal(coins, SaveData.Coins);
        // After the video, audio resumes, 20 coins are added and the video button is hidden.
        var screen = Fixture.Run("wait 1");
        Assert.False(AudioListener.pause);
        Assert.Equal(coins + 20, SaveData.Coins);
        Assert.Contains("videoText: Earned 20", screen);
        Assert.False(Shown("EndMultiPlayerScreen/videoBtn"));
        Fixture.NoExceptions();
    }

    [Fact]
    public void HiddenCarUnlocksOnEnteringALobbyOnceItsRequirementsAreMet()
    {
        Game(("CompletedTutorial", 1), ("SetUserName", 1));
        // These prefs are written after the scene has started. They meet the first hidden-car
        // entry's requirements: each required car is unlocked, there are enough total wins, and
        // enough wins with the required vehicle. The check runs on entering the lobby.
        var entry = MenuManager.Instance.hiddenCars.hiddenCars[0];
        foreach (var car in entry.requiredCars) PlayerPrefs.SetInt("Unlocked" + car.purchaseReferenceName, 1);
        PlayerPrefs.SetInt("Wins", entry.requiredWins);
        PlayerPrefs.SetInt("WinsWith" + entry.requiredVehicleWin.prefabName, entry.requiredVehicleWinCount);
        var screen = Fixture.Run("tap StartScreen/lobbyBtn", "wait 1");
        Assert.Contains("menu: PreGameLobby", screen);
        Assert.Contains("HiddenCarUnlockPanel/carNameTxt: " + entry.prefab.characterName, screen);
        Assert.True(SaveData.CharacterUnlocked(entry.prefab.purchaseReferenceName));
        Fixture.Run("tap HiddenCarUnlockPanel/okBtn", "wait 1");
        Assert.False(Shown("HiddenCarUnlockPanel"));
        // Closing the panel leaves the unlocked hidden car as the current car.
        Assert.Equal(entry.prefab.prefabName, SaveData.CurrentCar);
        Fixture.NoExceptions();
    }

    [Fact]
    public void SettingsToggleNameAndRestoreSurviveARestart()
    {
        Game();
        // Each toggle is tapped once from the defaults. That turns music and notifications off and
        // leaves HighQuality on, with hard shadows and a 60 fps target.
        Fixture.Run("tap StartScreen/optionsBtn", "wait 1", "tap settingsBtn", "wait 1", "tap musicBtn", "tap notifBtn", "tap batteryBtn");
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(SaveData.Music);
        Assert.False(SaveData.Notifications);
        Assert.True(SaveData.HighQuality);
        Assert.Equal(LightShadows.Hard, ((SettingsScreen)MenuManager.Instance.settingsScreen).gameLight.shadows);
        Assert.Equal(60, Application.targetFrameRate);

        Fixture.Run("tap SettingsScreen/nameBtn", "wait 1", "tap ButtonText", "wait 1");
        // Eighteen capital letters are typed, but the saved name keeps only the first 15 and in
        // lower case: "abcdefghijklmno".
        foreach (var c in "ABCDEFGHIJKLMNOPQR") Fixture.Run("key " + c);
        var screen = Fixture.Run("key Return", "wait 1", "tap ButtonOk", "wait 1");
        Assert.Equal("abcdefghijklmno", SaveData.UserName);
        Assert.Contains("SettingsScreen/userName: abcdefghijklmno", screen);

        // Paid is never set in this test, so restoring records the call but unlocks no car whose
        // purchase reference lacks "default".
        Fixture.Run("tap restoreBtn", "wait 1");
        Assert.Contains("Billing.RestorePurchases()", AVAndroidInterface.Calls);
        Assert.DoesNotContain(Cars, c => !c.purchaseReferenceName.Contains("default") && SaveData.CharacterUnlocked(c.purchaseReferenceName));

        // After the restart, each setting is read back from what was saved: volume, toggle states,
        // shadows, frame rate and name.
        Fixture.Restart();
        Fixture.Run("tap StartScreen/optionsBtn", "wait 1", "tap settingsBtn", "wait 1");
        var settings = (SettingsScreen)MenuManager.Instance.settingsScreen;
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(settings.musicBtn.isSelected);
        Assert.False(settings.notifBtn.isSelected);
        Assert.False(settings.batteryBtn.isSelected);
        Assert.Equal(LightShadows.Hard, settings.gameLight.shadows);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal("abcdefghijklmno", SaveData.UserName);
        Fixture.NoExceptions();
    }

    // Branches.

    [Fact]
    public void NotEnoughCoinsCountsWhatIsLeftAndTheHatchSaysHowManyMore()
    {
        // The round's earnings bring the 40 coins to 55, as checked below, so the end screen shows
        // 100 - 55 = 45 to go and hides the character button.
        Game(("Coins", 40));
        var screen = Fixture.EndScreen();
        Assert.Contains("moneyToPrizeTxt: 45 To go", screen);
        Assert.False(Shown("EndMultiPlayerScreen/characterBtn"));
        screen = Fixture.Run("tap EndMultiPlayerScreen/carSelectBtn", "wait 1", "tap containerBtn", "wait 1", "tap HatchCharacterPanel/hatchBtn", "wait 1");
        // Hatching with too few coins only opens a message box; the 55 coins stay untouched.
        Assert.Contains("box AVMsgBox: Not enough coins | need 45 more coins", screen);
        Assert.Equal(55, SaveData.Coins);
        Fixture.Run("tap AVMsgBox/okButton", "tap HatchCharacterPanel/backBtn", "wait 1");
        Assert.Contains("menu: EndMultiPlayerScreen", Fixture.Run("tap CharacterSelectScreen/backBtn", "wait 1"));
        Fixture.NoExceptions();
    }

    [Fact]
    public void HatchingAnOwnedCarSaysTryAgainAndStillTakesTheCoins()
    {
        Game(("Coins", 100));
        // With every hatchable car already owned, any hatch result is a car the player has.
        foreach (var car in Cars.Where(c => c.hatchable)) PlayerPrefs.SetInt("Unlocked" + car.purchaseReferenceName, 1);
        int unlocked = SaveData.CharactersUnlocked;
        Fixture.EndScreen();
        var screen = Fixture.Run("tap EndMultiPlayerScreen/characterBtn", "wait 1", "tap HatchCharacterPanel/hatchBtn", "wait 1");
        Assert.Contains("HatchCharacterPanel/tryAgainTxt: Try again", screen);
        // 100 coins plus the round's 15 make 115; the hatch still takes 100, leaving 15.
        Assert.Equal(15, SaveData.Coins);
        Assert.Equal(unlocked, SaveData.CharactersUnlocked);
        Fixture.NoExceptions();
    }

    [Fact]
    public void GiftCooldownShowsOnTheEndScreenInsteadOfTheButton()
    {
        // A gift was just collected, so the end screen shows the remaining time in the gift text
        // and hides the gift button.
        Game(("GiftsCollected", 2), ("RecievedFirstGift", 1), ("LastGiftTime", RetentionSaveData.GetTime().ToString()));
        var screen = Fixture.EndScreen();
        Assert.Contains("giftTxt: Free Gift: 3M", screen);
        Assert.False(Shown("EndMultiPlayerScreen/giftBtn"));
        Fixture.NoExceptions();
    }

    [Fact]
    public void OfflineNoVideoIsAvailableSoItSaysSoAndPaysNothing()
    {
        Game();
        Fixture.EndScreen();
        int coins = SaveData.Coins;
        // The variable is cleared in finally, so it stays set only for this tap even if Run
        // throws.
        System.Environment.SetEnvironmentVariable("OFFLINE", "1"); // the internet is lost on the end screen
        string screen;
        try { screen = Fixture.Run("tap EndMultiPlayerScreen/videoBtn", "wait 1"); }
        finally { System.Environment.SetEnvironmentVariable("OFFLINE", null); }
        Assert.Contains("box AVMsgBox: No Video | No Video Available", screen);
        Assert.DoesNotContain(AVAndroidInterface.Calls, c => c.StartsWith("UnityAds.ShowVideo"));
        Assert.Equal(coins, SaveData.Coins);
        Fixture.NoExceptions();
    }
}
