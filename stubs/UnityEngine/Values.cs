// Stands in for Unity's engine API (UnityEngine), written from this project's calls: values, time, screen, input.
using System;

namespace UnityEngine;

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

    public override string ToString()
    {
        return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }
}

public struct Quaternion
{
    public static Quaternion identity = new Quaternion();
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
}

public enum KeyCode
{
    Space,
    Escape,
    LeftShift,
    Mouse0
}

public static class Input
{
    public static bool GetKeyDown(KeyCode key)
    {
        return Engine.pressed.Contains(key);
    }

    public static bool GetKey(KeyCode key)
    {
        return Engine.keys.Contains(key);
    }

    public static bool GetMouseButton(int button)
    {
        return GetKey(KeyCode.Mouse0 + button);
    }

    /// <summary>
    /// Gives the value set through Engine.Axis at once, or 0 for a name never set; Unity smooths
    /// keyboard axes and throws for an axis not set up.
    /// </summary>
    public static float GetAxis(string axisName)
    {
        float value;
        Engine.axes.TryGetValue(axisName, out value);
        return value;
    }
}

public static class Time
{
    public static float timeScale = 1;

    // One frame is 0.02 s of game time.
    public static float deltaTime
    {
        get { return 0.02f * timeScale; }
    }
}

public static class Screen
{
    public static int width = 1024;
    public static int height = 768;
    public static bool fullScreen;
    public static bool showCursor = true;

    /// <summary>
    /// The change applies at once; Unity switches the resolution when the current frame ends.
    /// </summary>
    public static void SetResolution(int width, int height, bool fullscreen)
    {
        Screen.width = width;
        Screen.height = height;
        fullScreen = fullscreen;
    }
}

public static class Application
{
    // The scene changes when the frame ends.
    public static void LoadLevel(string name)
    {
        Engine.nextScene = name;
    }

    public static void Quit()
    {
        Engine.quit = true;
    }
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}

public static class Random
{
    private static System.Random random = new System.Random();

    // min included, max left out
    public static int Range(int min, int max)
    {
        return random.Next(min, max);
    }
}
