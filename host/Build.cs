/*
 * Builds the scene objects the host runs on. Make creates, parents, activates and tags a
 * GameObject, and Widget gives one a blank image, text and button. Fill uses reflection to give
 * each still-null public instance field of the handled types a placeholder. Filled joins Add and
 * Fill so a new script's placeholders sit under its own object, and Points, Prefab and Sound are
 * small wrappers over Make.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the Unity editor would hold for the scenes: objects made, parented and tagged, and
/// blank placeholders for the fields that only show art or text.
/// </summary>
public static class Build
{
    public static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        if (tag != null) go.tag = tag;
        return go;
    }

    public static GameObject Make(string name, Vector3 position, GameObject parent = null, string tag = null)
    {
        GameObject go = Make(name, parent, true, tag);
        // Set after parenting, so the position is local to the parent; at the root it is the world
        // position.
        go.transform.localPosition = position;
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

    /// <summary>A blank UI element: an image, a text and a button.</summary>
    public static GameObject Widget(string name, GameObject parent, bool active = true)
    {
        GameObject go = Make(name, parent, active);
        Add<Image>(go);
        Add<Text>(go);
        Add<Button>(go);
        return go;
    }

    /// <summary>Gives every empty public art, text, widget or point field of a script a placeholder.</summary>
    public static void Fill(Component script, GameObject parent)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // A field assigned before Fill keeps its value, so callers wire the objects they care
            // about first and let Fill cover the rest.
            if (f.GetValue(script) != null) continue;
            Type t = f.FieldType;
            // Only these seven field types get a value, and a field of any other type stays null.
            // Animator and Slider fields get the component added to a fresh widget, and a Sprite[]
            // gets three sprites named after the field with 0, 1 and 2 appended.
            if (t == typeof(GameObject)) f.SetValue(script, Widget(f.Name, parent));
            else if (t == typeof(Animator)) f.SetValue(script, Add<Animator>(Widget(f.Name, parent)));
            else if (t == typeof(Slider)) f.SetValue(script, Add<Slider>(Widget(f.Name, parent)));
            else if (t == typeof(Transform)) f.SetValue(script, Make(f.Name, parent).transform);
            else if (t == typeof(Sprite)) f.SetValue(script, new Sprite { name = f.Name });
            else if (t == typeof(Texture)) f.SetValue(script, new Texture { name = f.Name });
            else if (t == typeof(Sprite[])) f.SetValue(script, new[] { new Sprite { name = f.Name + "0" }, new Sprite { name = f.Name + "1" }, new Sprite { name = f.Name + "2" } });
        }
    }

    public static T Filled<T>(string name, GameObject parent) where T : Component
    {
        T script = Add<T>(Make(name, parent));
        // Passing the script's own object as parent puts its placeholders beneath it.
        Fill(script, script.gameObject);
        return script;
    }

    public static GameObject Prefab(GameObject go)
    {
        Engine.MakePrefab(go);
        return go;
    }

    public static Transform[] Points(string name, GameObject parent, params Vector3[] at)
    {
        GameObject group = Make(name, parent);
        var points = new Transform[at.Length];
        // The children are named name0, name1 and so on under one group object, and the array
        // keeps the order of at.
        for (int i = 0; i < at.Length; i++) points[i] = Make(name + i, at[i], group).transform;
        return points;
    }

    public static AudioSource Sound(string name)
    {
        return Add<AudioSource>(Make(name));
    }
}
