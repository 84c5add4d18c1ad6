// Not Unity's API: the stand-in's own handle, through which a program plays the engine player's part.
// It builds scenes, steps frames, takes input and keeps what the GUI drew.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

    public static string scene;

    public static bool quit;

    // Unscaled time since the start, in seconds.
    public static float time;

    public static List<GameObject> roots = new List<GameObject>();

    public static List<Tuple<string, string, Rect>> controls = new List<Tuple<string, string, Rect>>();

    internal static string nextScene;

    internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

    internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

    internal static Dictionary<string, float> axes = new Dictionary<string, float>();

    internal static bool clicked;

    internal static float clickX;

    internal static float clickY;

    private static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

    // Unity's state as the player has it at start, then the scene.
    public static void Start(string name)
    {
        Time.timeScale = 1;
        Screen.SetResolution(1024, 768, false);
        Screen.showCursor = true;
        AudioListener.volume = 1;
        keys.Clear();
        axes.Clear();
        quit = false;
        time = 0;
        Load(name);
    }

    public static void Key(KeyCode key, bool down)
    {
        if (down && keys.Add(key))
        {
            pressed.Add(key);
        }
        if (!down)
        {
            keys.Remove(key);
        }
    }

    public static void Axis(string name, float value)
    {
        axes[name] = value;
    }

    // A left click for the next frame, at a point on the screen.
    public static void Click(float x, float y)
    {
        clicked = true;
        clickX = x;
        clickY = y;
    }

    public static IEnumerable<GameObject> Objects()
    {
        return roots.SelectMany(Tree).ToList();
    }

    public static void Frame()
    {
        List<MonoBehaviour> scripts = Objects().SelectMany(found => found.components.OfType<MonoBehaviour>()).ToList();
        foreach (MonoBehaviour script in scripts.Where(script => script.enabled && !script.started).ToList())
        {
            script.started = true;
            Send(script, "Start");
        }
        foreach (MonoBehaviour script in scripts.Where(script => script.enabled && script.started))
        {
            Send(script, "Update");
        }
        controls.Clear();
        // OnGUI runs once a frame here, after every Update; Unity calls it at least twice a frame,
        // for layout and repaint, and again for each input event.
        foreach (MonoBehaviour script in scripts.Where(script => script.enabled))
        {
            Send(script, "OnGUI");
        }
        clicked = false;
        pressed.Clear();
        // Engine.time advances 0.02 each frame whatever Time.timeScale is, unlike Unity's real
        // clock.
        time += 0.02f;
        if (nextScene != null)
        {
            Load(nextScene);
        }
    }

    internal static void Send(GameObject target, string message)
    {
        foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
        {
            Send(script, message);
        }
    }

    private static void Send(MonoBehaviour script, string message)
    {
        Tuple<Type, string> key = Tuple.Create(script.GetType(), message);
        MethodInfo method;
        if (!methods.TryGetValue(key, out method))
        {
            method = methods[key] = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
        if (method != null)
        {
            method.Invoke(script, null);
        }
    }

    private static void Load(string name)
    {
        roots.Clear();
        nextScene = null;
        scene = name;
        scenes[name]();
    }

    private static IEnumerable<GameObject> Tree(GameObject root)
    {
        return new[] { root }.Concat(root.transform.children.SelectMany(child => Tree(child.gameObject)));
    }
}
