// Stand-in for the Unity player loop and its services: Time, Input and KeyCode, Debug, PlayerPrefs
// (saved to the file that the PLAYERPREFS_FILE environment variable names) and SceneManager.
// EngineHost is the host's part, not Unity's API: register scenes, step frames, press a key.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> Live = new List<GameObject>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        static readonly List<(Object Obj, float When)> Doomed = new List<(Object, float)>();
        static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> Messages = new Dictionary<(Type, string), MethodInfo>();
        static int PendingScene = -1;
        static bool InFrame;
        internal static KeyCode Pressed, Down;
        internal static int Frame;

        /// <summary>Every exception that a script threw and the engine logged.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        public static void RegisterScene(int index, Action build) { Scenes[index] = build; }

        /// <summary>Takes an object and its children out of the scene, as a prefab asset: no Start, no Update.</summary>
        public static GameObject Prefab(GameObject obj)
        {
            Live.Remove(obj);
            foreach (Transform child in obj.transform)
                Prefab(child.gameObject);
            return obj;
        }

        /// <summary>The key counts as down in the next frame only.</summary>
        public static void PressKey(KeyCode key) { Pressed = key; }

        /// <summary>One frame: Start where due, Update, coroutines, tweens, then destroys and scene loads.</summary>
        public static void Step(float deltaTime)
        {
            InFrame = true;
            Frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Down = Pressed;
            Pressed = KeyCode.None;
            var behaviours = Live.Where(g => !g.destroyed).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            // Unlike Unity, this loop sends only Start and Update, so no script gets Awake,
            // OnEnable, LateUpdate or OnDestroy.
            foreach (MonoBehaviour b in behaviours)
                if (!b.started && b.born < Frame && Runs(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in behaviours)
                if (b.started && Runs(b))
                    Send(b, "Update");
            foreach (Coroutine c in Coroutines.ToList())
            {
                if (c.Owner == null)
                    Coroutines.Remove(c);
                else if (Frame >= c.ResumeFrame && Time.time >= c.ResumeTime)
                    Guard(() => { if (!c.MoveNext()) Coroutines.Remove(c); }, () => Coroutines.Remove(c));
            }
            DG.Tweening.DOTween.Update(deltaTime);
            Down = KeyCode.None;
            foreach (var d in Doomed.ToList())
                if (d.When <= Time.time)
                {
                    Doomed.Remove(d);
                    Kill(d.Obj);
                }
            InFrame = false;
            if (PendingScene >= 0)
                Load();
        }

        static bool Runs(MonoBehaviour b) => b.enabled && !b.Dead && b.gameObject.activeInHierarchy;

        static void Send(MonoBehaviour b, string message)
        {
            var key = (b.GetType(), message);
            if (!Messages.TryGetValue(key, out MethodInfo m))
                Messages[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null)
                Guard(() => m.Invoke(b, null), null);
        }

        /// <summary>Logs a script's exception and lets the frame go on, as Unity does.</summary>
        internal static void Guard(Action action, Action onError)
        {
            try { action(); }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException t ? t.InnerException : e;
                Exceptions.Add(inner);
                Debug.LogException(inner);
                onError?.Invoke();
            }
        }

        internal static void Destroy(Object obj, float t) { Doomed.Add((obj, Time.time + t)); }

        static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform)
                    Kill(child.gameObject);
                g.transform.parent?.children.Remove(g.transform);
                Live.Remove(g);
            }
        }

        internal static void LoadScene(int index)
        {
            PendingScene = index;
            // Outside a frame the scene is built at once, while Unity's LoadScene always completes
            // in the next frame.
            if (!InFrame)
                Load();
        }

        static void Load()
        {
            int index = PendingScene;
            PendingScene = -1;
            foreach (GameObject g in Live)
                g.destroyed = true;
            Live.Clear();
            Coroutines.Clear();
            Doomed.Clear();
            DG.Tweening.DOTween.Clear();
            Scenes[index]();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    /// <summary>
    /// Only None and Space exist here, while Unity's KeyCode has a value for every key.
    /// </summary>
    public enum KeyCode { None, Space }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && EngineHost.Down == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
    }

    /// <summary>Saved at every change to the file that PLAYERPREFS_FILE names (playerprefs.json when unset).</summary>
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static string LoadedPath;
        static Store Data;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") is string p && p != "" ? p : "playerprefs.json";

        static Store Current()
        {
            if (FilePath != LoadedPath)
            {
                LoadedPath = FilePath;
                Data = File.Exists(LoadedPath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(LoadedPath)) : new Store();
            }
            return Data;
        }

        static void Save() => File.WriteAllText(LoadedPath, JsonSerializer.Serialize(Data));

        public static int GetInt(string key, int defaultValue = 0) => Current().Ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Current().Strings.TryGetValue(key, out string v) ? v : defaultValue;
        /// <summary>
        /// Each set writes the whole store to the file at once, while Unity keeps changes in memory
        /// until PlayerPrefs.Save or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Current().Ints[key] = value; Save(); }
        public static void SetString(string key, string value) { Current().Strings[key] = value; Save(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Ends the current scene's objects and builds the scene the host registered under index;
        /// called during a frame, it happens at that frame's end.</summary>
        public static void LoadScene(int sceneBuildIndex) => EngineHost.LoadScene(sceneBuildIndex);
    }
}
