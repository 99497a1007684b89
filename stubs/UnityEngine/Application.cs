// Stand-in for UnityEngine: Application (reachable unless OFFLINE=1; opened URLs are recorded and logged).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static readonly List<string> OpenedURLs = new List<string>();
        public static NetworkReachability internetReachability =>
            Environment.GetEnvironmentVariable("OFFLINE") == "1" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; }
        public static void OpenURL(string url)
        {
            OpenedURLs.Add(url);
            Debug.Log("OpenURL: " + url);
        }
    }
}
