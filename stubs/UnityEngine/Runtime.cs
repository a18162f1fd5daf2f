// Stand-in for the Unity engine's runtime services: time, input, logging, application, saved preferences,
// resources, coroutine yields and the editor attributes the scripts carry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// This is fixed at 0.02 with no setter here; in Unity 0.02 is only the default, and
        /// scripts may change it.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { Escape, I }

    public class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
    }

    public class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, LinuxPlayer }

    public class Application
    {
        /// <summary>
        /// This is always LinuxPlayer here, whatever the host; Unity reports the platform the game
        /// actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static string persistentDataPath { get { return Engine.DataPath; } }

        public static void LoadLevel(string name) { Engine.LoadScene(name); }
        /// <summary>
        /// OpenURL only logs the link here; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application: opens " + url); }
        /// <summary>
        /// Quit only writes a log line, and the process goes on; a Unity player closes the
        /// application.
        /// </summary>
        public static void Quit() { Debug.Log("Application: quits"); }
    }

    public sealed class SystemInfo
    {
        public static string deviceModel { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
    }

    /// <summary>Preferences kept in memory and written to a file in the data folder on Save and at exit.</summary>
    public class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static PlayerPrefs() { AppDomain.CurrentDomain.ProcessExit += (s, e) => { if (values != null) Save(); }; }

        static string FilePath { get { return Path.Combine(Engine.DataPath, "PlayerPrefs.txt"); } }

        internal static void Reload() { values = null; }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath).Where(l => l.Contains('\t')))
                            values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out string v) && v.StartsWith("i:") ? int.Parse(v.Substring(2), CultureInfo.InvariantCulture) : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return Values.TryGetValue(key, out string v) && v.StartsWith("f:") ? float.Parse(v.Substring(2), CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = "i:" + value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Values[key] = "f:" + value.ToString("R", CultureInfo.InvariantCulture); }

        public static void Save()
        {
            Directory.CreateDirectory(Engine.DataPath);
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.resources.TryGetValue(path, out Object asset) ? asset : null; }
    }

    public enum FullScreenMovieControlMode { CancelOnInput, Hidden }

    public class Handheld
    {
        /// <summary>
        /// This only logs the path and mode and returns true, so no movie plays, unlike Unity on
        /// handheld devices, which plays the file full screen.
        /// </summary>
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Debug.Log("Handheld: plays movie " + path + " (" + controlMode + ")");
            return true;
        }
    }

    public class WWW
    {
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }

    public enum SendMessageOptions { DontRequireReceiver }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal object wait;
        internal int stepFrame;
        internal bool steppedAtEnd, done;
        internal float resumeAt;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }

    public sealed class WaitForFixedUpdate { }

    public class AsyncOperation
    {
        internal string sceneName;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public abstract class PropertyAttribute : Attribute { }

    public sealed class HideInInspector : Attribute { }

    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }

    public class SpaceAttribute : PropertyAttribute { public SpaceAttribute(float height) { } }

    public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }

    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }

    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}
