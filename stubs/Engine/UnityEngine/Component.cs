// Stands in for UnityEngine.Component: a part of a GameObject; its name is the GameObject's name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject == null ? null : gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject == null ? base.name : gameObject.name; }
            set
            {
                if (gameObject == null)
                {
                    base.name = value;
                }
                else
                {
                    gameObject.name = value;
                }
            }
        }

        public T GetComponent<T>()
        {
            return gameObject == null ? default(T) : gameObject.GetComponent<T>();
        }

        public Component[] GetComponents(Type type)
        {
            return gameObject == null ? new Component[0] : gameObject.GetComponents(type);
        }

        /// <summary>
        /// The components of type T here and below, depth first; those on inactive GameObjects only
        /// when includeInactive is set.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            AddComponentsInChildren(transform, includeInactive, found);
            return found.ToArray();
        }

        private static void AddComponentsInChildren<T>(Transform parent, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !parent.gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in parent.GetComponents(typeof(T)))
            {
                found.Add((T)(object)component);
            }
            for (int i = 0; i < parent.childCount; i++)
            {
                AddComponentsInChildren(parent.GetChild(i), includeInactive, found);
            }
        }

        /// <summary>
        /// The first component of type T here or on the nearest parent that has one, or null.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T component = t.GetComponent<T>();
                if (component != null)
                {
                    return component;
                }
            }
            return default(T);
        }

        internal Component CloneComponent()
        {
            Component copy = (Component)MemberwiseClone();
            MonoBehaviour behaviour = copy as MonoBehaviour;
            if (behaviour != null)
            {
                behaviour.awake = false;
                behaviour.started = false;
            }
            return copy;
        }
    }
}
