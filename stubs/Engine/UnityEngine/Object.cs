// Stands in for UnityEngine.Object: the base of everything the engine owns. A destroyed object
// compares equal to null and tests false, as in the engine.
using System;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Takes effect at the end of the current frame (EngineLoop.Step).
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                EngineLoop.DestroyAtEndOfFrame(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? (target as Component)?.gameObject;
            if (gameObject != null)
            {
                gameObject.keptOnLoad = true;
            }
        }

        /// <summary>
        /// The first live component of the type on an active GameObject, or null.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject gameObject in EngineLoop.GameObjects())
            {
                if (gameObject.activeInHierarchy)
                {
                    Component found = gameObject.GetComponent(type);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        /// <summary>
        /// The component's GameObject is cloned with its whole hierarchy (named "X(Clone)"); the
        /// clone's component of the same type is returned. References between the clone's parts are
        /// not remapped.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Component
        {
            GameObject clone = original.gameObject.CloneHierarchy(null);
            clone.name = original.gameObject.name + "(Clone)";
            clone.WakeHierarchy();
            return (T)clone.GetComponent(original.GetType());
        }

        private static bool IsNull(Object obj)
        {
            return ReferenceEquals(obj, null) || obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
            {
                return IsNull(a) && IsNull(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return !IsNull(obj);
        }

        public override bool Equals(object other)
        {
            return other is Object && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }
}
