// Stands in for Unity's engine API (UnityEngine), written from this project's calls: the immediate-mode GUI.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class GUIStyle
{
}

public static class GUI
{
    private static Stack<Rect> groups = new Stack<Rect>();

    private static float left;

    private static float top;

    /// <summary>
    /// This only shifts later controls by the group's corner; Unity also clips them to the group's
    /// rect.
    /// </summary>
    public static void BeginGroup(Rect position)
    {
        groups.Push(position);
        left += position.x;
        top += position.y;
    }

    public static void EndGroup()
    {
        Rect group = groups.Pop();
        left -= group.x;
        top -= group.y;
    }

    public static void Label(Rect position, string text)
    {
        Draw("Label", position, text);
    }

    public static void Box(Rect position, string text)
    {
        Draw("Box", position, text);
    }

    /// <summary>
    /// The style is ignored here; Unity draws the box with it.
    /// </summary>
    public static void Box(Rect position, string text, GUIStyle style)
    {
        Draw("Box", position, text);
    }

    public static bool Button(Rect position, string text)
    {
        return Clicked(Draw("Button", position, text));
    }

    public static bool Toggle(Rect position, bool value, string text)
    {
        return Clicked(Draw("Toggle", position, text)) ? !value : value;
    }

    public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
    {
        Rect screen = Draw("HorizontalSlider", position, value.ToString());
        return Clicked(screen) ? leftValue + (Engine.clickX - screen.x) / screen.width * (rightValue - leftValue) : value;
    }

    // Records the control with its rect on the screen.
    private static Rect Draw(string kind, Rect position, string text)
    {
        Rect screen = new Rect(position.x + left, position.y + top, position.width, position.height);
        Engine.controls.Add(Tuple.Create(kind, text, screen));
        return screen;
    }

    // The first control under the click takes it; no later control sees it.
    private static bool Clicked(Rect screen)
    {
        if (Engine.clicked && Engine.clickX >= screen.x && Engine.clickX <= screen.x + screen.width && Engine.clickY >= screen.y && Engine.clickY <= screen.y + screen.height)
        {
            Engine.clicked = false;
            return true;
        }
        return false;
    }
}
