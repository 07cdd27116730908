// Stands in for the engine's attributes: SerializeField (Resources.Load fills such fields) and
// CreateAssetMenu (an editor menu entry; nothing here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }

        public int order { get; set; }
    }
}
