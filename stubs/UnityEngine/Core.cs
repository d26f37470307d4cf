// Stand-in for Unity's engine (UnityEngine): time, input, saved preferences, application,
// logging, screen, coroutine yields and inspector attributes. Unity is not rebuilt.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float time => (float)Engine.now;
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// There is no smoothing here: it equals deltaTime, unlike Unity's value, which is averaged
        /// over recent frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
    }

    public enum TextAnchor { LowerCenter }

    public enum KeyCode { Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow, F, G }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        internal static void Press(KeyCode key) { if (held.Add(key)) down.Add(key); }
        internal static void Release(KeyCode key) { if (held.Remove(key)) up.Add(key); }
        internal static void EndFrame() { down.Clear(); up.Clear(); }
    }

    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static string productName = "", bundleIdentifier = "";
        public static int loadedLevel => Engine.loadedLevel;
        public static void LoadLevel(string name) => Engine.LoadLevel(name);
        public static void LoadLevel(int index) => Engine.LoadLevel(index);
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Resources
    {
        /// <summary>
        /// Does nothing in this stub; Unity unloads assets that nothing references and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280x720 whatever the window, while Unity reports the actual resolution.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame { }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadAsync(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
