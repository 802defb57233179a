// Stand-in for the Unity engine (headless): time on a simulated clock, touch input with mouse
// emulation, logging, PlayerPrefs kept in a file, Resources read from the Resources folder beside
// the program, the screen, the application and scene loading.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Stands in for Unity's time, input, logging, saved settings, asset loading, screen,
    /// application and scene services, mostly by passing through to Host state. Input holds one
    /// simulated touch, set by Input.Set and dropped by Input.Clear. PlayerPrefs loads its file on
    /// first access, and Resources caches each loaded asset under its type name and path.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = Host.FrameTime;
        public static float deltaTime => Host.inFixed ? fixedDeltaTime : Host.frameDelta;
        public static float time => (float)(Host.inFixed ? Host.fixedTime : Host.time);
    }

    /// <summary>
    /// Only three phases exist here, so a held finger always reads Stationary. Unity reports Moved
    /// while the finger moves and also has Canceled.
    /// </summary>
    public enum TouchPhase { Began, Stationary, Ended }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode
    {
        Escape, Space, A, R
    }

    /// <summary>One finger on a touch screen, also seen as mouse button 0.</summary>
    public static class Input
    {
        static TouchPhase? phase;
        static Vector2 point;
        internal static bool overUI;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        internal static void Set(TouchPhase p, Vector2 screenPoint, bool onUI)
        {
            phase = p;
            point = screenPoint;
            overUI = onUI;
        }
        internal static void Clear()
        {
            phase = null;
            overUI = false;
            keysDown.Clear();
        }

        public static bool GetMouseButtonDown(int button) => button == 0 && phase == TouchPhase.Began;
        public static bool GetMouseButton(int button) => button == 0 && (phase == TouchPhase.Began || phase == TouchPhase.Stationary);
        public static bool GetMouseButtonUp(int button) => button == 0 && phase == TouchPhase.Ended;
        public static Vector3 mousePosition => point;
        public static int touchCount => phase == null ? 0 : 1;
        public static Touch GetTouch(int index)
        {
            if (index >= touchCount) throw new ArgumentException("Index out of bounds.");
            return new Touch { fingerId = 0, position = point, phase = phase.Value };
        }
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static readonly Logger unityLogger = new Logger();
        public static void Log(object message)
        {
            if (unityLogger.logEnabled) Host.Output.WriteLine(message?.ToString() ?? "Null");
        }
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        /// <summary>
        /// In this stub LogError writes the same plain line as Log, while Unity records the message
        /// as an error.
        /// </summary>
        public static void LogError(object message) => Log(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default) { }
    }

    /// <summary>Kept in a JSON file: BOUNCYBALL_PREFS names it, else playerprefs.json in the working
    /// directory. Every change is written at once, so a relaunch keeps progress.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string[]> values;
        static string path;

        internal static void Load()
        {
            path = Environment.GetEnvironmentVariable("BOUNCYBALL_PREFS") ?? "playerprefs.json";
            values = File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path))
                : new Dictionary<string, string[]>();
        }
        static Dictionary<string, string[]> Values
        {
            get
            {
                if (values == null) Load();
                return values;
            }
        }
        public static void Save()
        {
            if (values != null) File.WriteAllText(path, JsonSerializer.Serialize(values));
        }
        static void Set(string key, string type, string value)
        {
            Values[key] = new[] { type, value };
            Save();
        }
        static string Get(string key, string type) =>
            Values.TryGetValue(key, out string[] v) && v[0] == type ? v[1] : null;

        public static void SetInt(string key, int value) => Set(key, "int", value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, "string", value);
        public static int GetInt(string key, int defaultValue = 0) =>
            Get(key, "int") is string s ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) =>
            Get(key, "float") is string s ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, "string") ?? defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Save();
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>Assets from the Resources folder copied beside the program: TextAsset from .csv and
    /// .txt, Sprite from .png, Material from .mat, AudioClip from .wav (blank placeholders), and the
    /// prefabs the start registers.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<Type, string[]> extensions = new Dictionary<Type, string[]>
        {
            { typeof(TextAsset), new[] { ".csv", ".txt" } },
            { typeof(Sprite), new[] { ".png" } },
            { typeof(Material), new[] { ".mat" } },
            { typeof(AudioClip), new[] { ".wav" } },
        };
        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        internal static void Clear() => cache.Clear();

        public static T Load<T>(string path) where T : Object
        {
            path = path.Trim('/');
            string key = typeof(T).Name + ":" + path;
            if (cache.TryGetValue(key, out Object found)) return (T)found;
            Object asset = null;
            if (typeof(T) == typeof(GameObject))
            {
                if (prefabs.TryGetValue(path, out Func<GameObject> build)) asset = Host.Asset(build);
            }
            else if (extensions.TryGetValue(typeof(T), out string[] exts))
            {
                string file = exts.Select(e => Path.Combine(Root, path + e)).FirstOrDefault(File.Exists);
                if (file != null) asset = Create(typeof(T), file);
            }
            if (asset != null) cache[key] = asset;
            return (T)asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            path = path.Trim('/');
            IEnumerable<string> names;
            if (typeof(T) == typeof(GameObject))
                names = prefabs.Keys.Where(k => Path.GetDirectoryName(k).Replace('\\', '/') == path).Select(Path.GetFileName);
            else
            {
                string dir = Path.Combine(Root, path);
                names = !Directory.Exists(dir) ? Enumerable.Empty<string>() :
                    Directory.GetFiles(dir).Where(f => extensions[typeof(T)].Contains(Path.GetExtension(f))).Select(Path.GetFileNameWithoutExtension);
            }
            return names.OrderBy(n => n, StringComparer.Ordinal).Select(n => Load<T>(path + "/" + n)).ToArray();
        }

        static Object Create(Type type, string file)
        {
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = Path.GetFileNameWithoutExtension(file);
            if (asset is TextAsset text) text.text = File.ReadAllText(file);
            return asset;
        }
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        public static string unityVersion => "2019.4.40f1";
        public static int targetFrameRate = -1;
        /// <summary>
        /// platform is always Android in this stub; Unity reports the device the player actually
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        /// <summary>Quits after the current frame: OnApplicationQuit, then every object is destroyed.</summary>
        public static void Quit() => Host.RequestQuit();
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 1080 by 1920 pixels here, whereas Unity gives the real display
        /// size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame every object not kept by DontDestroyOnLoad is destroyed
        /// and the named scene is built.</summary>
        public static void LoadScene(string sceneName) => Host.LoadScene(sceneName);
    }
}
