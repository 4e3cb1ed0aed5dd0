using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The editor's inspector: reads and writes a component's fields by name, private and nested ones too.
/// </summary>
public static class Inspector
{
    static readonly Assembly[] assemblies = { typeof(GControler).Assembly, typeof(GameObject).Assembly };

    public static Type FindType(string name)
    {
        return assemblies.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name)
            ?? throw new ArgumentException("unknown type " + name);
    }

    /// <summary>
    /// The active component of the type named before the first dot, as FindObjectOfType finds it.
    /// </summary>
    public static Component Find(string typeName)
    {
        return (Component)UnityEngine.Object.FindObjectOfType(FindType(typeName))
            ?? throw new ArgumentException("no active " + typeName);
    }

    static FieldInfo Field(object target, string name)
    {
        return target.GetType().GetField(name, UnityHost.Fields)
            ?? throw new ArgumentException("unknown field " + name);
    }

    public static object Parse(string text, Type type)
    {
        return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    public static void Set(object target, string field, object value)
    {
        Field(target, field).SetValue(target, value);
    }

    /// <summary>
    /// Writes the value at the path; a struct on the way is written back to its owner.
    /// </summary>
    public static void SetPath(object target, string[] path, string text)
    {
        FieldInfo f = Field(target, path[0]);
        if (path.Length == 1)
        {
            f.SetValue(target, Parse(text, f.FieldType));
            return;
        }
        object inner = f.GetValue(target);
        SetPath(inner, path.Skip(1).ToArray(), text);
        f.SetValue(target, inner);
    }

    /// <summary>
    /// Reads the value at the path; a property such as a Text's text or a transform's position is read too, and an array's element by its index.
    /// </summary>
    public static object GetPath(object target, string[] path)
    {
        return path.Aggregate(target, (owner, name) =>
        {
            if (owner is System.Collections.IList list && int.TryParse(name, out int index)) return list[index];
            PropertyInfo p = owner.GetType().GetProperty(name);
            return p != null ? p.GetValue(owner) : Field(owner, name).GetValue(owner);
        });
    }
}
