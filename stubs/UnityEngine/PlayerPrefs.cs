// Stand-in for UnityEngine: PlayerPrefs (a JSON file at $PREFS_FILE, default in the temp folder; read on first use, an empty file holding none yet; written by Save).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Each value type has its own dictionary, so one key can hold an int, a float and a string
        /// at once, whereas Unity keeps a single value per key.
        /// </summary>
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }
        static Store store;
        static string FilePath
        {
            get
            {
                var p = Environment.GetEnvironmentVariable("PREFS_FILE");
                return string.IsNullOrEmpty(p) ? Path.Combine(Path.GetTempPath(), "playerprefs.json") : p;
            }
        }
        static Store S => store ??= File.Exists(FilePath) && new FileInfo(FilePath).Length > 0 ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
        internal static void Unload() => store = null;

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => S.Ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue) => S.Floats.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue) => S.Strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => S.Ints[key] = value;
        public static void SetFloat(string key, float value) => S.Floats[key] = value;
        public static void SetString(string key, string value) => S.Strings[key] = value;
        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(S, new JsonSerializerOptions { WriteIndented = true }));
    }
}
