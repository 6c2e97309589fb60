// Stand-in for Unity's value types and static services (Vector3, Color, Mathf, Random, Debug, Time,
// Input, PlayerPrefs, Application, Screen): only the members the game's scripts call. Not Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 one => new Vector3(1, 1, 1);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        // Spherical interpolation: the direction turns through the angle between a and b, the length
        // goes linearly from a's to b's.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            float ma = a.magnitude, mb = b.magnitude;
            if (ma < 1e-6f || mb < 1e-6f) return Lerp(a, b, t);
            Vector3 na = a / ma, nb = b / mb;
            float dot = Math.Clamp(na.x * nb.x + na.y * nb.y + na.z * nb.z, -1, 1);
            Vector3 ortho = nb - na * dot;
            if (ortho.magnitude < 1e-6f) return Lerp(a, b, t);
            double angle = Math.Acos(dot) * t;
            return (na * (float)Math.Cos(angle) + ortho / ortho.magnitude * (float)Math.Sin(angle)) * (ma + (mb - ma) * t);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);

        public static float Floor(float f) => (float)Math.Floor(f);
    }

    public static class Random
    {
        internal static System.Random source = new System.Random();

        // The max is left out; a range with nothing in it gives min.
        public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float deltaTime, timeScale = 1;
        internal static double time;
    }

    public enum KeyCode { Space, LeftArrow, RightArrow }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    // Kept in a file, one key=value a line, so that saved progress survives a restart. The file is
    // the setting PLAYERPREFS_FILE, by default playerprefs.txt in the user's application data.
    public static class PlayerPrefs
    {
        public static string FilePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "football-runner", "playerprefs.txt");

        static Dictionary<string, int> Read() => File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => Read().ContainsKey(key);

        public static int GetInt(string key) => Read().TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            var all = Read();
            all[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllLines(FilePath, all.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Player.pendingLevel = name;

        // The web page's part: each call is written as a line.
        public static void ExternalCall(string functionName, params object[] args) =>
            Console.WriteLine("ExternalCall " + functionName + (args.Length > 0 ? "(" + string.Join(", ", args) + ")" : ""));
    }

    public static class Screen
    {
        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool full)
        {
            fullScreen = full;
            Console.WriteLine("Screen " + width + "x" + height + (full ? " full screen" : " windowed"));
        }
    }
}
