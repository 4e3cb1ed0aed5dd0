// Stand-in for UnityEngine.GameObject: components, tags, active state through parents and the lifecycle calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        /// <summary>
        /// This stub accepts any string as a tag, unlike Unity, which throws when a tag is not
        /// defined in the Tag Manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent<Transform>();
            UnityHost.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            if (c is Transform t)
            {
                // A RectTransform takes the place of the plain Transform, as in Unity.
                if (transform != null) components.Remove(transform);
                components.Insert(0, t);
                transform = t;
            }
            else
            {
                components.Add(c);
            }
            if (UnityHost.live && activeInHierarchy) UnityHost.Wake(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public bool CompareTag(string t)
        {
            return tag == t;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (UnityHost.live && was != activeInHierarchy) Activate(value);
        }

        /// <summary>
        /// Calls Awake and OnEnable (or OnDisable) on this object and the children whose state follows it.
        /// </summary>
        internal void Activate(bool on)
        {
            foreach (Component c in components.ToArray())
            {
                if (on) UnityHost.Wake(c);
                else if (c is Behaviour b && b.enabled) UnityHost.Call(c, "OnDisable");
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) child.gameObject.Activate(on);
            }
        }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string t)
        {
            return UnityHost.objects.Where(go => go.activeInHierarchy && go.tag == t).ToArray();
        }

        /// <summary>
        /// Calls the method on every component of this object that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                UnityHost.Call(c, methodName, value);
            }
        }

        internal GameObject Clone(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copies[this] = copy;
            copy.components.Clear();
            foreach (Component c in components)
            {
                Component cc = c.CopyTo(copy);
                copies[c] = cc;
                copy.components.Add(cc);
            }
            copy.transform = (Transform)copy.components[0];
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(copies).transform.SetParent(copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Takes this object and its children out of the scene.
        /// </summary>
        internal void Remove()
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
            transform.SetParent(null);
            UnityHost.objects.Remove(this);
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
        }
    }
}
