// Stand-in for Unity's player loop and the static services that the game's scripts call: scenes,
// frames, Time, Application, Screen, PlayerPrefs (in memory), Random and Debug. Engine is the host's
// side: it registers the scenes and runs the frames that Unity would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static string[] scenes = new string[0];
        public static Action<string> build;
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(double due, Action action)> scheduled = new List<(double, Action)>();

        internal static void Schedule(float seconds, Action action)
        {
            scheduled.Add((Time.scaled + seconds, action));
        }

        // Removes the old scene's objects, builds the new one, then runs Awake, OnEnable and Start.
        public static void Load(string scene)
        {
            objects.Clear();
            scheduled.Clear();
            Application.loadedLevel = Array.IndexOf(scenes, scene);
            build(scene);
            var built = objects.ToList();
            built.ForEach(o => o.Call("Awake"));
            built.Where(o => o.activeSelf).ToList().ForEach(o => o.Call("OnEnable"));
            built.ForEach(o => o.Call("Start"));
        }

        // One frame of the given length: Update, then the Invokes and coroutines that are due, then a
        // requested scene load.
        public static void Frame(float seconds)
        {
            Time.real += seconds;
            Time.scaled += seconds * Time.timeScale;
            objects.Where(o => o.activeSelf).ToList().ForEach(o => o.Call("Update"));
            var due = scheduled.Where(s => s.due <= Time.scaled + 1e-6).OrderBy(s => s.due).ToList();
            scheduled.RemoveAll(due.Contains);
            due.ForEach(s => s.action());
            if (Application.pending != null)
            {
                string scene = Application.pending;
                Application.pending = null;
                Load(scene);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static double scaled, real;
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int loadedLevel { get; internal set; }
        internal static string pending;

        public static void LoadLevel(string name) { pending = name; }
        public static void LoadLevel(int index) { pending = Engine.scenes[index]; }

        // No browser here: the address is printed.
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public enum ScreenOrientation { LandscapeLeft }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
        public static ScreenOrientation orientation;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The upper bound is excluded.
        public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }
}
