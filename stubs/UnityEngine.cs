// Stand-in for the Unity engine: a plain runtime with only the members the game's scripts call (see EngineHost for the frames).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool _destroyed;

        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

        public static Object[] FindObjectsOfType(Type type)
        {
            return EngineHost.Components().Where(c => type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy).ToArray();
        }

        public static void Destroy(Object obj) { EngineHost._toDestroy.Add(obj); }

        public static void DestroyImmediate(Object obj) { EngineHost.Remove(obj); }

        public static void DontDestroyOnLoad(Object obj) { EngineHost._kept.Add(obj as GameObject ?? ((Component)obj).gameObject); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    /// <summary>No parenting: the position is the local position.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>
        /// A name with no matching method leaves method null, so the Invoke call on the next line
        /// throws.
        /// </summary>
        public Vector3 localPosition { get { return position; } set { position = value; } }
    }

    public class MonoBehaviour : Component
    {
        internal bool _awoken, _started;

        public void StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            EngineHost.StartCoroutine(this, (System.Collections.IEnumerator)method.Invoke(this, null));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool _active = true;
        internal List<Component> _components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            EngineHost._objects.Add(this);
        }

        public bool activeInHierarchy { get { return _active && !_destroyed; } }

        public void SetActive(bool value)
        {
            _active = value;
            EngineHost.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            _components.Add(component);
            EngineHost.Awaken(this);
            return component;
        }

        /// <summary>
        /// Transform is never added to _components, so GetComponent&lt;Transform&gt;() gives null
        /// here, unlike Unity, which returns the object's Transform.
        /// </summary>
        public T GetComponent<T>() { return _components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return _components.OfType<T>().ToArray(); }

        /// <summary>
        /// A tag that nothing uses gives an empty array here, while Unity throws when the tag is
        /// not defined in its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineHost._objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a); }
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>The text file Resources/path.txt shipped beside the program, or null.</summary>
        public static Object Load(string path)
        {
            // Only .txt files come back here, as TextAsset; Unity's Resources.Load returns any
            // asset kind found under a Resources folder.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
        }
    }

    public enum RuntimePlatform { Android }

    public enum SystemLanguage { English, German }

    public enum KeyCode { Escape, Mouse0 }

    public static class Application
    {
        public static int targetFrameRate;
        public static string loadedLevelName { get; internal set; } = string.Empty;
        /// <summary>
        /// This is always Android here; Unity reports the platform the player actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        /// <summary>From the machine's locale (LANG); English where it is not known.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string code = (Environment.GetEnvironmentVariable("LANG") ?? string.Empty).Split('_', '.')[0];
                return code == "de" ? SystemLanguage.German : SystemLanguage.English;
            }
        }

        /// <summary>
        /// This only raises a flag for the host; Unity's Quit ends the player.
        /// </summary>
        public static void Quit() { EngineHost.QuitRequested = true; }

        public static void LoadLevel(string name) { EngineHost._levelToLoad = name; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280 here; Unity gives the real screen width in pixels.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int sleepTimeout;
        public static bool fullScreen;
    }

    public static class Input
    {
        /// <summary>
        /// At most one key counts as down in a frame here, the one the host set; Unity reports
        /// every key pressed in that frame.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return EngineHost._keyDown == key; }
    }

    public static class Time
    {
        private static readonly Stopwatch _clock = Stopwatch.StartNew();
        public static float deltaTime { get; internal set; }
        /// <summary>Game time, advanced by deltaTime each frame.</summary>
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get { return (float)_clock.Elapsed.TotalSeconds; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        private static System.Random _random = new System.Random();
        public static int seed { set { _random = new System.Random(value); } }
        public static int Range(int min, int max) { return _random.Next(min, max); }
    }

    public class WaitForSeconds
    {
        internal float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    /// <summary>Downloads at once: an http address, or a file address.</summary>
    public class WWW
    {
        public string text = string.Empty;
        public string error;

        public WWW(string url)
        {
            try
            {
                var uri = new Uri(url);
                text = uri.IsFile ? File.ReadAllText(uri.LocalPath) : new HttpClient().GetStringAsync(uri).Result;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }
    }

    /// <summary>
    /// Kept in a plain text file, a key=value line each, read on first use and written by Save. The
    /// file is PLAYERPREFS_PATH, by default playerprefs.txt in the current folder.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string _path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt";
        private static Dictionary<string, string> _values;

        /// <summary>For the host: another file, read anew on next use.</summary>
        public static string FilePath { get { return _path; } set { _path = value; _values = null; } }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = new Dictionary<string, string>();
                    if (File.Exists(_path))
                        foreach (string line in File.ReadAllLines(_path).Where(l => l.Contains('=')))
                            _values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
                return _values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return HasKey(key) && int.TryParse(Values[key], out value) ? value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            float value;
            return HasKey(key) && float.TryParse(Values[key], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "") { return HasKey(key) ? Values[key] : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }

        public static void Save()
        {
            File.WriteAllLines(_path, Values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value));
        }
    }
}
