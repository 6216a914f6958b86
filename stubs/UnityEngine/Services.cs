// Stand-in for Unity's engine (UnityEngine): time, input, random numbers, the console, the application, saved
// preferences, the Resources folder and the scene manager. Members marked stand-in-only are how the host sets them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Engine.FrameTime; } }
        public static float fixedDeltaTime { get { return Engine.FrameTime; } }
    }

    public enum KeyCode { Escape, Space }

    public static class Input
    {
        static bool held, down;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        /// <summary>Stand-in-only: the pointer for the next frames; pressing counts as "down" for one frame.</summary>
        public static void SetMouse(bool pressed, Vector3 position)
        {
            down |= pressed && !held;
            held = pressed;
            mousePosition = position;
        }

        /// <summary>Stand-in-only: the key is down for the next frame.</summary>
        public static void PressKey(KeyCode key) { keys.Add(key); }

        internal static void EndFrame() { down = false; keys.Clear(); }
        internal static void Clear() { EndFrame(); held = false; mousePosition = Vector3.zero; }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) { rng = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }

        public static Vector3 onUnitSphere
        {
            get
            {
                Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                return v.magnitude < 1e-3f ? Vector3.up : v / v.magnitude;
            }
        }
    }

    public static class Debug
    {
        /// <summary>Stand-in-only: the console's entries, as the editor's console holds them.</summary>
        public static readonly List<string> entries = new List<string>();

        public static void Log(object message) { Print(Convert.ToString(message)); }
        public static void LogWarning(object message) { Print(Convert.ToString(message)); }
        public static void LogError(object message) { Print(Convert.ToString(message)); }
        public static void LogException(Exception e) { Print(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim()); }

        internal static void Print(string line)
        {
            entries.Add(line);
            Console.WriteLine(line);
        }
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        /// <summary>Stand-in-only: set by Quit; the host ends after the current command.</summary>
        public static bool quitRequested;
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static void Quit() { quitRequested = true; }
    }

    /// <summary>Kept in the plain text file named by PLAYERPREFS (default PlayerPrefs.txt), one "key=value" a line.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int eq = line.IndexOf('=');
                            if (eq > 0) prefs[line.Substring(0, eq)] = line.Substring(eq + 1);
                        }
                }
                return prefs;
            }
        }

        static void Save() { File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "=" + p.Value)); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Prefs.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Prefs.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        public static void SetString(string key, string value) { Prefs[key] = value; Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        /// <summary>Stand-in-only: puts an object in the Resources folder under a path.</summary>
        public static void Register(string path, Object asset) { prefabs[path] = asset; }

        public static T Load<T>(string path) where T : Object
        {
            return prefabs.TryGetValue(path, out Object o) ? o as T : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Stand-in-only: the builder that makes a scene's objects, in place of the scene file.</summary>
        public static void Register(string sceneName, Action build) { Engine.scenes[sceneName] = build; }

        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
    }
}
