// Stand-in for the Unity engine (not Unity itself): time, input, PlayerPrefs, Application, Debug,
// coroutine yields, WWW and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    /// <summary>time and deltaTime follow timeScale: 0 freezes them.</summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    /// <summary>
    /// Only these sixteen keys exist here, numbered from 0 in this order; Unity's KeyCode has many
    /// more members, with other values (A is 97 there).
    /// </summary>
    public enum KeyCode { A, B, C, H, N, P, R, T, V, X, Y, Z, UpArrow, DownArrow, RightArrow, LeftArrow }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>What the host hands in for the next frame: keys pressed or held, one touch.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
        static Touch[] current = new Touch[0];

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }

        public static int touchCount { get { return current.Length; } }

        public static Touch[] touches { get { return current; } }

        public static void Press(KeyCode key, bool firstFrame)
        {
            held.Add(key);
            if (firstFrame) down.Add(key);
        }

        public static void SetTouch(TouchPhase phase, float x, float y)
        {
            current = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
        }

        internal static void Clear()
        {
            down.Clear();
            held.Clear();
            current = new Touch[0];
        }
    }

    /// <summary>
    /// Kept in a plain text file, one "type key value" line each, written on every change. The file is
    /// PlayerPrefs.txt in the working folder unless the PLAYERPREFS_FILE environment variable names
    /// another.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

        static string Path
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; }
        }

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(Path)) return;
            foreach (string line in File.ReadAllLines(Path))
            {
                string[] part = line.Split('\t');
                if (part.Length != 3) continue;
                string key = Uri.UnescapeDataString(part[1]), text = Uri.UnescapeDataString(part[2]);
                if (part[0] == "int") values[key] = int.Parse(text, CultureInfo.InvariantCulture);
                else if (part[0] == "float") values[key] = float.Parse(text, CultureInfo.InvariantCulture);
                else values[key] = text;
            }
        }

        static void Save()
        {
            File.WriteAllLines(Path, values.Select(v => (v.Value is int ? "int" : v.Value is float ? "float" : "string") + "\t"
                + Uri.EscapeDataString(v.Key) + "\t" + Uri.EscapeDataString(Text(v.Value))));
        }

        static string Text(object value) { return Convert.ToString(value, CultureInfo.InvariantCulture); }

        /// <summary>Every key with its value, one "key = value" line each.</summary>
        public static IEnumerable<string> Lines() { return values.Select(v => v.Key + " = " + Text(v.Value)); }

        static void Set(string key, object value)
        {
            values[key] = value;
            Save();
        }

        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }

        public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }

        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }

        public static void SetInt(string key, int value) { Set(key, value); }

        public static void SetFloat(string key, float value) { Set(key, value); }

        public static void SetString(string key, string value) { Set(key, value); }
    }

    /// <summary>A load happens at the end of the frame; an async one first raises progress to 1.</summary>
    public static class Application
    {
        public static int loadedLevel { get { return Engine.loadedLevel; } }

        public static void LoadLevel(string name) { Engine.RequestLoad(Engine.SceneIndex(name)); }

        public static void LoadLevel(int index) { Engine.RequestLoad(index); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var operation = new AsyncOperation { scene = Engine.SceneIndex(name) };
            Engine.RequestLoad(operation);
            return operation;
        }

        /// <summary>
        /// Only records the address and logs it; Unity passes the address to the system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            Engine.OpenedUrl = url;
            Debug.Log("Application: opened " + url);
        }

        /// <summary>
        /// Only sets a flag for the host; Unity shuts the player down (the editor ignores the
        /// call).
        /// </summary>
        public static void Quit()
        {
            Engine.QuitRequested = true;
            Debug.Log("Application: quit");
        }
    }

    public class AsyncOperation
    {
        internal int scene;

        public float progress { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string line = message == null ? "Null" : message.ToString();
            Engine.Log.Add(line);
            if (!Engine.Quiet) Console.Error.WriteLine(line);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A real HTTP GET, done when made; error is set when it fails.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public readonly string text;
        public readonly string error;

        /// <summary>
        /// Fetches synchronously inside the constructor; Unity's WWW downloads in the background,
        /// and scripts wait for it by yielding it or polling isDone.
        /// </summary>
        public WWW(string url)
        {
            try
            {
                HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
                if (response.IsSuccessStatusCode) text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                else error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }

        public string data { get { return text; } }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        /// <summary>
        /// The menu name is dropped; Unity keeps it to list the component in the editor's Add
        /// Component menu.
        /// </summary>
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
}
