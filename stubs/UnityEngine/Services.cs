// Stand-in for the Unity engine (UnityEngine): time, input, screen, application, saved preferences,
// resources, logging, JSON, screenshots, scenes and the inspector attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        internal static int frameCount { get; set; }
    }

    public struct Touch
    {
        public int fingerId;
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> down = new HashSet<string>();
        static readonly HashSet<string> up = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get { return EngineDriver.MousePosition; } }
        /// <summary>
        /// Always 0 in this stub, unlike Unity, which reports the number of touches currently on
        /// the screen.
        /// </summary>
        public static int touchCount { get { return 0; } }

        /// <summary>
        /// Gives a touch for any index in this stub, unlike Unity, which throws when the index is
        /// not below touchCount.
        /// </summary>
        public static Touch GetTouch(int index) { return new Touch { fingerId = index }; }
        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetKeyDown(string name) { return down.Contains(name); }
        public static bool GetKeyUp(string name) { return up.Contains(name); }
        public static bool GetMouseButtonDown(int button) { return down.Contains("mouse " + button); }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        internal static void Key(string name, bool pressed)
        {
            if (pressed && held.Add(name))
            {
                down.Add(name);
            }
            if (!pressed && held.Remove(name))
            {
                up.Add(name);
            }
        }

        internal static void Mouse(int button, bool pressed)
        {
            Key("mouse " + button, pressed);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Clear()
        {
            held.Clear();
            EndFrame();
            axes.Clear();
            EngineDriver.MousePosition = Vector3.zero;
            EngineDriver.PointerOverUI = false;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable, with fixed defaults of 750 x 1334, in this stub, unlike Unity, where width and
        /// height are read-only and give the real window size.
        /// </summary>
        public static int width { get; set; } = 750;
        public static int height { get; set; } = 1334;
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public static class Application
    {
        /// <summary>
        /// A fixed name in this stub, unlike Unity, which returns the product name set in the
        /// player settings.
        /// </summary>
        public static string productName { get { return "Game"; } }

        // Settable here so a host or a test can keep its saved data apart.
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), productName);

        // A device action: the stand-in prints it.
        public static void OpenURL(string url)
        {
            Console.WriteLine("[open url] " + url);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, object>();
                }
                return values;
            }
        }

        internal static void Reload()
        {
            values = null;
        }

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            if (!Values.TryGetValue(key, out value))
            {
                return defaultValue;
            }
            bool isString = value is string;
            if (isString != (typeof(T) == typeof(string)))
            {
                return defaultValue;
            }
            return (T)Convert.ChangeType(value, typeof(T));
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values));
        }
    }

    public static class Resources
    {
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        // .json/.txt give a TextAsset, .png a blank placeholder Sprite named after the file.
        static Object LoadFile(string file)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            if (file.EndsWith(".png"))
            {
                return Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), Vector2.zero);
            }
            return new TextAsset(File.ReadAllText(file)) { name = name };
        }

        public static Object Load(string path)
        {
            string dir = Path.GetDirectoryName(Path.Combine(Root, path));
            string file = Directory.Exists(dir)
                ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault()
                : null;
            return file == null ? null : LoadFile(file);
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string full = Path.Combine(Root, path);
            if (Directory.Exists(full))
            {
                return Directory.GetFiles(full).OrderBy(f => f).Select(LoadFile).OfType<T>().ToArray();
            }
            return new[] { Load(path) }.OfType<T>().ToArray();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Nothing is written when no LogWriter is set, unlike Unity, which always sends the
            // message to its log.
            if (EngineDriver.LogWriter != null)
            {
                EngineDriver.LogWriter.WriteLine(message);
            }
        }

        // Counted, so tests can assert that no script failed.
        public static void LogException(Exception exception)
        {
            EngineDriver.ExceptionCount++;
            Console.Error.WriteLine("[exception] " + exception);
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            // Uses Newtonsoft in this stub, which also fills properties, unlike Unity's
            // JsonUtility, which fills only serializable fields.
            return JsonConvert.DeserializeObject<T>(json);
        }
    }

    // A device action: writes a blank file where the screenshot would go.
    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename), new byte[0]);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public sealed class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }

    public sealed class DefaultExecutionOrder : Attribute
    {
        public DefaultExecutionOrder(int order) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = EngineDriver.activeScene };
        }

        // As in Unity, the load happens at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            EngineDriver.RequestScene(sceneName);
        }
    }
}
