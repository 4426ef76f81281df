// Stand-in for UnityEngine.PlayerPrefs: int/float/string values kept in
// <Application.persistentDataPath>/playerprefs.json, written through on every change and read again
// whenever that folder has changed since the last read.
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static readonly object s_lock = new object();
        static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();
        static string s_loadedDir;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

        static void Load()
        {
            string dir = Application.persistentDataPath;
            if (dir == s_loadedDir) return;
            s_loadedDir = dir;
            s_values.Clear();
            if (!File.Exists(FilePath)) return;
            Store st;
            try { st = JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) ?? new Store(); }
            catch (JsonException) { st = new Store(); }
            if (st.ints != null) foreach (var kv in st.ints) s_values[kv.Key] = kv.Value;
            if (st.floats != null) foreach (var kv in st.floats) s_values[kv.Key] = kv.Value;
            if (st.strings != null) foreach (var kv in st.strings) s_values[kv.Key] = kv.Value;
        }

        static void Write()
        {
            var st = new Store();
            foreach (var kv in s_values)
            {
                if (kv.Value is int i) st.ints[kv.Key] = i;
                else if (kv.Value is float f) st.floats[kv.Key] = f;
                else st.strings[kv.Key] = (string)kv.Value;
            }
            Directory.CreateDirectory(s_loadedDir);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(st, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }

        static T Get<T>(string key, T defaultValue)
        {
            lock (s_lock) { Load(); return s_values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
        }

        static void Set(string key, object value)
        {
            lock (s_lock) { Load(); s_values[key] = value; Write(); }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        /// <summary>
        /// Does nothing in this stub because Set already writes the file on every change. Unity
        /// keeps changes in memory until Save is called or the application quits.
        /// </summary>
        public static void Save() { }
    }
}
