// Stand-in for UnityEngine.Object (Unity is not to be had here): a destroyed object compares equal to null.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        static bool Dead(Object o)
        {
            return o is null || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return a is null || b is null ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The first component of that type on an active object of the scene, or null.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in UnityHost.objects)
            {
                if (go.activeInHierarchy)
                {
                    Component c = go.GetComponent(type);
                    if (c != null) return c;
                }
            }
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        /// <summary>
        /// A live copy of the object and its children; references inside the copied tree point to the copies.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = original.Clone(copies);
            foreach (Component c in copies.Values.OfType<Component>())
            {
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(UnityHost.Fields | System.Reflection.BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object r && copies.TryGetValue(r, out Object n)) f.SetValue(c, n);
                    }
                }
            }
            if (UnityHost.live && copy.activeSelf) copy.Activate(true);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                if (UnityHost.live && go.activeInHierarchy) go.Activate(false);
                go.Remove();
            }
            obj.destroyed = true;
        }
    }
}
