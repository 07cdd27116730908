using System.Reflection;
using UnityEngine;

public static class ComponentExtension
{
    /// <summary>
    /// Adds a T to target with the fields of source copied over, those the engine's own base
    /// classes hold excepted.
    /// </summary>
    public static T AddComponent<T>(GameObject target, T source) where T : Component
    {
        T copy = target.AddComponent<T>();
        for (System.Type type = typeof(T); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                field.SetValue(copy, field.GetValue(source));
            }
        }
        return copy;
    }
}
