/*
 * Turns a yes/no test into a node result: true gives Success, false gives Fail, never Running,
 * with no state to reset or unlock.
 */
using behavior;

namespace tkd_ai_brain
{
    public abstract class BoolNode<T> : Node<T> 
    {
        public abstract bool EvaluateBool(T state);

        public override void Reset()
        {
            
        }

        public override void ClearLock(T state)
        {
        }

        public override Result Update(T state)
        {
            return this.EvaluateBool(state) ? Result.Success : Result.Fail;
        }
    }
}
