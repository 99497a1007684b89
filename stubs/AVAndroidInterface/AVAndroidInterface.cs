// Stand-in for AVAndroidInterface: AVAndroidInterface (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class AVAndroidInterface
{
    public static void RateGame(string a, string packageName) { throw new System.NotImplementedException(); }
    public static class AdColony
    {
        public static bool IsVideoAvailable(string zone) { throw new System.NotImplementedException(); }
        public static void SetUp(string appId, string zones) { throw new System.NotImplementedException(); }
        public static void ShowVideo(string zone) { throw new System.NotImplementedException(); }
    }
    public static class FacebookAds
    {
        public static void SetUp(string placementId) { throw new System.NotImplementedException(); }
        public static void ShowAd() { throw new System.NotImplementedException(); }
    }
    public static class FireBaseAnalytics
    {
        public static void DispatchTracker() { throw new System.NotImplementedException(); }
        public static void SendCurrentScreenName(string page) { throw new System.NotImplementedException(); }
        public static void SendEvent(string category, string value) { throw new System.NotImplementedException(); }
        public static void SetProperty(string key, string value) { throw new System.NotImplementedException(); }
    }
    public static class GoogleAnalytics
    {
        public static void SendEvent(string category, string action, string label, long value) { throw new System.NotImplementedException(); }
        public static void SendPageView(string page) { throw new System.NotImplementedException(); }
        public static void DispatchTracker() { throw new System.NotImplementedException(); }
    }
    public static class GameServices
    {
        public static void IncrementAchievement(string id, int value) { throw new System.NotImplementedException(); }
        public static bool IsSignedIn() { throw new System.NotImplementedException(); }
        public static void ShowAchievements() { throw new System.NotImplementedException(); }
        public static void ShowLeaderboard(string id) { throw new System.NotImplementedException(); }
        public static void ShowLeaderboards() { throw new System.NotImplementedException(); }
        public static void SignIn() { throw new System.NotImplementedException(); }
        public static void SignOut() { throw new System.NotImplementedException(); }
        public static void UnlockAchievement(string id) { throw new System.NotImplementedException(); }
        public static void UpdateLeaderboard(string id, float score) { throw new System.NotImplementedException(); }
    }
    public static class HeyZap
    {
        public static bool IsVideoAvailable() { throw new System.NotImplementedException(); }
        public static void SetUp(string publisherId) { throw new System.NotImplementedException(); }
        public static void ShowVideo() { throw new System.NotImplementedException(); }
    }
    public static class HouseAds
    {
        public static void ShowAppLinkInMarketPlaceWithReferral(string urlLink, string appName, string fromSlotId) { throw new System.NotImplementedException(); }
        public static void ShowMoreGamesInMarketPlace() { throw new System.NotImplementedException(); }
    }
    public static class Notification
    {
        public static string GetVersion() { throw new System.NotImplementedException(); }
        public static void OpenEmail(string sendTo, string subject, string contents) { throw new System.NotImplementedException(); }
        public static void OpenToOurGames() { throw new System.NotImplementedException(); }
        public static void Share(string subject, string contents) { throw new System.NotImplementedException(); }
        public static void ShareImageFacebook(string subject, string file) { throw new System.NotImplementedException(); }
        public static void ShareImageTwitter(string subject, string file) { throw new System.NotImplementedException(); }
    }
    public static class UnityAds
    {
        public static bool IsVideoAvailable(string zone) { throw new System.NotImplementedException(); }
        public static void SetUp(string gameId) { throw new System.NotImplementedException(); }
        public static void ShowVideo(string zone) { throw new System.NotImplementedException(); }
    }
}
