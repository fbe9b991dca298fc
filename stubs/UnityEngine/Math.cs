// Stand-in for the Unity engine's Vector3, Quaternion, Mathf and Random: only the members that
// src/ calls. Quaternion keeps Euler angles, in degrees.
using System;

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

        internal float magnitude => (float)Math.Sqrt(Dot(this, this));

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        Vector3 euler;

        /// <summary>Angles are kept within 0 to 360, as Unity reports them.</summary>
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { euler = new Vector3(Repeat(x), Repeat(y), Repeat(z)) };

        internal static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        public Vector3 eulerAngles => euler;

        /// <summary>Where the z axis points after turning by x (pitch), then y (yaw).</summary>
        internal Vector3 forward
        {
            get
            {
                double pitch = euler.x * Math.PI / 180, yaw = euler.y * Math.PI / 180;
                return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch),
                    (float)(Math.Cos(yaw) * Math.Cos(pitch)));
            }
        }

        static float Repeat(float angle) => ((angle % 360) + 360) % 360;
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
    }

    public static class Random
    {
        /// <summary>From min up to max, max left out.</summary>
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }
}
