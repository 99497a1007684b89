/*
 * Tests for the game's platform services: rating prompts and interstitials, the gift notification,
 * achievements and leaderboards, analytics, and house ads. Each test builds a game through Fixture
 * and drives it with scripted taps and waits. It then checks the platform calls recorded as
 * strings in AVAndroidInterface.Calls, together with the SaveData values they leave behind. The
 * house-ad tests point WWW at a local Server and count finished fetches in the shared fetched
 * counter, which Game resets.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 13 to 17: interstitials and rating, the gift notification, achievements and leaderboards, analytics, house ads.
public class ServicesTests
{
    /// <summary>
    /// The scheduled gift notification's contents must be one of these texts.
    /// </summary>
    static readonly string[] giftMessages = { "Your Free Gift is ready!", "Come get your Free Gift!", "Open your Free Gift!" };

    /// <summary>
    /// Shared by all tests and reset by Game, so it counts only fetches made after the latest scene
    /// build.
    /// </summary>
    static int fetched;

    // The game scene with WWW sent to redirect, counting the house-ad lists fetched from MenuManager.Start's request.
    static void Game(string redirect)
    {
        Fixture.Fresh();
        // This is set before BuildGame so the request made in the scene's Start already goes to
        // the redirect.
        Environment.SetEnvironmentVariable("WWW_REDIRECT", redirect);
        SceneBuilder.BuildGame();
        fetched = 0;
        // The handler is attached before the first Engine.Frame so the fetch begun in Start is
        // counted. Each Game call attaches another handler to the same Instance.
        AVHouseAdManager.Instance.OnAdsFetched += () => fetched++;
        Engine.Frame();
        Fixture.Run("wait 2");
    }

    /// <summary>
    /// Matching by prefix counts every call of a method whatever its arguments; for example,
    /// "HouseAds." counts any house-ad call.
    /// </summary>
    static int Count(string call) => AVAndroidInterface.Calls.Count(c => c.StartsWith(call));

    [Fact]
    public void SecondRoundAsksToRateAndYesOpensTheStore()
    {
        Fixture.Game();
        // Starting from 1, the end screen raises it to 2, the play on which the rating question
        // appears.
        SaveData.TotalPlays = 1;
        Fixture.EndScreen();
        Assert.Equal(2, SaveData.TotalPlays);
        Assert.Contains("box AVMsgBox: Are you enjoying this game?", Fixture.Run("tap EndMultiPlayerScreen/continueBtn", "wait 0.5"));
        Assert.Contains("box AVMsgBox: would you like to rate the game?", Fixture.Run("tap AVMsgBox/yesButton", "wait 0.5"));
        // The second yes closes the box and opens the store exactly once.
        Assert.DoesNotContain("box AVMsgBox", Fixture.Run("tap AVMsgBox/yesButton", "wait 0.5"));
        Assert.Equal(1, Count("RateGame("));
        Assert.True(SaveData.Rated);
        Fixture.NoExceptions();
    }

    // Declined at either box: no store; from the third play every third continue shows the house ad, the rest AdMob.
    [Fact]
    public void RateDeclinedAndLaterPlaysShowHouseAdOrInterstitial()
    {
        Fixture.Game();
        var menu = Program.Find("MenuManager").GetComponent<MenuManager>();
        SaveData.TotalPlays = 2;
        // The first decline is at the first box; the second, after a yes, is at the rating box.
        // Neither opens the store.
        menu.CheckForInterstitials();
        Assert.DoesNotContain("box AVMsgBox", Fixture.Run("wait 0.5", "tap AVMsgBox/noButton", "wait 0.5"));
        menu.CheckForInterstitials();
        Fixture.Run("wait 0.5", "tap AVMsgBox/yesButton", "wait 0.5", "tap AVMsgBox/noButton", "wait 0.5");
        Assert.Equal(0, Count("RateGame("));
        Assert.False(SaveData.Rated);
        // Plays 3, 4 and 5: only 3 % 3 == 0 shows the house ad, so 4 and 5 go to AdMob, which
        // gives the two interstitials counted below.
        for (int plays = 3; plays <= 5; plays++)
        {
            SaveData.TotalPlays = plays;
            // Hidden before each check so activeSelf reflects only this call of
            // CheckForInterstitials.
            menu.houseAd.SetActive(false);
            menu.CheckForInterstitials();
            Fixture.Run("wait 0.1");
            Assert.Equal(plays % 3 == 0, menu.houseAd.activeSelf);
        }
        Assert.Equal(2, Count("AdMob.ShowInterstitial("));
        Fixture.NoExceptions();
    }

    [Fact]
    public void PauseWithThreeGiftsSchedulesTheGiftNotification()
    {
        Fixture.Game();
        SaveData.GiftCount = 3;
        RetentionSaveData.ClaimGift();
        RetentionSaveData.ClaimGift();
        RetentionSaveData.ClaimGift();
        // This notification already exists before the pause, yet Single below finds only one, so
        // pausing replaces it.
        AVAndroidInterface.Notification.ScheduleNotification(DateTime.Now, "old", "old");
        Fixture.Run("pause", "resume");
        var scheduled = AVAndroidInterface.Notification.Scheduled.Single();
        Assert.Contains(scheduled.Contents, giftMessages);
        Assert.False(string.IsNullOrEmpty(scheduled.Title));
        Assert.Equal(RetentionSaveData.GetNextGiftTime(), scheduled.Time);
        // The next gift is about 300 seconds away; the lower bound leaves room for time spent in
        // the test.
        Assert.InRange((scheduled.Time - DateTime.Now).TotalSeconds, 290, 300);
        Assert.Equal(1, Count("Notification.CancelNotifications"));
        // With notifications off, a second pause adds no cancel call, so the count stays at 1.
        SaveData.Notifications = false;
        Fixture.Run("pause", "resume");
        Assert.Equal(1, Count("Notification.CancelNotifications"));
        Fixture.NoExceptions();
    }

    [Fact]
    public void RoundUnlocksAndUpdatesLeaderboardsAndStartScreenShowsThemWhenSignedIn()
    {
        Fixture.Game();
        // Clears every achievement's Submitted flag so this round's unlocks are sent again.
        foreach (var a in AVAppConstants.AchievementsArray) a.Submitted = false;
        Fixture.Run("tap optionsPanel/achBtn", "tap optionsPanel/lbBtn");
        // While signed out, neither button calls GameServices.
        Assert.Equal(0, Count("GameServices.Show"));
        AVAndroidInterface.GameServices.SignedIn = true;
        Fixture.Run("tap optionsPanel/achBtn", "tap optionsPanel/lbBtn");
        Assert.Equal(new[] { "GameServices.ShowAchievements()", "GameServices.ShowLeaderboards()" },
            AVAndroidInterface.Calls.Where(c => c.StartsWith("GameServices.Show")));
        Fixture.EndScreen();
        // The games-played achievement with goal 1 is the one a single finished round completes.
        var played = AVAppConstants.AchievementsArray.First(a => a.Type == AVAchievementID.AchievementType.PlayGames && a.Goal == 1);
        Assert.Contains("GameServices.UnlockAchievement(" + played.AndroidID + ")", AVAndroidInterface.Calls);
        // After one round, leaderboard 1 receives 1 and leaderboard 2 receives the total points.
        Assert.Contains("GameServices.UpdateLeaderboard(" + AVAppConstants.LeaderboardArray[1].AndroidID + ", 1)", AVAndroidInterface.Calls);
        Assert.Contains("GameServices.UpdateLeaderboard(" + AVAppConstants.LeaderboardArray[2].AndroidID + ", " + SaveData.TotalPoints + ")", AVAndroidInterface.Calls);
        Fixture.NoExceptions();
    }

    // Progress clamps at the goal; an unlock asked while signed out is asked again on later progress; a restart keeps progress.
    [Fact]
    public void ProgressClampsSurvivesRestartAndSignedOutUnlockIsRetried()
    {
        Fixture.Game();
        foreach (var a in AVAppConstants.AchievementsArray) a.Submitted = false;
        // Sorted by Goal, so flags[0] is the one with the lowest goal.
        var flags = AVAppConstants.AchievementsArray.Where(a => a.Type == AVAchievementID.AchievementType.CaptureFlag).OrderBy(a => a.Goal).ToArray();
        AVAchievementManager.Instance.AddProgressToAchievements(AVAchievementID.AchievementType.CaptureFlag, 12);
        // Adding 12 clamps the first at its goal of 10 and leaves 12 on the second, whose goal
        // must be above 12.
        Assert.Equal(new[] { 10f, 12f }, flags.Take(2).Select(a => a.Progress));
        Assert.Equal(0, Count("GameServices.UnlockAchievement"));
        AVAndroidInterface.GameServices.SignedIn = true;
        // The first achievement is already at its goal, so the next progress while signed in asks
        // for its unlock again. The following +1 does not repeat the call, and the second
        // achievement goes from 12 to 14.
        AVAchievementManager.Instance.AddProgressToAchievements(AVAchievementID.AchievementType.CaptureFlag, 1);
        AVAchievementManager.Instance.AddProgressToAchievements(AVAchievementID.AchievementType.CaptureFlag, 1);
        Assert.Equal(new[] { "GameServices.UnlockAchievement(" + flags[0].AndroidID + ")" },
            AVAndroidInterface.Calls.Where(c => c.StartsWith("GameServices.UnlockAchievement")));
        Fixture.Restart();
        // The values after the restart show that progress was saved: 10 and 14.
        Assert.Equal(new[] { 10f, 14f }, AVAchievementManager.Instance.AchievementList.Where(a => flags.Take(2).Contains(a)).Select(a => a.Progress));
        Assert.True(flags[0].IsComplete);
        Fixture.NoExceptions();
    }

    [Fact]
    public void PageViewsEventsAndCurrentCarReachAnalytics()
    {
        Fixture.Game();
        // Passes through the start screen, car select and the name box into the tutorial lobby,
        // which starts the tutorial.
        Fixture.Run("tap StartScreen/carBtn", "wait 1", "tap CharacterSelectScreen/playBtn", "wait 1", "tap StartScreen/lobbyBtn", "wait 1", "tap AVTextInputBox/ButtonOk", "wait 1");
        foreach (var call in new[] {
            "GoogleAnalytics.SendPageView(Start Screen)", "FireBaseAnalytics.SendCurrentScreenName(Start Screen)",
            "GoogleAnalytics.SendPageView(Car Select)", "FireBaseAnalytics.SetProperty(CurrentCar, " + SaveData.CurrentCar + ")",
            "GoogleAnalytics.SendEvent(Tutorial, Started, Started, 0)", "FireBaseAnalytics.SendEvent(Tutorial, Action#Started)" })
            Assert.Contains(call, AVAndroidInterface.Calls);
        SaveData.UnlockCar("test,c#ar"); // the key's separators are stripped from the value
        Assert.Contains("FireBaseAnalytics.SendEvent(Car_Unlocked, Car#testcar,Total#1)", AVAndroidInterface.Calls);
        Fixture.NoExceptions();
    }

    [Fact]
    public void HouseAdsAreFetchedShownAndOpenTheirLink()
    {
        // Disposed at the end of the test; "full" serves a list with two slots.
        using var server = new Server("full");
        Game(server.Url);
        Fixture.Until(() => fetched == 1);
        var ads = AVHouseAdManager.Instance.ads;
        Assert.Equal(new[] { "Interstitial", "Banner" }, ads.Select(a => a.slotId));
        // The loaded image is named after its URL.
        Assert.Equal("http://127.0.0.1/img/ad.png", ads[0].image.name);
        Assert.Null(AVHouseAdManager.Instance.GetAd("Banner"));
        // 3 % 3 == 0 selects the house ad rather than AdMob.
        SaveData.TotalPlays = 3;
        Program.Find("MenuManager").GetComponent<MenuManager>().CheckForInterstitials();
        Assert.Contains("house ad HouseAd: http://127.0.0.1/img/ad.png", Fixture.Run("wait 0.1"));
        Fixture.Run("tap HouseAd");
        var opened = AVAndroidInterface.Calls.Single(c => c.StartsWith("HouseAds.ShowAppLinkInMarketPlaceWithReferral"));
        // The link carries the market URL first and the slot id last, with a referral between
        // them.
        Assert.StartsWith("HouseAds.ShowAppLinkInMarketPlaceWithReferral(market://details?id=test.ad, ", opened);
        Assert.EndsWith(", Interstitial)", opened);
        Fixture.NoExceptions();
    }

    // An empty list is fetched with no ad, an unreachable one is not fetched; either way the house ad shows nothing.
    [Fact]
    public void EmptyOrUnreachableAdListShowsNoAd()
    {
        using var server = new Server("empty");
        // Port 9 on the local host refuses connections, so this list is unreachable.
        foreach (var url in new[] { server.Url, "http://127.0.0.1:9" })
        {
            Game(url);
            // The unreachable case never raises the event, so it gets a shorter limit to wait
            // through.
            Fixture.Until(() => fetched == 1, url == server.Url ? 100 : 10);
            // An empty list still counts as one fetch; a failed request counts none.
            Assert.Equal(url == server.Url ? 1 : 0, fetched);
            Assert.Empty(AVHouseAdManager.Instance.ads);
            SaveData.TotalPlays = 3;
            Program.Find("MenuManager").GetComponent<MenuManager>().CheckForInterstitials();
            Assert.Contains("house ad HouseAd: none", Fixture.Run("wait 0.1", "tap HouseAd"));
            // Tapping an empty house ad opens no link.
            Assert.Equal(0, Count("HouseAds."));
            Fixture.NoExceptions();
        }
    }
}
