// Stand-in for AVAndroidInterface, the bridge to the phone's native plug-ins: it records every request, and answers the way the plug-ins do, by a message to the manager object on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AVAndroidInterface
{
    // Every request made, as "Class.Method(args)" (queries such as IsSignedIn and IsVideoAvailable are not recorded).
    public static List<string> Calls = new List<string>();

    // Clears the record and every state kept below (tests call it with Engine.Reset).
    public static void Reset()
    {
        Calls.Clear();
        Billing.Paid = false;
        Billing.Owned.Clear();
        GameServices.SignedIn = false;
        Notification.Scheduled.Clear();
        AdMob.BannerShown = false;
        AdMob.BannerPosition = null;
        AdMob.InterstitialShown = false;
        FacebookAds.AdShown = false;
    }

    static void Record(string call, params object[] args)
    {
        string text = call + "(" + string.Join(", ", args) + ")";
        Calls.Add(text);
        Debug.Log("AVAndroidInterface: " + text);
    }

    // Sends method(arg) to the manager object named objectName, as the plug-ins do, when it exists then.
    static void Answer(string objectName, string method, string arg)
    {
        GameObject go = GameObject.Find(objectName);
        if (go != null)
            go.SendMessage(method, arg);
    }

    // An ad network has a video while the internet can be reached.
    static bool Online() { return Application.internetReachability != NetworkReachability.NotReachable; }

    // A video or interstitial: shown on the next frame, then over (complete if a video) and dismissed on the frame after.
    static void Play(string objectName, string zone, bool video, Action over)
    {
        Engine.Later(() =>
        {
            Answer(objectName, "VideoShown", zone);
            Engine.Later(() =>
            {
                over();
                if (video)
                    Answer(objectName, "VideoComplete", zone);
                Answer(objectName, "VideoDismissed", zone);
            });
        });
    }

    public static void RateGame(string a, string packageName) { Record("RateGame", a, packageName); }

    public static class AdColony
    {
        public static bool IsVideoAvailable(string zone) { return Online(); }
        public static void SetUp(string appId, string zones) { Record("AdColony.SetUp", appId, zones); }
        public static void ShowVideo(string zone) { Record("AdColony.ShowVideo", zone); Play("AVAdColonyManager", zone, true, () => { }); }
    }

    public static class AdMob
    {
        public static bool BannerShown;
        public static string BannerPosition;
        public static bool InterstitialShown;
        public static void SetUp(string bannerId) { Record("AdMob.SetUp", bannerId); }
        public static void CreateInterstitial(string interstitialId) { Record("AdMob.CreateInterstitial", interstitialId); }
        public static void ShowBanner(string position) { Record("AdMob.ShowBanner", position); BannerShown = true; BannerPosition = position; }
        public static void HideBanner() { Record("AdMob.HideBanner"); BannerShown = false; }
        public static void ShowInterstitial()
        {
            Record("AdMob.ShowInterstitial");
            InterstitialShown = true;
            Play("AVAdMobManager", string.Empty, false, () => InterstitialShown = false);
        }
    }

    // Answers unpaid: a purchase comes back failed (cancelled) and a restore brings nothing back.
    // Only tests set Paid; then a purchase succeeds, and a restore brings back the managed items bought.
    public static class Billing
    {
        public static bool Paid;
        public static List<string> Owned = new List<string>();
        public static void RequestPrices(string productIds) { Record("Billing.RequestPrices", productIds); }
        public static void Purchase(string productId, bool managed)
        {
            Record("Billing.Purchase", productId, managed);
            bool paid = Paid;
            if (paid && managed)
                Owned.Add(productId);
            Engine.Later(() => Answer("AVInAppUnity", paid ? "PurchaseSucceeded" : "PurchaseFailed", productId));
        }
        public static void RestorePurchases()
        {
            Record("Billing.RestorePurchases");
            foreach (string productId in Owned.ToArray())
                Engine.Later(() => Answer("AVInAppUnity", "PurchaseSucceeded", productId));
        }
    }

    public static class FacebookAds
    {
        public static bool AdShown;
        public static void SetUp(string placementId) { Record("FacebookAds.SetUp", placementId); }
        public static void ShowAd() { Record("FacebookAds.ShowAd"); AdShown = true; }
    }

    public static class FireBaseAnalytics
    {
        public static void DispatchTracker() { Record("FireBaseAnalytics.DispatchTracker"); }
        public static void SendCurrentScreenName(string page) { Record("FireBaseAnalytics.SendCurrentScreenName", page); }
        public static void SendEvent(string category, string value) { Record("FireBaseAnalytics.SendEvent", category, value); }
        public static void SetProperty(string key, string value) { Record("FireBaseAnalytics.SetProperty", key, value); }
    }

    public static class GoogleAnalytics
    {
        public static void SendEvent(string category, string action, string label, long value) { Record("GoogleAnalytics.SendEvent", category, action, label, value); }
        public static void SendPageView(string page) { Record("GoogleAnalytics.SendPageView", page); }
        public static void DispatchTracker() { Record("GoogleAnalytics.DispatchTracker"); }
    }

    // Sign-in state kept in memory: SignIn signs in on the next frame and answers SignInComplete.
    public static class GameServices
    {
        public static bool SignedIn;
        public static void IncrementAchievement(string id, int value) { Record("GameServices.IncrementAchievement", id, value); }
        public static bool IsSignedIn() { return SignedIn; }
        public static void ShowAchievements() { Record("GameServices.ShowAchievements"); }
        public static void ShowLeaderboard(string id) { Record("GameServices.ShowLeaderboard", id); }
        public static void ShowLeaderboards() { Record("GameServices.ShowLeaderboards"); }
        public static void SignIn()
        {
            Record("GameServices.SignIn");
            Engine.Later(() => { SignedIn = true; Answer("AVGameServices", "SignInComplete", "true"); });
        }
        public static void SignOut() { Record("GameServices.SignOut"); SignedIn = false; }
        public static void UnlockAchievement(string id) { Record("GameServices.UnlockAchievement", id); }
        public static void UpdateLeaderboard(string id, float score) { Record("GameServices.UpdateLeaderboard", id, score); }
    }

    public static class HeyZap
    {
        public static bool IsVideoAvailable() { return Online(); }
        public static void SetUp(string publisherId) { Record("HeyZap.SetUp", publisherId); }
        public static void ShowVideo() { Record("HeyZap.ShowVideo"); Play("AVHeyZapManager", string.Empty, true, () => { }); }
    }

    public static class HouseAds
    {
        public static void ShowAppLinkInMarketPlaceWithReferral(string urlLink, string appName, string fromSlotId) { Record("HouseAds.ShowAppLinkInMarketPlaceWithReferral", urlLink, appName, fromSlotId); }
        public static void ShowMoreGamesInMarketPlace() { Record("HouseAds.ShowMoreGamesInMarketPlace"); }
    }

    // Local notifications are kept in a list until cancelled; version, store links, e-mail and sharing are recorded.
    public static class Notification
    {
        public class Entry { public DateTime Time; public string Title; public string Contents; }
        public static List<Entry> Scheduled = new List<Entry>();
        public static void ScheduleNotification(DateTime time, string title, string contents)
        {
            Record("Notification.ScheduleNotification", time.ToString("s"), title, contents);
            Scheduled.Add(new Entry { Time = time, Title = title, Contents = contents });
        }
        public static void CancelNotifications() { Record("Notification.CancelNotifications"); Scheduled.Clear(); }
        public static string GetVersion() { Record("Notification.GetVersion"); return "1.0"; }
        public static void OpenEmail(string sendTo, string subject, string contents) { Record("Notification.OpenEmail", sendTo, subject, contents); }
        public static void OpenToOurGames() { Record("Notification.OpenToOurGames"); }
        public static void Share(string subject, string contents) { Record("Notification.Share", subject, contents); }
        public static void ShareImageFacebook(string subject, string file) { Record("Notification.ShareImageFacebook", subject, file); }
        public static void ShareImageTwitter(string subject, string file) { Record("Notification.ShareImageTwitter", subject, file); }
    }

    public static class UnityAds
    {
        public static bool IsVideoAvailable(string zone) { return Online(); }
        public static void SetUp(string gameId) { Record("UnityAds.SetUp", gameId); }
        public static void ShowVideo(string zone) { Record("UnityAds.ShowVideo", zone); Play("AVUnityAdsManager", zone, true, () => { }); }
    }
}
