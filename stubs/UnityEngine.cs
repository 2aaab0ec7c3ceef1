// Stand-in for the Unity engine (UnityEngine): the plain types, math, logging, time, screen and
// saved game that the game's code calls, with nothing of the engine behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null reference tests false here; in Unity a destroyed object also tests false.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null);
        }
    }

    public class MonoBehaviour : Object
    {
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class TextAsset : Object
    {
        public byte[] bytes;
        public string text;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource
    {
        /// <summary>
        /// Prints the clip's name and ignores the position, unlike Unity, which plays the clip from
        /// a temporary object placed at that point.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("[sound] " + clip.name);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero { get { return new Vector2(0f, 0f); } }

        /// <summary>
        /// Compares floats exactly, unlike Unity, whose Vector2 equality treats vectors within a
        /// tiny distance of each other as equal.
        /// </summary>
        public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector2 && this == (Vector2)other; }
        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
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

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
    }

    // Carries the 2D transform that the GUI uses: x' = m00 x + m01 y + m03, y' = m10 x + m11 y + m13.
    public struct Matrix4x4
    {
        public float m00;
        public float m01;
        public float m03;
        public float m10;
        public float m11;
        public float m13;

        public static Matrix4x4 identity
        {
            get
            {
                Matrix4x4 m = new Matrix4x4();
                m.m00 = 1f;
                m.m11 = 1f;
                return m;
            }
        }

        public bool isIdentity
        {
            get { return m00 == 1f && m01 == 0f && m03 == 0f && m10 == 0f && m11 == 1f && m13 == 0f; }
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            Matrix4x4 m = new Matrix4x4();
            m.m00 = a.m00 * b.m00 + a.m01 * b.m10;
            m.m01 = a.m00 * b.m01 + a.m01 * b.m11;
            m.m03 = a.m00 * b.m03 + a.m01 * b.m13 + a.m03;
            m.m10 = a.m10 * b.m00 + a.m11 * b.m10;
            m.m11 = a.m10 * b.m01 + a.m11 * b.m11;
            m.m13 = a.m10 * b.m03 + a.m11 * b.m13 + a.m13;
            return m;
        }

        public Vector3 MultiplyPoint(Vector3 point)
        {
            return new Vector3(m00 * point.x + m01 * point.y + m03, m10 * point.x + m11 * point.y + m13, point.z);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }

        public float this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return r;
                    case 1: return g;
                    case 2: return b;
                    case 3: return a;
                    default: throw new IndexOutOfRangeException("Invalid Color index " + index);
                }
            }
            set
            {
                switch (index)
                {
                    case 0: r = value; break;
                    case 1: g = value; break;
                    case 2: b = value; break;
                    case 3: a = value; break;
                    default: throw new IndexOutOfRangeException("Invalid Color index " + index);
                }
            }
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("[error] " + message);
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Max(float a, float b) { return a > b ? a : b; }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static float Clamp01(float value) { return value < 0f ? 0f : (value > 1f ? 1f : value); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
    }

    public static class Time
    {
        // The host sets it before each frame.
        public static float deltaTime;
    }

    public static class Screen
    {
        /// <summary>
        /// These stay fixed at 800 by 480 unless code assigns them, unlike Unity, where
        /// Screen.width and Screen.height report the real screen and are read-only.
        /// </summary>
        public static int width = 800;
        public static int height = 480;
    }

    // The saved game, held in memory.
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> sValues = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return sValues.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value) { sValues[key] = value; }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return sValues.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetString(string key, string value) { sValues[key] = value; }
        public static bool HasKey(string key) { return sValues.ContainsKey(key); }
        public static void DeleteAll() { sValues.Clear(); }
    }
}
