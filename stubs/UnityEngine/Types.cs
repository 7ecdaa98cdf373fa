// Stand-in for the Unity engine's value types and static services that the game's scripts call.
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

        public static float Distance(Vector3 a, Vector3 b) =>
            (float)System.Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    public struct Quaternion
    {
        /// <summary>
        /// All components are zero here; Unity's identity has w set to 1.
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
    }

    public static class Mathf
    {
        public static int Max(int a, int b) => System.Math.Max(a, b);
        public static float Max(float a, float b) => System.Math.Max(a, b);
        public static int Min(int a, int b) => System.Math.Min(a, b);
        public static float Round(float f) => (float)System.Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The int max is left out, the float max is in.
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * (float)(random.Next() / (double)(int.MaxValue - 1));
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 here; in Unity it is the current screen or window width in pixels.
        /// </summary>
        public static int width => 1920;
    }

    public static class Cursor
    {
        public static bool visible;
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }
}
