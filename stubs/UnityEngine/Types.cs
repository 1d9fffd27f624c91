// Stand-in for the Unity engine (not Unity's code): values, bodies, colliders, input, time, the
// screen and the log, as far as src/ calls them.
using System;
using System.Collections.Generic;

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

        public static Vector3 zero => new Vector3(0, 0, 0);
        public float sqrMagnitude => x * x + y * y + z * z;
        public float magnitude => (float)Math.Sqrt(sqrMagnitude);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var gap = target - current;
            return gap.magnitude <= maxDistanceDelta ? target : current + gap / gap.magnitude * maxDistanceDelta;
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color yellow => new Color(1, 0.92156863f, 0.015686275f, 1);
        public static Color green => new Color(0, 1, 0, 1);

        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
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

        public override string ToString() => $"(x:{x:F2}, y:{y:F2}, width:{width:F2}, height:{height:F2})";
    }

    public class Texture2D : Object
    {
        readonly int width;
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color)
        {
            pixels[y * width + x] = color;
        }

        public Color GetPixel(int x, int y) => pixels[y * width + x];

        /// <summary>
        /// Does nothing here. In Unity, Apply uploads the set pixels to the GPU.
        /// </summary>
        public void Apply()
        {
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed here. In Unity, Screen.width and Screen.height are read-only and
        /// give the window's size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    /// <summary>
    /// Records what is drawn in the frame's OnGUI, so that the host can show it.
    /// </summary>
    public static class GUI
    {
        public static readonly List<(Rect position, Texture2D image)> drawn = new List<(Rect, Texture2D)>();

        public static void DrawTexture(Rect position, Texture2D image)
        {
            drawn.Add((position, image));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool hasQuit;

        /// <summary>
        /// Only sets the flag that the host loop reads. Unity closes the running player.
        /// </summary>
        public static void Quit()
        {
            hasQuit = true;
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)(generator.Next(int.MaxValue) / (double)(int.MaxValue - 1)) * (maxInclusive - minInclusive);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    /// <summary>
    /// The host sets the buttons held and the axes; a button is down on the first frame it is held.
    /// </summary>
    public static class Input
    {
        internal static HashSet<string> buttons = new HashSet<string>();
        internal static HashSet<string> previous = new HashSet<string>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void Set(IEnumerable<string> held, Dictionary<string, float> axisValues)
        {
            buttons = new HashSet<string>(held);
            previous = new HashSet<string>();
            axes = axisValues;
        }

        /// <summary>
        /// An unknown button name reads false here, whereas Unity throws an ArgumentException for a
        /// name not set up in the Input Manager.
        /// </summary>
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);

        public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName) && !previous.Contains(buttonName);

        /// <summary>
        /// The value comes back exactly as set, and an unknown axis gives 0. Unity smooths keyboard
        /// axes and throws for an undefined name.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
    }

    /// <summary>
    /// AddForce is one physics step of the force; each frame the body moves by its velocity and slows
    /// by its drag. No gravity and no solid collisions.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public float drag;

        public void AddForce(Vector3 force)
        {
            velocity += force * (0.02f / mass);
        }
    }

    /// <summary>
    /// A sphere of the given radius around its object's position.
    /// </summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }
}
