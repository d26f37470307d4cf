// Stand-in for Unity's engine (UnityEngine): vectors, rotations, colours and the math helpers the
// scripts call. Unity is not rebuilt; these follow its conventions (left-handed, degrees).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's structs, none of these define == or an Equals override, so comparisons such
    /// as Assert.Equal on a Color fall back to exact field-by-field equality.
    /// </summary>
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        /// <summary>
        /// Cross is internal here, while Unity's Vector3.Cross is public.
        /// </summary>
        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0 ? target : current + d / m * maxDistanceDelta;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Rotates z degrees about z, then x about x, then y about y, as Unity does.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            double r = Math.PI / 360;
            Quaternion qx = new Quaternion((float)Math.Sin(x * r), 0, 0, (float)Math.Cos(x * r));
            Quaternion qy = new Quaternion(0, (float)Math.Sin(y * r), 0, (float)Math.Cos(y * r));
            Quaternion qz = new Quaternion(0, 0, (float)Math.Sin(z * r), (float)Math.Cos(z * r));
            return qy * qx * qz;
        }
        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }

        public Vector3 eulerAngles
        {
            get
            {
                double m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
                double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
                return new Vector3(Degrees(Math.Asin(Math.Clamp(-m12, -1, 1))), Degrees(Math.Atan2(m02, m22)), Degrees(Math.Atan2(m10, m11)));
            }
        }

        static float Degrees(double radians)
        {
            // Each angle is rounded to four decimals before wrapping into [0, 360), which Unity
            // does not do; 359.99999 rounds to 360 and comes out as 0.
            return (float)((Math.Round(radians * 180 / Math.PI, 4) % 360 + 360) % 360);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static float MoveTowards(float current, float target, float maxDelta) =>
            Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        public static float LerpAngle(float a, float b, float t)
        {
            float d = ((b - a) % 360 + 360) % 360;
            if (d > 180) d -= 360;
            return a + d * Clamp01(t);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }
}
