// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: only the members that
// the project calls.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static float Magnitude(Vector3 a)
        {
            return (float)Math.Sqrt(Dot(a, a));
        }

        public static Vector3 Normalize(Vector3 a)
        {
            // A zero vector gives NaN components here, unlike Unity, which returns Vector3.zero
            // for a vector too short to normalize.
            return a * (1 / Magnitude(a));
        }

        public string ToString(string format)
        {
            return "(" + x.ToString(format) + ", " + y.ToString(format) + ", " + z.ToString(format) + ")";
        }

        public override string ToString()
        {
            return ToString("G4");
        }
    }

    public struct Color
    {
        public static readonly Color cyan = new Color();
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / Math.PI);
    }

    public static class Time
    {
        /// <summary>
        /// The length of the last frame in seconds; the host sets it.
        /// </summary>
        public static float deltaTime = 0.02f;
    }
}
