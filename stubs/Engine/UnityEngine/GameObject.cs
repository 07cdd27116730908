// Stands in for UnityEngine.GameObject: a named object holding components (its Transform first) and
// an active flag. Awake reaches a MonoBehaviour when its GameObject is first active in the hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Each new object registers with EngineLoop, which steps it and finds it; AddComponent and
    /// SetActive both run WakeHierarchy, which walks down the child transforms, and the lookups
    /// pass over components marked destroyed.
    /// </summary>
    public sealed class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        private bool active = true;
        /// <summary>
        /// Set by DontDestroyOnLoad: a scene load is to spare this object.
        /// </summary>
        internal bool keptOnLoad;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            EngineLoop.Register(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Unity sends OnEnable and OnDisable as the active state changes, but this stub sends
        /// nothing on deactivation and only Awake, once per script, on activation.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            WakeHierarchy();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            WakeHierarchy();
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component) && !component.destroyed)
                {
                    return component;
                }
            }
            return null;
        }

        public Component[] GetComponents(Type type)
        {
            return components.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
        }

        internal List<Component> Components
        {
            get { return components; }
        }

        /// <summary>
        /// Sends Awake to the scripts not yet awake here and below, where active in the hierarchy.
        /// </summary>
        internal void WakeHierarchy()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component component in components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && !behaviour.awake && !behaviour.destroyed)
                {
                    behaviour.awake = true;
                    EngineLoop.Send(behaviour, "Awake");
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.WakeHierarchy();
            }
        }

        internal GameObject CloneHierarchy(Transform parent)
        {
            GameObject clone = new GameObject(name);
            clone.active = active;
            clone.transform.parent = parent;
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localRotation = transform.localRotation;
            clone.transform.localScale = transform.localScale;
            foreach (Component component in components)
            {
                if (component != transform && !component.destroyed)
                {
                    Component copy = (Component)component.CloneComponent();
                    copy.gameObject = clone;
                    clone.components.Add(copy);
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.CloneHierarchy(clone.transform);
            }
            return clone;
        }
    }
}
