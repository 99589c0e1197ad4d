// Stand-in for Unity 4's UnityEngine (the engine itself is not rebuilt): time, screen, input,
// application, saved preferences and the log, as the scripts call them.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        /// <summary>Frames run so far times 0.02 s, whatever timeScale is.</summary>
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 in this stub, unlike Unity, where width and height give the real
        /// screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        /// <summary>
        /// A plain field that changes nothing here, whereas in Unity setting it decides when the
        /// device screen dims.
        /// </summary>
        public static int sleepTimeout;
    }

    public enum KeyCode
    {
        Escape,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow,
        B,
        M
    }

    /// <summary>Unity's screen coordinates: y counts up from the bottom of the screen.</summary>
    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        internal static Touch[] touchList = new Touch[0];

        public static Vector3 acceleration { get; internal set; }

        public static Touch[] touches
        {
            get { return touchList; }
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }
    }

    public enum RuntimePlatform
    {
        WindowsPlayer,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; }

        public static int loadedLevel
        {
            get { return Engine.loadedLevel; }
        }

        public static string loadedLevelName
        {
            get { return Engine.loadedLevel < 0 ? string.Empty : Engine.sceneNames[Engine.loadedLevel]; }
        }

        /// <summary>The level loads at the end of the frame; an unknown name prints an error and nothing loads.</summary>
        public static void LoadLevel(string name)
        {
            int index = Engine.sceneNames.IndexOf(name);
            if (index < 0)
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            LoadLevel(index);
        }

        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }

        /// <summary>
        /// Only logs the address in this stub, unlike Unity, which hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("open URL: " + url);
        }

        /// <summary>
        /// Only logs in this stub, unlike Unity, where it closes the running player.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("quit");
        }
    }

    /// <summary>
    /// Saved values in a plain text file, one "int|float|string key=value" a line, loaded when the
    /// player starts and written again on each change.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private static string path;

        internal static void Open(string file)
        {
            path = file;
            values.Clear();
            if (file == null || !File.Exists(file))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(file))
            {
                int space = line.IndexOf(' ');
                int equals = line.IndexOf('=');
                if (space < 0 || equals < space)
                {
                    continue;
                }
                string kind = line.Substring(0, space);
                string key = line.Substring(space + 1, equals - space - 1);
                string text = line.Substring(equals + 1);
                if (kind == "int")
                {
                    values[key] = int.Parse(text, CultureInfo.InvariantCulture);
                }
                else if (kind == "float")
                {
                    values[key] = float.Parse(text, CultureInfo.InvariantCulture);
                }
                else
                {
                    values[key] = text;
                }
            }
        }

        internal static IEnumerable<string> Lines()
        {
            foreach (KeyValuePair<string, object> pair in values)
            {
                string kind = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
                yield return kind + " " + pair.Key + "=" + string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value);
            }
        }

        /// <summary>
        /// Rewrites the whole file on every set, whereas Unity writes its preferences at
        /// PlayerPrefs.Save or on quit.
        /// </summary>
        private static void Set(string key, object value)
        {
            values[key] = value;
            if (path != null)
            {
                File.WriteAllLines(path, Lines());
            }
        }

        private static T Get<T>(string key, T defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return Get(key, 0);
        }

        public static float GetFloat(string key)
        {
            return Get(key, 0f);
        }

        public static string GetString(string key)
        {
            return Get(key, string.Empty);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static void DeleteAll()
        {
            values.Clear();
            if (path != null)
            {
                File.WriteAllLines(path, Lines());
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            Engine.Print("error: " + message);
        }
    }
}
