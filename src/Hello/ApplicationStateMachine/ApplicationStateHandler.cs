/*
 * Drives one current state of type T. ChangeState ends the old state, raises StateExitHandler,
 * swaps in the new state, raises StateInitHandler and then calls OnBegin, so init listeners see
 * the new state before its OnBegin runs. Update forwards to the current state and does nothing
 * before the first change.
 */
using System;
using UnityEngine;

namespace Hello.ApplicationStateMachine
{
    public class ApplicationStateHandler <T> where T : ApplicationState
    {
        public event Action<T> StateInitHandler;
        public event Action<T> StateExitHandler;

        public T currentState;

        public ApplicationStateHandler()
        {
        }

        public void Update()
        {
            if (currentState != null)
            {
                currentState.OnUpdate();
            }
        }

        /// <summary>
        /// pState must not be null, because its type name is logged before anything else happens.
        /// </summary>
        public void ChangeState(T pState)
        {
            Debug.Log("new state " + pState.GetType().Name);
            if (currentState != null)
            {
                currentState.OnEnd();
                if (StateExitHandler != null)
                {
                    StateExitHandler(currentState);
                }
            }

            currentState = pState;
            if (StateInitHandler != null)
            {
                StateInitHandler(currentState);
            }
            
            currentState.OnBegin();
        }
    }
}
