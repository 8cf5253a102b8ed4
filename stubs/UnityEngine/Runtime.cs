// Stand-in for the Unity engine (the host), which cannot run here: screen, camera, input, time,
// logging, saved preferences, JSON, resources and sound. The sound device is a log line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public struct Resolution
    {
        public int width;
        public int height;
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
        public static Resolution[] resolutions = { new Resolution { width = 1080, height = 1920 } };
    }

    public static class Application
    {
        /// <summary>
        /// Set by the host: the folder that holds Resources/.
        /// </summary>
        public static string dataPath = ".";
    }

    public static class Time
    {
        public static float deltaTime = 1f / 60;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>
    /// Set by the host before each frame.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        public static bool[] mouseButtons = new bool[3];

        public static int touchCount { get { return touches.Length; } }
        public static bool GetMouseButton(int button) { return mouseButtons[button]; }
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        /// <summary>
        /// The first camera in the scene.
        /// </summary>
        public static Camera main
        {
            get
            {
                Camera[] cameras = FindObjectsOfType<Camera>();
                return cameras.Length > 0 ? cameras[0] : null;
            }
        }

        /// <summary>
        /// Orthographic: half the screen's height is orthographicSize world units, centred on the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, c.z + position.z);
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("sound: " + clip.name);
        }
    }

    /// <summary>
    /// In memory for the process.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.ContainsKey(key) ? (int)values[key] : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.ContainsKey(key) ? (string)values[key] : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
    }

    /// <summary>
    /// Public fields only, as Unity's; the work is System.Text.Json's.
    /// </summary>
    public static class JsonUtility
    {
        private static JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers = { info => { for (int i = info.Properties.Count - 1; i >= 0; i--) if (!(info.Properties[i].AttributeProvider is FieldInfo)) info.Properties.RemoveAt(i); } }
            }
        };

        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static object FromJson(string json, Type type) { return JsonSerializer.Deserialize(json, type, options); }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Application.dataPath/Resources/path.* from disk; null when there is none.
        /// </summary>
        public static T Load<T>(string path) where T : TextAsset, new()
        {
            string folder = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(folder)) return null;
            foreach (string file in Directory.GetFiles(folder, Path.GetFileName(path) + ".*"))
            {
                T asset = new T();
                asset.text = File.ReadAllText(file);
                return asset;
            }
            return null;
        }
    }
}
