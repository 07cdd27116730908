// Stands in for UnityEngine.MonoBehaviour: the base of scripts. EngineLoop sends it the messages
// Awake, Start, Update, OnDestroy and OnApplicationPause(bool), found by name at any access level,
// and runs its coroutines. Unlike the engine it may also be built with new, outside any GameObject.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awake;
        internal bool started;

        /// <summary>
        /// Runs the routine at once up to its first yield; EngineLoop resumes it each frame after
        /// Update. A yielded IEnumerator runs nested, a WaitForSeconds waits out its game time, a
        /// yielded Coroutine is waited for, and anything else waits one frame.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            coroutine.Step();
            if (!coroutine.done)
            {
                EngineLoop.AddCoroutine(coroutine);
            }
            return coroutine;
        }

        public void StopCoroutine(Coroutine coroutine)
        {
            if (coroutine != null)
            {
                coroutine.done = true;
            }
        }

        public void StopAllCoroutines()
        {
            EngineLoop.StopCoroutines(this);
        }
    }
}
