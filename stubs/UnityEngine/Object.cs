// Stands in for Unity's engine API (UnityEngine), written from this project's calls: objects, components, scripts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public string name;

    // A copy of a prefab, its components and children; it stands in the scene at position.
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = ((GameObject)original).Copy();
        copy.name = original.name + "(Clone)";
        copy.transform.position = position;
        Engine.roots.Add(copy);
        return copy;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";

    public Transform transform;

    internal List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public T GetComponentInChildren<T>() where T : Component
    {
        return GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
    }

    public static GameObject FindGameObjectWithTag(string tag)
    {
        return Engine.Objects().FirstOrDefault(found => found.tag == tag);
    }

    internal GameObject Copy()
    {
        GameObject copy = new GameObject(name);
        copy.tag = tag;
        copy.transform.position = transform.position;
        foreach (Component component in components.Where(component => !(component is Transform)))
        {
            component.CopyTo(copy);
        }
        foreach (Transform child in transform.children)
        {
            child.gameObject.Copy().transform.parent = copy.transform;
        }
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform
    {
        get { return gameObject.transform; }
    }

    public T GetComponent<T>() where T : Component
    {
        return gameObject.GetComponent<T>();
    }

    // The copy keeps the field values.
    internal void CopyTo(GameObject copy)
    {
        // MemberwiseClone copies fields shallowly, so a reference to another object of the copied
        // prefab still points at the prefab's object; Unity's Instantiate points it at the copy.
        Component component = (Component)MemberwiseClone();
        component.gameObject = copy;
        copy.components.Add(component);
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;
}

public class Transform : Component
{
    private Vector3 local;

    private Transform parentTransform;

    internal List<Transform> children = new List<Transform>();

    // In the world: a child moves with its parent.
    public Vector3 position
    {
        get { return parentTransform == null ? local : parentTransform.position + local; }
        set { local = parentTransform == null ? value : value - parentTransform.position; }
    }

    public Transform parent
    {
        get { return parentTransform; }
        // A null parent throws here, where Unity detaches the transform; the old parent also keeps
        // this one in its children.
        set
        {
            Vector3 world = position;
            parentTransform = value;
            value.children.Add(this);
            position = world;
        }
    }

    // Nothing rotates here.
    public Vector3 TransformDirection(Vector3 direction)
    {
        return direction;
    }
}
