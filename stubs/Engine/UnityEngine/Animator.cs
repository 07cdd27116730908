// Stands in for UnityEngine.Animator: an animation state machine; nothing plays here, so a trigger
// sets nothing off.
namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
        }
    }
}
