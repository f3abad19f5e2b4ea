// Stand-in for the Unity engine (not rebuilt): its values and static services, Vector3,
// Quaternion, Time, Random, Debug and Application, with the members the scripts in src/ call.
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

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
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

        // A turn about the vertical axis, then a tilt, so that forward points along the direction.
        public static Quaternion LookRotation(Vector3 forward)
        {
            double yaw = Math.Atan2(forward.x, forward.z) / 2;
            double pitch = Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
            return new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)),
                (float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 t = Cross(new Vector3(q.x, q.y, q.z), v) * 2;
            return v + t * q.w + Cross(new Vector3(q.x, q.y, q.z), t);
        }

        static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public static class Time
    {
        // Scaled seconds since the host began, kept in double so that waits add up exactly.
        internal static double now;
        public static float timeScale = 1f;
        public static float deltaTime => Host.FrameTime * timeScale;
        public static float time => (float)now;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The max is left out.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }

        // Clears the scene; the host then builds the level.
        public static void LoadLevel(int index)
        {
            Host.Clear();
            loadedLevel = index;
        }

        public static void Quit() => Host.quit = true;
    }
}
