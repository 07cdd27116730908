// Stands in for UnityEngine.Transform: the GameObject's place in the hierarchy (parent, children,
// lookup by name) and its local position, rotation and scale. A world position is the sum of the
// local positions up the hierarchy: rotation and scale do not carry over to the children.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        internal Transform()
        {
        }

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Detach();
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                gameObject.WakeHierarchy();
            }
        }

        internal void Detach()
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
                parentTransform = null;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Finds a child by name, or a descendant by a path of names separated by '/', inactive ones
        /// included; null when there is none.
        /// </summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.Find(child => child.name == part);
                if (current == null)
                {
                    return null;
                }
            }
            return current;
        }
    }
}
