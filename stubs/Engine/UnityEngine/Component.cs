// Stands in for UnityEngine.Component: a part of a GameObject; its name is the GameObject's name.
using System;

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

        public Component GetComponent(Type type)
        {
            return gameObject == null ? null : gameObject.GetComponent(type);
        }

        public Component[] GetComponents(Type type)
        {
            return gameObject == null ? new Component[0] : gameObject.GetComponents(type);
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
