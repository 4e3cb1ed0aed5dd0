// Stand-in for UnityEngine.Transform: world position and rotation, and the parent chain.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        /// <summary>
        /// Kept per object: moving a parent leaves its children's positions alone, unlike Unity.
        /// </summary>
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Transform parent { get; private set; }
        internal List<Transform> children = new List<Transform>();

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        internal override Component CopyTo(GameObject owner)
        {
            var t = (Transform)base.CopyTo(owner);
            t.parent = null;
            t.children = new List<Transform>();
            return t;
        }
    }
}
