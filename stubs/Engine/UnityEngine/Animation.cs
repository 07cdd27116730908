// Stands in for UnityEngine.Animation, AnimationState, AnimationClip and WrapMode: the legacy
// animation component, its clip and the state of each clip by name. State only: nothing moves.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        ClampForever = 8,
    }

    public sealed class AnimationClip : Object
    {
    }

    public sealed class AnimationState
    {
        public float normalizedTime { get; set; }

        public float speed { get; set; } = 1f;

        public float weight { get; set; }

        public bool enabled { get; set; }
    }

    public sealed class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationClip clip { get; } = new AnimationClip();

        public WrapMode wrapMode { get; set; }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                if (!states.TryGetValue(name, out state))
                {
                    state = states[name] = new AnimationState();
                }
                return state;
            }
        }
    }
}
