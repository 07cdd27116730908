/*
 * A leaf that locks the given selector with the current state and succeeds; selectors that check
 * locks then count that selector as Fail until its ClearLock sees another state.
 */
namespace behavior
{
    public class LockNode<T> : Node<T>
    {
        Selector<T> parent;

        public LockNode(Selector<T> pParent)
	    {
            this.parent = pParent;
        }

        public override void Reset()
        {            
        }

        public override void ClearLock(T state)
        {
        }

        public override Result Update(T state)
        {
            parent.Lock(state);
            return Result.Success;
        }
    }
}
