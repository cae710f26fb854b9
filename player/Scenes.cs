using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes, built in code as the editor would have saved them: objects, components and the
/// serialized fields the scripts read.
/// </summary>
public static partial class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Intro", BuildIntro);
        Engine.RegisterScene("Menu", BuildMenu);
        RegisterLevels();
    }

    static void BuildIntro()
    {
        Add<DontDestroyOnLoad>("DontDestroyOnLoad");
        BuildPersistent();
    }

    /// <summary>A new object with one component.</summary>
    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return (T)Add(typeof(T), name, parent);
    }

    static Component Add(Type type, string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        return go.AddComponent(type);
    }

    static GameObject Child(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Fills every unassigned serialized field of a scene script: a field whose type is a script of
    /// the scene points at that script, a GameObject or component gets a new object under
    /// <paramref name="parent"/>, a [Serializable] group gets an instance filled the same way, and
    /// an array gets the length <paramref name="lengths"/> gives for its name (none: empty).
    /// </summary>
    static void Fill(object target, Transform parent, Dictionary<string, int> lengths = null)
    {
        foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (field.IsDefined(typeof(HideInInspector)) || field.GetValue(target) != null || field.FieldType.IsValueType || field.FieldType == typeof(string))
            {
                continue;
            }
            if (field.FieldType.IsArray)
            {
                Type element = field.FieldType.GetElementType();
                int length = lengths != null && lengths.TryGetValue(field.Name, out int n) ? n : 0;
                Array array = Array.CreateInstance(element, length);
                for (int i = 0; i < length; i++)
                {
                    array.SetValue(Fresh(element, field.Name + "_" + i, parent, lengths), i);
                }
                field.SetValue(target, array);
            }
            else
            {
                field.SetValue(target, Fresh(field.FieldType, field.Name, parent, lengths));
            }
        }
    }

    static object Fresh(Type type, string name, Transform parent, Dictionary<string, int> lengths)
    {
        if (type == typeof(GameObject))
        {
            return Child(name, parent);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            Component inScene = typeof(MonoBehaviour).IsAssignableFrom(type)
                ? Resources.FindObjectsOfTypeAll<Component>().FirstOrDefault(c => c.GetType() == type)
                : null;
            return inScene ?? Add(type, name, parent);
        }
        if (type == typeof(Font))
        {
            return new Font(name);
        }
        if (type.IsDefined(typeof(SerializableAttribute)) && type.IsClass)
        {
            object group = Activator.CreateInstance(type);
            Fill(group, parent, lengths);
            return group;
        }
        return null;
    }
}
