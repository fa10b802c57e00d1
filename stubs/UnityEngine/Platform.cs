// Stand-in for the Unity engine's platform services (Time, Input, Screen, Application,
// SystemInfo, Handheld, Resources, Debug, PlayerPrefs), written for this project. The host sets
// the input for each frame; PlayerPrefs are kept in a text file so they survive a restart.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The host calls Press, Drag, Release and PressKey, and Input.NextFrame turns a Began or Moved
    /// touch into Stationary and an Ended one into no touch. Unlike Unity, there is at most one
    /// touch, GetTouch ignores its index, only the left mouse button exists and fixedDeltaTime
    /// cannot be set.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime => 0.02f;
        internal static float time;
        internal static int frameCount;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public TouchPhase phase { get; internal set; }
        public Vector2 position { get; internal set; }
    }

    public static class Input
    {
        static Touch? _touch;
        static bool _mouseDown;
        static readonly HashSet<KeyCode> _down = new HashSet<KeyCode>(), _up = new HashSet<KeyCode>();

        public static bool multiTouchEnabled = true;
        public static int touchCount => _touch.HasValue ? 1 : 0;
        public static Vector3 mousePosition { get; private set; }

        public static Touch GetTouch(int index) => _touch.Value;
        public static bool GetKeyDown(KeyCode key) => _down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => _up.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && _mouseDown;

        // Host side: a touch that begins is also the left mouse button going down there.
        public static void Press(Vector2 position)
        {
            _touch = new Touch { phase = TouchPhase.Began, position = position };
            _mouseDown = true;
            mousePosition = position;
        }

        public static void Drag(Vector2 position)
        {
            _touch = new Touch { phase = TouchPhase.Moved, position = position };
            mousePosition = position;
        }

        public static void Release()
        {
            if (_touch.HasValue) _touch = new Touch { phase = TouchPhase.Ended, position = _touch.Value.position };
        }

        // Host side: the key is down for the next frame and up the frame after.
        public static void PressKey(KeyCode key) => _down.Add(key);

        internal static void NextFrame()
        {
            if (_touch.HasValue) _touch = _touch.Value.phase == TouchPhase.Ended ? (Touch?)null : new Touch { phase = TouchPhase.Stationary, position = _touch.Value.position };
            _mouseDown = false;
            _up.Clear();
            _up.UnionWith(_down);
            _down.Clear();
        }

        internal static void Clear()
        {
            _touch = null;
            _mouseDown = false;
            _down.Clear();
            _up.Clear();
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;

        /// <summary>
        /// fullscreen is ignored here, unlike Unity, where it sets the window mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English }

    public static class Application
    {
        public static int targetFrameRate;

        /// <summary>
        /// Any Chinese UI culture gives plain Chinese and every other language gives English,
        /// unlike Unity, which reports the device's own language.
        /// </summary>
        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? SystemLanguage.Chinese : SystemLanguage.English;

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.QuitRequested = true;
        }
    }

    public static class SystemInfo
    {
        public static string deviceModel => System.Runtime.InteropServices.RuntimeInformation.OSDescription;
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("vibrate");
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        // Reads Resources/<path>.* beside the program.
        public static T Load<T>(string path) where T : Object
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } as T;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    public static class PlayerPrefs
    {
        static string _file = "playerprefs.txt";
        static Dictionary<string, int> _values;

        // Host side: the file the prefs are kept in; setting it reads the prefs anew from there.
        public static string FilePath
        {
            get => _file;
            set
            {
                _file = value;
                _values = null;
            }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (_values != null) return _values;
                _values = new Dictionary<string, int>();
                if (File.Exists(_file))
                {
                    foreach (string line in File.ReadAllLines(_file))
                    {
                        int eq = line.LastIndexOf('=');
                        if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) _values[line.Substring(0, eq)] = v;
                    }
                }
                return _values;
            }
        }

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Every SetInt rewrites the whole file at once, while Unity keeps changes in memory
            // until PlayerPrefs.Save or quit.
            File.WriteAllLines(_file, _values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
