/*
 * Wraps one child and swaps its Success and Fail; Running passes through unchanged, so a running
 * child keeps the inverter running until it settles.
 */
namespace behavior
{
    public sealed class Inverter<T> : Node<T>, ITreeIterable<T>
    {
        Node<T> child;

        public System.Collections.Generic.IEnumerable<Node<T>> Nodes
        {
            get
            {
                return NodeHelper.Yield<Node<T>>(child);
            }
        }

        public Inverter(Node<T> pChild)
	    {
            this.child = pChild;
        }

        public override void Reset()
        {
            child.Reset();
        }

        /// <summary>
        /// Lock clearing is not passed on to the child, so locks held below an inverter are not
        /// cleared through it.
        /// </summary>
        public override void ClearLock(T state)
        {
        }

        public override Result Update(T state)
        {
            Result result = child.Update(state);
            if (result == Result.Success)
                result = Result.Fail;
            else if (result == Result.Fail)
                result = Result.Success;

            return result;
        }

        public override string ToString()
        {
            return string.Format("[Inverter:{0}]", child);
        }
    }
}
