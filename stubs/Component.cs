// Stand-in for UnityEngine.Component.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken;
        internal bool started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string t)
        {
            return gameObject.CompareTag(t);
        }

        internal virtual Component CopyTo(GameObject owner)
        {
            // A shallow copy: arrays and lists stay shared, unlike Unity's Instantiate.
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.awoken = c.started = c.destroyed = false;
            return c;
        }
    }
}
