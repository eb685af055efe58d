// Stand-in for Unity's static services (Time, Input, Screen, Application, PlayerPrefs, Debug, GUI)
// and the small types they take: only the members that the scripts and the host call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        // One frame's step, scaled.
        public static float deltaTime { get { return Host.step * timeScale; } }
    }

    public enum KeyCode { W, S, UpArrow, DownArrow, M, Escape, Menu }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static Touch[] fingers = new Touch[0];

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static int touchCount { get { return fingers.Length; } }
        public static Touch[] touches { get { return fingers; } }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout { get; set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        // The level changes at the end of the frame.
        public static void LoadLevel(int index) { Host.nextLevel = index; }
        public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(Host.levels, name)); }

        // There is no browser: the address is printed.
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }

        public static void Quit()
        {
            Host.Send("OnApplicationQuit");
            Host.quit = true;
        }
    }

    // Kept as "key=value" lines in a small text file.
    public static class PlayerPrefs
    {
        public static string file = "PlayerPrefs.txt";

        public static float GetFloat(string key)
        {
            float value;
            return Read().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetFloat(string key, float value)
        {
            Dictionary<string, float> prefs = Read();
            prefs[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, float> pref in prefs)
                lines.Add(pref.Key + "=" + pref.Value.ToString(CultureInfo.InvariantCulture));
            File.WriteAllLines(file, lines);
        }

        static Dictionary<string, float> Read()
        {
            Dictionary<string, float> prefs = new Dictionary<string, float>();
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    int at = line.IndexOf('=');
                    prefs[line.Substring(0, at)] = float.Parse(line.Substring(at + 1), CultureInfo.InvariantCulture);
                }
            return prefs;
        }
    }

    public static class Debug
    {
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public class GUISkin : Object { }

    public class GUIStyle
    {
        public RectOffset border;
    }

    // What OnGUI drew in a frame: a label's text or a button's texture name, and its rect.
    public class Drawn
    {
        public bool button;
        public string text;
        public Rect rect;
    }

    public static class GUI
    {
        public static GUISkin skin;
        internal static Vector2? click;

        // True in the frame whose click lands inside; the first button that holds the click takes it.
        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            Host.drawn.Add(new Drawn { button = true, text = image.name, rect = position });
            if (click == null || !position.Contains(click.Value))
                return false;
            click = null;
            return true;
        }

        public static void Label(Rect position, string text)
        {
            Host.drawn.Add(new Drawn { text = text, rect = position });
        }
    }
}
