// Stand-in for Unity's engine services: Time, Input, GUI, Screen, Cursor, PlayerPrefs (in memory),
// Application (level loads are recorded, no scene content is loaded), Handheld, Debug (to
// standard output) and Resources (blank placeholders: there is no art).
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// This is the same as deltaTime, where Unity smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float time { get; internal set; }
    }

    public enum KeyCode { C, H, O, Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
        public int fingerId { get; set; }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
        /// <summary>
        /// Only the four KeyCode names parse, case ignored, and any other name throws. Unity
        /// accepts its full set of key names.
        /// </summary>
        public static bool GetKeyDown(string name) { return Host.keysDown.Contains((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }

        public static float GetAxis(string axisName)
        {
            float value;
            return Host.axes.TryGetValue(axisName, out value) ? value : 0;
        }

        public static Touch[] touches { get { return Host.touches.ToArray(); } }
        public static int touchCount { get { return Host.touches.Count; } }
        public static Vector3 acceleration { get { return Host.acceleration; } }
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text) { return Host.click.HasValue && position.Contains(Host.click.Value); }
        public static void DrawTexture(Rect position, Texture image) { Host.drawn.Add(new KeyValuePair<Rect, Texture>(position, image)); }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
        public static bool lockCursor;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int i ? i : 0; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string s ? s : ""; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public class AsyncOperation
    {
        internal int level;
        public float progress { get; internal set; }
        public bool isDone { get { return progress >= 1; } }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool isMobilePlatform { get { return platform != RuntimePlatform.LinuxPlayer; } }

        public static void LoadLevel(int index) { Host.levelToLoad = index.ToString(); }
        public static void LoadLevel(string name) { Host.levelToLoad = name; }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            AsyncOperation loading = new AsyncOperation { level = index };
            Host.loading.Add(loading);
            return loading;
        }

        public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() { }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(message == null ? "Null" : message.ToString()); }
    }

    public static class Resources
    {
        /// <summary>
        /// This never gives null: any path yields a fresh blank object of the type. Unity returns
        /// null for a path with no asset.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object placeholder = (Object)Activator.CreateInstance(systemTypeInstance);
            placeholder.name = path;
            return placeholder;
        }
    }
}
