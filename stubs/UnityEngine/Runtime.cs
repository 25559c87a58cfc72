// Stand-in for the Unity engine (UnityEngine): time, input, logging, the application, resources,
// saved player prefs, animation curves, the animator, sprites, the camera and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 can ever read as pressed here, while Unity also reports the right and
        /// middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.pressed; }
        public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>
        /// Prints the link instead of opening it, as Unity does.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Opening " + url); }

        public static void Quit()
        {
            Console.WriteLine("The application quits");
            Engine.quit = true;
        }
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("The phone vibrates"); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.resources.TryGetValue(path, out Object asset) ? asset : null; }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    /// <summary>Kept in a file (PLAYERPREFS_FILE, else playerprefs.txt) so that it outlasts the run.</summary>
    public static class PlayerPrefs
    {
        static readonly string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        static Dictionary<string, string> data;

        static Dictionary<string, string> Data
        {
            get
            {
                if (data == null)
                {
                    data = new Dictionary<string, string>();
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path).Where(l => l.Contains('\t')))
                        {
                            data[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
                        }
                    }
                }
                return data;
            }
        }

        static void Set(string key, string value)
        {
            Data[key] = value;
            // Each set rewrites the whole file at once, while Unity writes prefs on
            // PlayerPrefs.Save or when the application quits.
            File.WriteAllLines(path, Data.Select(p => p.Key + "\t" + p.Value));
        }

        public static bool HasKey(string key) { return Data.ContainsKey(key); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Data.TryGetValue(key, out string v) && v.StartsWith("i:") ? int.Parse(v.Substring(2)) : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, "i:" + value); }

        public static string GetString(string key, string defaultValue = "")
        {
            return Data.TryGetValue(key, out string v) && v.StartsWith("s:") ? v.Substring(2) : defaultValue;
        }

        public static void SetString(string key, string value) { Set(key, "s:" + value); }

        internal static void Clear()
        {
            data = new Dictionary<string, string>();
            File.Delete(path);
        }
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    /// <summary>Straight lines between its keys, held flat before the first and after the last.</summary>
    public class AnimationCurve
    {
        readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public float Evaluate(float time)
        {
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    Keyframe a = keys[i - 1], b = keys[i];
                    // Blends straight between neighbouring keys: keys (0,0) and (2,10) give 5 at
                    // time 1. Unity follows the keys' tangents instead, so its values between keys
                    // can differ.
                    return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    /// <summary>Plays nothing; records what the scripts set.</summary>
    public class Animator : Behaviour
    {
        [NonSerialized] public readonly List<string> triggers = new List<string>();
        [NonSerialized] public readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetBool(string name, bool value) { values[name] = value; }
        public void SetFloat(string name, float value) { values[name] = value; }
    }

    /// <summary>Blank art: a name only.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>Screen points are world points, one to one.</summary>
    public class Camera : Behaviour
    {
        public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.LoadScene(Engine.SceneIndex(sceneName)); }
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadScene(sceneBuildIndex); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.LoadScene(Engine.SceneIndex(sceneName)); }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.activeScene, name = Engine.scenes[Engine.activeScene].name };
        }
    }
}
