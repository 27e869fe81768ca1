// stand-in for Unity's math types: Vector3, Quaternion, Color, Bounds and Mathf
using System;
using System.Globalization;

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
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public float sqrMagnitude => x * x + y * y + z * z;
        public float magnitude => MathF.Sqrt(sqrMagnitude);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(MathF.Min(a.x, b.x), MathF.Min(a.y, b.y), MathF.Min(a.z, b.z));
        public static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(MathF.Max(a.x, b.x), MathF.Max(a.y, b.y), MathF.Max(a.z, b.z));

        // a critically damped spring toward target over about smoothTime seconds
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            float omega = 2f / MathF.Max(0.0001f, smoothTime);
            float step = omega * Time.deltaTime;
            float decay = 1f / (1f + step + 0.48f * step * step + 0.235f * step * step * step);
            Vector3 change = current - target;
            Vector3 temp = (currentVelocity + change * omega) * Time.deltaTime;
            currentVelocity = (currentVelocity - temp * omega) * decay;
            // Unlike Unity's SmoothDamp, there is no maxSpeed limit, the time step is always
            // Time.deltaTime, and nothing stops the result from overshooting the target.
            return target + (change + temp) * decay;
        }

        /// <summary>
        /// Trailing zeros are dropped here, so up prints (0, 1, 0), while Unity prints a fixed
        /// number of decimals.
        /// </summary>
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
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

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // degrees; turned about z, then x, then y, as Unity does
        public static Quaternion Euler(float x, float y, float z)
        {
            Quaternion About(float degrees, Vector3 axis)
            {
                float half = degrees * MathF.PI / 360f;
                return new Quaternion(axis.x * MathF.Sin(half), axis.y * MathF.Sin(half), axis.z * MathF.Sin(half), MathF.Cos(half));
            }
            return About(y, Vector3.up) * About(x, new Vector3(1, 0, 0)) * About(z, Vector3.forward);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(turned.x, turned.y, turned.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        // values are kept as given, with no clamping
        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);
        public static Color cyan => new Color(0, 1, 1);

        /// <summary>
        /// This prints the raw floats, while Unity prints an RGBA prefix and a fixed number of
        /// decimals.
        /// </summary>
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", r, g, b, a);
    }

    public struct Bounds
    {
        Vector3 min, max;

        public Bounds(Vector3 center, Vector3 size)
        {
            min = center - size / 2;
            max = center + size / 2;
        }

        public Vector3 center => (min + max) / 2;
        public Vector3 size => max - min;

        public void Encapsulate(Vector3 point)
        {
            min = Vector3.Min(min, point);
            max = Vector3.Max(max, point);
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }
}
