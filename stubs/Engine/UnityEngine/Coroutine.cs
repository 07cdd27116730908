// Stands in for UnityEngine.Coroutine and WaitForSeconds: what a coroutine yields.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// A running routine: a stack of the nested IEnumerators it is inside.
    /// </summary>
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal bool done;
        private readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
        private float resumeTime;
        private Coroutine awaited;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            routines.Push(routine);
        }

        /// <summary>
        /// Runs to the next yield that waits. An exception is logged and ends the routine.
        /// </summary>
        internal void Step()
        {
            if (done || Time.time < resumeTime || (awaited != null && !awaited.done))
            {
                return;
            }
            awaited = null;
            try
            {
                while (routines.Count > 0)
                {
                    IEnumerator top = routines.Peek();
                    if (!top.MoveNext())
                    {
                        routines.Pop();
                        continue;
                    }
                    object yielded = top.Current;
                    if (yielded is IEnumerator)
                    {
                        routines.Push((IEnumerator)yielded);
                        continue;
                    }
                    if (yielded is WaitForSeconds)
                    {
                        resumeTime = Time.time + ((WaitForSeconds)yielded).seconds;
                    }
                    else if (yielded is Coroutine && !((Coroutine)yielded).done)
                    {
                        awaited = (Coroutine)yielded;
                    }
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            done = true;
        }
    }
}
