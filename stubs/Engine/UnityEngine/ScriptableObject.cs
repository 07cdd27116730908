// Stands in for UnityEngine.ScriptableObject: a data asset, made by CreateInstance or by
// Resources.Load from a JSON file.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)Activator.CreateInstance(typeof(T), true);
        }
    }
}
