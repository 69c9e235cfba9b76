// Stands in for Unity's value types and static services: vectors, colours, time, screen,
// application, immediate-mode GUI buttons and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        /// <summary>Turns the forward axis to the direction, by yaw about the up axis and then pitch.</summary>
        public static Quaternion LookRotation(Vector3 direction)
        {
            double yaw = Math.Atan2(direction.x, direction.z) / 2;
            double pitch = -Math.Atan2(direction.y, Math.Sqrt(direction.x * direction.x + direction.z * direction.z)) / 2;
            float sy = (float)Math.Sin(yaw), cy = (float)Math.Cos(yaw), sp = (float)Math.Sin(pitch), cp = (float)Math.Cos(pitch);
            return new Quaternion(cy * sp, sy * cp, -sy * sp, cy * cp);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + 2w(q x v) + 2 q x (q x v)
            float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
            return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static Color red => new Color(1, 0, 0);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        internal string scene;
        internal LoadSceneMode mode;
        public float progress;
        public bool isDone;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        /// <summary>The last frame's length, scaled by timeScale.</summary>
        public static float deltaTime;
        public static float timeScale = 1;
        public static float realtimeSinceStartup;
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
        public static int RoundToInt(float value) => (int)Math.Round(value);
    }

    public static class Screen
    {
        public static int sleepTimeout;
        /// <summary>
        /// Fixed at 1920 in this stub, while Unity reports the height of the current screen in
        /// pixels.
        /// </summary>
        public static int height = 1920;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static string identifier = "com.DefaultCompany.Game";
        /// <summary>The scene loaded last in single mode.</summary>
        public static string loadedLevelName;

        public static void LoadLevel(string name) => SceneManager.LoadScene(name);

        /// <summary>
        /// Only logs the address in this stub, while Unity hands it to the platform to open.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Opening " + url);
    }

    public static class GUI
    {
        /// <summary>True once for a click that the host queued on this label.</summary>
        public static bool Button(Rect position, string text) => Engine.clicks.Remove(text);
    }

    /// <summary>Kept in memory; Save writes key=value lines to PlayerPrefs.txt, read back at the next start.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FileName)) return;
            foreach (string line in File.ReadAllLines(FileName))
                if (line.IndexOf('=') > 0) values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
        }

        public static int GetInt(string key, int defaultValue = 0) =>
            values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value.ToString();

        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out string value) ? value : defaultValue;

        public static void SetString(string key, string value) => values[key] = value;

        /// <summary>
        /// Nothing reaches the file except through this call, while Unity also writes its prefs to
        /// disk when the application quits.
        /// </summary>
        public static void Save() => File.WriteAllLines(FileName, values.Select(pair => pair.Key + "=" + pair.Value));

        public static void DeleteAll() => values.Clear();
    }
}
