// Stand-in for the Unity engine: Application, PlayerPrefs, JsonUtility, Resources, Debug, Social and WWW.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { Android = 11, LinuxPlayer = 13 }

    public enum SystemLanguage
    {
        Chinese, English, French, German, Hebrew, Icelandic, Italian, Japanese, Korean, Russian, Spanish,
        Thai, Turkish, Ukrainian, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        /// <summary>The Assets folder beside the running program.</summary>
        public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Assets"); } }

        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

        /// <summary>A writable folder; the environment variable PERSISTENT_DATA_PATH points it elsewhere.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game-data");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>The device language, from LANG (zh_CN is ChineseSimplified, zh_TW ChineseTraditional).</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = (Environment.GetEnvironmentVariable("LANG") ?? "").Split('.')[0];
                if (lang == "zh_TW" || lang == "zh_HK") return SystemLanguage.ChineseTraditional;
                if (lang.StartsWith("zh_")) return SystemLanguage.ChineseSimplified;
                string[] codes = { "zh", "en", "fr", "de", "he", "is", "it", "ja", "ko", "ru", "es", "th", "tr", "uk" };
                int i = Array.IndexOf(codes, lang.Split('_')[0]);
                return i < 0 ? SystemLanguage.Unknown : (SystemLanguage)i;
            }
        }

        public static void OpenURL(string url) { Console.WriteLine("[open url] " + url); }
    }

    /// <summary>Kept in PlayerPrefs.json under persistentDataPath, written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                string file = File;
                if (file != loadedFrom)
                {
                    values = System.IO.File.Exists(file)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(file))
                        : new Dictionary<string, string>();
                    loadedFrom = file;
                }
                return values;
            }
        }

        static string Get(string key, string kind)
        {
            string v;
            return Values.TryGetValue(key, out v) && v.StartsWith(kind) ? v.Substring(kind.Length) : null;
        }

        static void Set(string key, string kind, string value)
        {
            Values[key] = kind + value;
            System.IO.File.WriteAllText(File, JsonSerializer.Serialize(values));
        }

        public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, "i:"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static void SetInt(string key, int value) { Set(key, "i:", value.ToString(CultureInfo.InvariantCulture)); }
        public static float GetFloat(string key, float defaultValue = 0f) { string v = Get(key, "f:"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Set(key, "f:", value.ToString("R", CultureInfo.InvariantCulture)); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, "s:") ?? defaultValue; }
        public static void SetString(string key, string value) { Set(key, "s:", value); }
    }

    /// <summary>Public fields to and from JSON, through System.Text.Json.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) { return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }

    /// <summary>Prefabs the host registered by path, and blank assets named after the files under Assets/Resources.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        static string Folder { get { return Path.Combine(Application.dataPath, "Resources"); } }

        public static Object Load(string path) { return Load<Object>(path); }

        public static T Load<T>(string path) where T : Object
        {
            GameObject prefab;
            if (prefabs.TryGetValue(path, out prefab)) return prefab as T;
            string dir = Path.GetDirectoryName(Path.Combine(Folder, path));
            if (typeof(T).IsAbstract || typeof(T) == typeof(Object) || typeof(T) == typeof(GameObject) || !Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir))
                if (Path.GetFileNameWithoutExtension(file) == Path.GetFileName(path)) return Asset<T>(file);
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Folder, path);
            if (!Directory.Exists(dir)) return new T[0];
            string[] files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            return Array.ConvertAll(files, Asset<T>);
        }

        static T Asset<T>(string file) where T : Object
        {
            string key = typeof(T).Name + ":" + file;
            Object asset;
            if (!loaded.TryGetValue(key, out asset))
            {
                asset = (Object)Activator.CreateInstance(typeof(T), true);
                asset.name = Path.GetFileNameWithoutExtension(file);
                loaded[key] = asset;
            }
            return (T)asset;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR " + message); }
    }

    /// <summary>The leaderboard service: keeps the best score each board was given.</summary>
    public static class Social
    {
        internal static readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (!scores.TryGetValue(board, out best) || score > best) scores[board] = score;
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("[leaderboard]" + (scores.Count == 0 ? " no scores yet" : ""));
            foreach (KeyValuePair<string, long> s in scores) Console.WriteLine("[leaderboard] " + s.Key + ": " + s.Value);
        }
    }

    /// <summary>Reads file:// URLs at once.</summary>
    public class WWW
    {
        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            if (System.IO.File.Exists(path)) text = System.IO.File.ReadAllText(path);
            else error = "Couldn't open file " + path;
        }

        public string text { get; private set; }
        public string error { get; private set; }
    }
}
