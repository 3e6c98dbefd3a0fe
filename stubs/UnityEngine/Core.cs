// Stand-in for the Unity engine (not served by any registry): clock, settings, log, random numbers,
// resources and the inspector's attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Application
    {
        /// <summary>
        /// Always false here, unlike Unity, where it is true while running inside the Editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        /// <summary>
        /// Only logs the address, unlike Unity, which opens it in the device's browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static bool HasKey(string key) { return ints.ContainsKey(key); }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Random
    {
        /// <summary>
        /// The fixed seed 0 repeats the same numbers every run, unlike Unity, which seeds randomly
        /// at start-up.
        /// </summary>
        static System.Random generator = new System.Random(0);
        public static void InitState(int seed) { generator = new System.Random(seed); }
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    /// <summary>
    /// A prefab here is Resources/&lt;path&gt;.prefab beside the program: a text file naming one component
    /// type a line (an empty one is a blank placeholder).
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            if (!File.Exists(file)) return null;
            var template = new GameObject(path, false);
            foreach (var line in File.ReadAllLines(file))
                if (line.Trim().Length > 0) template.AddComponent(Type.GetType(line.Trim(), true));
            return template;
        }

        public static T Load<T>(string path) where T : Object
        {
            var template = (GameObject)Load(path);
            if (template == null || template is T) return template as T;
            return template.GetComponent<T>();
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
