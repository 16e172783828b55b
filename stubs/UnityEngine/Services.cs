// Stand-in for Unity's Application, Time, PlayerPrefs, Resources, Input, Debug and Screen: scene
// loads through the player's builders, prefs kept in a file, Resources from the player's registry and
// Input from the player's queue. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static string dataPath;
        public static int loadedLevel { get; private set; } = -1;
        public static string loadedLevelName { get; private set; } = "";
        public static bool isQuitting { get; private set; }
        internal static void SetLoaded(int index, string name) { loadedLevel = index; loadedLevelName = name; }

        /// <summary>KUBE_DATA, else a folder under the user's home.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    dataPath = Environment.GetEnvironmentVariable("KUBE_DATA")
                        ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".kube");
                    Directory.CreateDirectory(dataPath);
                }
                return dataPath;
            }
            set { dataPath = value; Directory.CreateDirectory(value); PlayerPrefs.Reload(); }
        }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

        public static void LoadLevel(string name) { Engine.RequestLoad(name, null); }
        public static void LoadLevel(int index) { Engine.RequestLoad(index, null); }
        public static AsyncOperation LoadLevelAsync(string name) { var op = new AsyncOperation(); Engine.RequestLoad(name, op); return op; }

        /// <summary>
        /// Only prints the address, whereas Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[open url] " + url); }
        /// <summary>
        /// Only sets isQuitting and prints, whereas Unity's player quits.
        /// </summary>
        public static void Quit() { isQuitting = true; Console.WriteLine("[quit] the application quits"); }
        public static void CaptureScreenshot(string fileName) { CaptureScreenshot(fileName, 1); }
        /// <summary>
        /// Writes the fixed blank PNG and ignores superSize, whereas Unity captures the rendered
        /// frame.
        /// </summary>
        public static void CaptureScreenshot(string fileName, int superSize)
        {
            string path = Path.IsPathRooted(fileName) ? fileName : Path.Combine(persistentDataPath, fileName);
            File.WriteAllBytes(path, Texture2D.BlankPng);
            Console.WriteLine("[screenshot] " + path);
        }

        public static NetworkReachability internetReachability
        {
            get
            {
                foreach (var ni in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                    if (ni.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up
                        && ni.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback)
                        return NetworkReachability.ReachableViaLocalAreaNetwork;
                return NetworkReachability.NotReachable;
            }
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; } = Engine.FrameTime;
        public static float fixedTime { get { return time; } }
        public static float fixedDeltaTime { get; set; } = Engine.FrameTime;
        internal static void Advance(float step)
        {
            deltaTime = step;
            time += deltaTime;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                }
                return values;
            }
        }
        internal static void Reload() { values = null; }
        /// <summary>
        /// Every set writes the whole file at once, whereas Unity keeps changes in memory until
        /// Save or quit.
        /// </summary>
        static void Put(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }
        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }

        public static void SetInt(string key, int value) { Put(key, value); }
        public static void SetString(string key, string value) { Put(key, value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int i) ? i : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    /// <summary>Serves what the player registered: a path's object, made once as a prefab.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Func<Object>> registry = new Dictionary<string, Func<Object>>();
        static readonly Dictionary<string, Object> made = new Dictionary<string, Object>();

        public static void Register(string path, Func<Object> make) { registry[path] = make; made.Remove(path); }

        static Object Get(string path)
        {
            if (made.TryGetValue(path, out Object o) && o != null) return o;
            if (!registry.TryGetValue(path, out Func<Object> make)) return null;
            o = Engine.MakePrefab(make);
            if (o != null && string.IsNullOrEmpty(o.name)) o.name = path.Split('/').Last();
            made[path] = o;
            return o;
        }

        public static Object Load(string path) { return Get(path); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            Object o = Get(path);
            if (o == null) return null;
            if (type.IsInstanceOfType(o)) return o;
            if (o is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return null;
        }
        public static Object[] LoadAll(string folder)
        {
            string prefix = folder.TrimEnd('/') + "/";
            return registry.Keys.Where(k => k.StartsWith(prefix)).OrderBy(k => k, StringComparer.Ordinal).Select(Get).Where(o => o != null).ToArray();
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Warnings and errors go to the console exactly like Log, without the log type Unity
        /// attaches to each.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine(message); }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; }
    }

    public enum TouchPhase { Began, Moved, Ended }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    /// <summary>Reads what the player queued for the current frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<string> buttonsDown = new HashSet<string>();
        static readonly HashSet<int> mouseDown = new HashSet<int>(), mouseUp = new HashSet<int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Touch[] touchList = new Touch[0];

        public static Vector3 mousePosition { get; set; }

        public static void QueueKey(KeyCode key) { keysDown.Add(key); }
        public static void QueueButton(string button) { buttonsDown.Add(button); }
        public static void QueueMouseDown(int button) { mouseDown.Add(button); }
        public static void QueueMouseUp(int button) { mouseUp.Add(button); }
        public static void QueueTouches(params Touch[] touches) { touchList = touches; }
        internal static void EndFrame()
        {
            keysDown.Clear(); buttonsDown.Clear(); mouseDown.Clear(); mouseUp.Clear(); axes.Clear();
            touchList = new Touch[0];
        }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetButtonDown(string name) { return buttonsDown.Contains(name); }
        public static bool GetMouseButtonDown(int b) { return mouseDown.Contains(b); }
        public static bool GetMouseButtonUp(int b) { return mouseUp.Contains(b); }
        /// <summary>
        /// Nothing in this stub ever adds to axes, so every axis reads 0, whereas Unity reports the
        /// input's value.
        /// </summary>
        public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
        public static int touchCount { get { return touchList.Length; } }
        public static Touch GetTouch(int index) { return touchList[index]; }
    }

    public enum KeyCode
    {
        None, Delete, Escape, A
    }
}
