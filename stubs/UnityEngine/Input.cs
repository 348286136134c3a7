// Stands in for Unity's input, time, screen and maths: the console's commands set the keys and the accelerometer.
using System;

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 acceleration = new Vector3(0, 0, -1);

        public static bool GetKey(KeyCode key)
        {
            // Here GetKey is true only in the one frame of a key command, like GetKeyDown, while
            // Unity's GetKey stays true as long as the key is held.
            return GetKeyDown(key.ToString());
        }

        public static bool GetKeyDown(string name)
        {
            return string.Equals(Engine.key, name, StringComparison.OrdinalIgnoreCase);
        }
    }

    public enum KeyCode
    {
        Escape,
        Space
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

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    // A portrait phone's screen.
    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;
    }
}
