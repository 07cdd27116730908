using UnityEngine;

namespace Hello.Validation
{
    /// <summary>
    /// A script that looks up its parts when it wakes: Awake runs the validation, whose
    /// OnValidateComponent finds them with GetElement.
    /// </summary>
    public class ValidatableMonoBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
            Validate(new ValidationResultHandler());
        }

        protected virtual void Validate(ValidationResultHandler pResultHandler)
        {
            OnValidateComponent(pResultHandler);
        }

        protected virtual void OnValidateComponent(ValidationResultHandler pResultHandler)
        {
        }

        /// <summary>
        /// The T on the object at path, inactive objects included, or null. "*/A/B" is the first
        /// object named A at any depth below that has the path B under it; a path without "*/" is
        /// relative to this object.
        /// </summary>
        public T GetElement<T>(string path) where T : Component
        {
            Transform found = path.StartsWith("*/") ? FindBelow(transform, path.Substring(2)) : transform.Find(path);
            return found == null ? null : found.GetComponent<T>();
        }

        private static Transform FindBelow(Transform parent, string path)
        {
            int slash = path.IndexOf('/');
            string name = slash < 0 ? path : path.Substring(0, slash);
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                Transform found = child.name != name ? null : (slash < 0 ? child : child.Find(path.Substring(slash + 1)));
                if (found == null)
                {
                    found = FindBelow(child, path);
                }
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
