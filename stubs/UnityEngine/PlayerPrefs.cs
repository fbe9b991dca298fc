// Stand-in for the Unity engine's PlayerPrefs: kept in memory for the life of the process, no
// file. DeleteAll is for the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) =>
            values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;

        public static string GetString(string key, string defaultValue = "") =>
            values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetString(string key, string value) => values[key] = value;

        public static bool HasKey(string key) => values.ContainsKey(key);

        /// <summary>Nothing to write: the values live in memory.</summary>
        public static void Save()
        {
        }

        public static void DeleteAll() => values.Clear();
    }
}
