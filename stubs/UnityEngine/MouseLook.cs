// Stands in for MouseLook, Unity's Standard Assets script: src/ only switches it on and off.
using UnityEngine;

/// <summary>
/// Empty here; the real script turns the view with the mouse.
/// </summary>
public class MouseLook : MonoBehaviour
{
}
