// Stands in for Unity's engine API (UnityEngine), written from this project's calls: colliders, the character controller, light.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Collider : Component
{
    public bool isTrigger;

    // A box centred on the transform.
    public Vector3 size;

    internal float Distance(Vector3 point)
    {
        Vector3 centre = transform.position;
        float x = Math.Max(Math.Abs(point.x - centre.x) - size.x / 2, 0);
        float y = Math.Max(Math.Abs(point.y - centre.y) - size.y / 2, 0);
        float z = Math.Max(Math.Abs(point.z - centre.z) - size.z / 2, 0);
        return (float)Math.Sqrt(x * x + y * y + z * z);
    }
}

public static class Physics
{
    public static Collider[] OverlapSphere(Vector3 position, float radius)
    {
        return Engine.Objects().SelectMany(found => found.components.OfType<Collider>()).Where(collider => collider.Distance(position) <= radius).ToArray();
    }
}

public class CharacterController : Collider
{
    private List<Collider> triggers = new List<Collider>();

    public Vector3 velocity { get; private set; }

    public bool isGrounded { get; private set; }

    // The ground is the plane y = 0.
    public void Move(Vector3 motion)
    {
        Vector3 start = transform.position;
        Vector3 end = start + motion;
        end.y = Math.Max(end.y, 0);
        transform.position = end;
        isGrounded = end.y <= 0;
        velocity = Time.deltaTime > 0 ? (end - start) * (1 / Time.deltaTime) : new Vector3();

        List<Collider> now = Physics.OverlapSphere(end, 0).Where(collider => collider.isTrigger).ToList();
        foreach (Collider entered in now.Except(triggers))
        {
            // Only the trigger's object gets the message, with no argument; Unity also sends it to
            // the moving object and passes the other collider.
            Engine.Send(entered.gameObject, "OnTriggerEnter");
        }
        triggers = now;
    }
}

public class Light : Behaviour
{
    public float range = 10;
}
