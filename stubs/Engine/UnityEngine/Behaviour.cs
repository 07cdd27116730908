// Stands in for UnityEngine.Behaviour: a component that can be switched off; a disabled script gets
// no Start or Update.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }
}
