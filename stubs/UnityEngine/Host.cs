// Stand-in for the Unity engine: time, input, camera, 2D physics, resources, saved preferences,
// the application and scene loading.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// deltaTime is always the fixed 1/30 s frame and time grows by exactly that much per
        /// frame, where Unity measures real elapsed time.
        /// </summary>
        public static float deltaTime { get { return Engine.FrameTime; } }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    /// <summary>One frame's input, set by the host before the frame and cleared after it.</summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        private static Touch touch;

        public static bool multiTouchEnabled { get; set; }
        public static int touchCount { get; private set; }
        public static Vector3 mousePosition { get; private set; }

        public static Touch GetTouch(int index)
        {
            // The index is ignored and the last tap comes back, where Unity raises an error for an
            // index outside touchCount.
            return touch;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        /// <summary>
        /// A key set by Key reads as both down and up in the same frame, where Unity reports the
        /// press and the release in different frames.
        /// </summary>
        public static bool GetKeyUp(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetKeyUp(string key)
        {
            // Only the name "escape" is recognised here; Unity accepts any key name.
            return key == "escape" && keys.Contains(KeyCode.Escape);
        }

        public static void Tap(Vector2 screenPoint)
        {
            touchCount = 1;
            touch = new Touch { phase = TouchPhase.Ended, position = screenPoint };
            mousePosition = screenPoint;
        }

        public static void Key(KeyCode key)
        {
            keys.Add(key);
        }

        internal static void Clear()
        {
            keys.Clear();
            touchCount = 0;
        }
    }

    public static class Screen
    {
        public static int width { get { return 2048; } }
        public static int height { get { return 1024; } }
    }

    /// <summary>One fixed orthographic mapping: 100 screen pixels a world unit, the screen's centre on the camera.</summary>
    public class Camera : Behaviour
    {
        public const float PixelsPerUnit = 100f;

        public static Camera main
        {
            // The camera's enabled flag is not checked here, while Unity's main camera must be
            // enabled.
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - Screen.width / 2) / PixelsPerUnit + c.x, (p.y - Screen.height / 2) / PixelsPerUnit + c.y, p.z + c.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2, (p.y - c.y) * PixelsPerUnit + Screen.height / 2, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
        }
    }

    /// <summary>A box of <see cref="size"/> world units centred on its transform's position.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Contains(Vector2 p)
        {
            Vector3 c = transform.position;
            // Scale and rotation are ignored, so the box is always size in world units, unlike
            // Unity, where a collider's extent follows its transform's scale.
            return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform { get { return collider?.transform; } }
    }

    public static class Physics2D
    {
        /// <summary>The enabled collider on an active object that holds the point, the nearest to the camera (lowest z) first.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored: only colliders containing the origin point count, while
            // Unity casts along the direction.
            Collider2D hit = GameObject.all.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider2D>())
                .Where(c => c.enabled && c.Contains(origin))
                .OrderBy(c => c.transform.position.z)
                .FirstOrDefault();
            return new RaycastHit2D { collider = hit };
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class Font : Object
    {
        public Font(string name)
        {
            this.name = name;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }

    public static class Resources
    {
        /// <summary>The file Resources/path.* beside the build output, as a TextAsset; null when there is none.</summary>
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset(File.ReadAllText(file));
        }

        public static T[] FindObjectsOfTypeAll<T>()
        {
            return GameObject.all.SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    /// <summary>Saved in one file in Application.persistentDataPath, so values outlive the process.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                    }
                }
                return values;
            }
        }

        internal static void Reload()
        {
            values = null;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "\t" + kv.Value));
        }
    }

    public static class Application
    {
        public static string dataPath { get { return AppContext.BaseDirectory; } }

        public static string persistentDataPath
        {
            get { return Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? Path.Combine(AppContext.BaseDirectory, "GameData"); }
        }

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.QuitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception e)
        {
            Console.WriteLine("Exception: " + e);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
    }
}

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
