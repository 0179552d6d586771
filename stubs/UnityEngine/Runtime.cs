// Engine stand-in: Time, Application, Input, PlayerPrefs, Debug, Screen and the other static
// services of UnityEngine, only the members the game calls. The host sets input and settings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android, WP8Player, WP = WP8Player }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }
    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        UpArrow, DownArrow, RightArrow, LeftArrow, Mouse0, Mouse1
    }

    public static class Time
    {
        public static float deltaTime, time, timeSinceLevelLoad, realtimeSinceStartup, unscaledDeltaTime;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount;
        internal static bool inFixed;
        internal static void Reset() { deltaTime = time = timeSinceLevelLoad = realtimeSinceStartup = 0; timeScale = 1; fixedDeltaTime = 0.02f; frameCount = 0; }
        internal static void Advance(float frame)
        {
            unscaledDeltaTime = frame;
            realtimeSinceStartup += frame;
            deltaTime = frame * timeScale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
        }
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static int loadedLevel = -1;
        public static int targetFrameRate;
        public static bool isPlaying = true;
        public static bool isEditor;
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static void LoadLevel(string name) { Engine.LoadScene(name); }
        public static void LoadLevel(int index)
        {
            Engine.LoadScene(index >= 0 && index < Engine.scenes.Count ? Engine.scenes[index].Key : "#" + index);
        }
        /// <summary>
        /// Only logs here; Unity opens the address in a browser. Quit below just logs and sets a
        /// flag, where Unity ends the player.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
        public static void Quit() { Debug.Log("Application.Quit"); Engine.quitRequested = true; }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class QualitySettings
    {
        static int level = 3;
        public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public static class SystemInfo
    {
        /// <summary>This device's id; the host or a test may name another device.</summary>
        public static string deviceUniqueIdentifier = Environment.GetEnvironmentVariable("DEVICE_ID") ?? "standin-device-1";
        public static string deviceModel = "Stand-in";
        public static string processorType = "Stand-in CPU";
        public static int processorCount = Environment.ProcessorCount;
    }

    public static class Resources
    {
        /// <summary>
        /// Empty here; Unity unloads unused assets and returns an operation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class Debug
    {
        /// <summary>Every logged line, for the host and tests to read.</summary>
        public static readonly List<string> logs = new List<string>();
        public static bool echo = true;
        static void Write(string line)
        {
            logs.Add(line);
            if (echo) Console.WriteLine(line);
        }
        public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { Write("Warning: " + message); }
        public static void LogError(object message) { Write("Error: " + message); }
        /// <summary>
        /// The draw calls do nothing here; in Unity they draw lines in the editor's views.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly HashSet<string> buttonsHeld = new HashSet<string>(), buttonsDown = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3];
        static readonly List<Touch> touchList = new List<Touch>();
        public static Vector3 mousePosition;
        public static string inputString = "";

        // ---- set by the host ----
        /// <summary>A key pressed this frame (held until ReleaseKey, or for this frame only if once).</summary>
        public static void PressKey(KeyCode key, bool once = true)
        {
            down.Add(key); held.Add(key);
            if (once) pendingRelease.Add(key);
        }
        public static void ReleaseKey(KeyCode key) { held.Remove(key); }
        public static void PressButton(string name) { buttonsDown.Add(name); buttonsHeld.Add(name); }
        public static void ReleaseButton(string name) { buttonsHeld.Remove(name); }
        public static void SetAxis(string name, float value) { axes[name] = value; }
        /// <summary>A tap at a screen point: mouse button 0 and one touch begin this frame.</summary>
        public static void Tap(Vector2 screen)
        {
            mousePosition = screen;
            mouseDown[0] = true; mouseHeld[0] = true; tapRelease = true;
            touchList.Add(new Touch { fingerId = 0, position = screen, phase = TouchPhase.Began });
        }
        /// <summary>A finger or the mouse held at a screen point until Release.</summary>
        public static void Hold(Vector2 screen)
        {
            mousePosition = screen;
            if (!mouseHeld[0]) mouseDown[0] = true;
            mouseHeld[0] = true;
            touchList.Clear();
            touchList.Add(new Touch { fingerId = 0, position = screen, phase = mouseDown[0] ? TouchPhase.Began : TouchPhase.Stationary });
        }
        public static void Release() { mouseHeld[0] = false; touchList.Clear(); }
        static readonly List<KeyCode> pendingRelease = new List<KeyCode>();
        static bool tapRelease;
        internal static void EndFrame()
        {
            down.Clear(); buttonsDown.Clear(); inputString = "";
            foreach (KeyCode k in pendingRelease) held.Remove(k);
            pendingRelease.Clear();
            for (int i = 0; i < 3; i++) mouseDown[i] = false;
            if (tapRelease) { tapRelease = false; mouseHeld[0] = false; touchList.Clear(); }
            for (int i = 0; i < touchList.Count; i++) { Touch t = touchList[i]; t.phase = TouchPhase.Stationary; touchList[i] = t; }
        }
        internal static void Clear()
        {
            held.Clear(); down.Clear(); buttonsHeld.Clear(); buttonsDown.Clear(); axes.Clear(); touchList.Clear(); pendingRelease.Clear();
            for (int i = 0; i < 3; i++) mouseDown[i] = mouseHeld[i] = false;
            inputString = ""; tapRelease = false;
        }

        // ---- read by the game ----
        internal static KeyCode Parse(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "escape": return KeyCode.Escape;
                case "return": case "enter": return KeyCode.Return;
                case "space": return KeyCode.Space;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "[0]": return KeyCode.Keypad0;
            }
            if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
            // An unknown key name gives KeyCode.None and so false, unlike Unity, which throws an
            // ArgumentException.
            return Enum.TryParse(name, true, out KeyCode k) ? k : KeyCode.None;
        }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyDown(string name) { return down.Contains(Parse(name)); }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKey(string name) { return held.Contains(Parse(name)); }
        public static bool GetButton(string name) { return buttonsHeld.Contains(name); }
        public static bool GetButtonDown(string name) { return buttonsDown.Contains(name); }
        public static float GetAxis(string name)
        {
            if (axes.TryGetValue(name, out float v)) return v;
            // Arrow keys give exactly -1, 0 or 1 at once, without Unity's smoothing toward that
            // value.
            if (name == "Horizontal") return (held.Contains(KeyCode.RightArrow) ? 1 : 0) - (held.Contains(KeyCode.LeftArrow) ? 1 : 0);
            if (name == "Vertical") return (held.Contains(KeyCode.UpArrow) ? 1 : 0) - (held.Contains(KeyCode.DownArrow) ? 1 : 0);
            // An axis that is neither set nor one of these two gives 0 here, and GetButton on an
            // unknown name gives false. Unity throws for an axis or button that is not set up.
            return 0;
        }
        public static bool GetMouseButton(int button) { return mouseHeld[button]; }
        public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
        public static int touchCount { get { return touchList.Count; } }
        public static Touch GetTouch(int index) { return touchList[index]; }
        public static Touch[] touches { get { return touchList.ToArray(); } }
    }

    public static class PlayerPrefs
    {
        /// <summary>The file the values are kept in between starts; null keeps them in memory only.</summary>
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
        static Dictionary<string, object> values;
        static string loadedFrom;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null && loadedFrom == path) return values;
                values = new Dictionary<string, object>();
                loadedFrom = path;
                if (path != null && File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length < 3) continue;
                        string v = Uri.UnescapeDataString(p[2]);
                        values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                            : p[0] == "f" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
                    }
                return values;
            }
        }
        public static IDictionary<string, object> All { get { return Values; } }

        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }
        public static void Save()
        {
            if (path == null) return;
            File.WriteAllLines(path, Values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t"
                + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
        }
        /// <summary>Forgets the values held in memory (the file is read again on next use).</summary>
        public static void Reload() { values = null; }
    }
}
