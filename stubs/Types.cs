// Stand-in for the Unity engine's data types and services (UnityEngine): vectors, time, random,
// logging, saved prefs, input, camera, falling bodies, and plain-data sound and drawing parts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
        public static float Distance(Vector3 a, Vector3 b) { return Mathf.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z)); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 right { get { return new Vector2(1, 0); } }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
        public static float Distance(Vector2 a, Vector2 b) { return Vector3.Distance(a, b); }

        /// <summary>The unsigned angle in degrees between two directions.</summary>
        public static float Angle(Vector2 from, Vector2 to)
        {
            float d = Mathf.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
            return d == 0 ? 0 : (float)Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / d, -1, 1)) * Mathf.Rad2Deg;
        }
    }

    /// <summary>Kept as Euler angles: the stand-in draws nothing, it only holds the turn.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f;
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>The int form excludes max.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
        /// <summary>
        /// Unlike Unity, whose float Range can return max, this one never does, because NextDouble
        /// stays below 1.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float deltaTime { get { return Engine.deltaTime; } }
        /// <summary>
        /// Unity adds up each frame's real step, but here time is frames times the current step, so
        /// it tracks elapsed time only while the step stays fixed.
        /// </summary>
        public static float time { get { return Engine.frameCount * Engine.deltaTime; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>Saved in a file, one "key=value" a line, so a restart keeps them.</summary>
    public static class PlayerPrefs
    {
        static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        internal static Dictionary<string, int> values;

        /// <summary>The file; pointing it elsewhere reads that file from then on.</summary>
        public static string path
        {
            get { return file; }
            set { file = value; values = null; }
        }

        static Dictionary<string, int> Values()
        {
            return values ??= File.Exists(file)
                ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1], CultureInfo.InvariantCulture))
                : new Dictionary<string, int>();
        }

        public static int GetInt(string key, int defaultValue = 0) { return Values().TryGetValue(key, out int v) ? v : defaultValue; }

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            // Every SetInt rewrites the whole file, whereas Unity writes prefs to disk on Save or
            // on quit; this stub also stores only ints.
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>
        /// Unlike Unity, this prints the address instead of opening it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    /// <summary>Set by the host for one frame.</summary>
    public static class Input
    {
        internal static bool down;
        public static Vector3 mousePosition;
        /// <summary>
        /// Only button 0 can report a press here, while Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return down && button == 0; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Unity's main is the first enabled camera tagged MainCamera; this takes the first active
        /// object that holds any Camera and checks no tag.
        /// </summary>
        public static Camera main { get { return Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
        /// <summary>The stand-in's screen is in world units.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class AudioClip : Object { }

    /// <summary>A device stand-in: prints each clip it plays.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("[audio] " + clip.name);
        }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip oneShot) { Console.WriteLine("[audio] " + oneShot.name); }
    }

    public class Sprite : Object { }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
        public int sortingOrder;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }
}
