// Stand-in for UnityEngine: Resources (assets the host registers by path; text assets read from <app>/Resources/<path>.json|.txt).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject g && !g.asset) Engine.MakePrefab(g);
            assets[path] = asset;
        }
        internal static void Clear() => assets.Clear();

        public static T Load<T>(string path) where T : Object => Load(path) as T;
        public static Object Load(string path)
        {
            if (assets.TryGetValue(path, out var a)) return a;
            foreach (var ext in new[] { ".json", ".txt" })
            {
                var f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                // Each call rereads the file into a new TextAsset, whereas Unity returns the same
                // loaded asset.
                if (File.Exists(f)) return new TextAsset(File.ReadAllText(f)) { name = Path.GetFileName(path) };
            }
            return null;
        }
    }
}
