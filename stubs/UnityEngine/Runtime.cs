// Stand-in for the Unity engine (not Unity): math, random numbers, logging, input, settings, assets and quitting.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Mathf
    {
        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        internal static void LogException(Exception exception)
        {
            // Only the exception's type name and message are written, while Unity's LogException
            // also logs the stack trace.
            Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
        }
    }

    public enum KeyCode
    {
        Space
    }

    /// <summary>Keys by Unity's names ("space", "escape", "left", "mouse 0"); the host holds and lets go of them.</summary>
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static HashSet<string> before = new HashSet<string>();
        static HashSet<string> down = new HashSet<string>();
        static HashSet<string> up = new HashSet<string>();

        public static Vector3 mousePosition { get; set; }

        public static void SetKey(string name, bool pressed)
        {
            if (pressed)
            {
                held.Add(name);
            }
            else
            {
                held.Remove(name);
            }
        }

        internal static void NextFrame()
        {
            down = new HashSet<string>(held.Except(before));
            up = new HashSet<string>(before.Except(held));
            before = new HashSet<string>(held);
        }

        public static bool GetKey(string name)
        {
            return held.Contains(name);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key.ToString().ToLowerInvariant());
        }

        public static bool GetMouseButtonDown(int button)
        {
            return down.Contains("mouse " + button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return up.Contains("mouse " + button);
        }

        /// <summary>-1, 0 or 1 from the arrow keys.</summary>
        public static float GetAxisRaw(string axisName)
        {
            // Any axis name other than "Horizontal" reads up and down, and only the arrow keys
            // count. Unity's default axes also take A/D and W/S, and an axis that is not set up
            // throws.
            string negative = axisName == "Horizontal" ? "left" : "down";
            string positive = axisName == "Horizontal" ? "right" : "up";
            return (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);
        }
    }

    /// <summary>Kept in memory for one run of the game.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out string value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }
    }

    /// <summary>The assets that the host registered by name.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Add(Object asset)
        {
            assets[asset.name] = asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            return assets.TryGetValue(path, out Object asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }
}
