/*
 * Implements the composite nodes of the behaviour tree. Selector<T> holds an ordered child list
 * and, while a child reports Running, the enumerator that reached it; on the next Update several
 * subclasses step it back with MovePrevious and re-run that child instead of starting over.
 * Priority selectors stop at the first child that succeeds, sequence-style ones at the first that
 * fails, and UntilSuccess reports Running until a child succeeds. Selectors that call EvaluateLock
 * count a child locked through a LockNode as failed.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace behavior
{
    internal static class NodeHelper
    {
        /// <summary>
        /// Wraps one item in a one-element sequence, giving single-child nodes a Nodes list.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<T> Yield<T>(T item)
        {
            yield return item;
        }
    }

    public abstract class Selector<T> : Node<T>, ITreeIterable<T>
    {
        /// <summary>
        /// Non-null only while a child last returned Running; it is the enumerator positioned on
        /// that child, which HasRunning reports.
        /// </summary>
        protected BehaviorTreeEnumerator<Node<T>> enumerator;
        protected List<Node<T>> nodes = new List<Node<T>>();
        protected Dictionary<Node<T>, Node<T>> lockedNodes = new Dictionary<Node<T>, Node<T>>();

        public System.Collections.Generic.IEnumerable<Node<T>> Nodes
        {
            get
            {
                return nodes;
            }
        }

        public Selector()
	    {
	    }

        public void Add(Node<T> node)
        {
            this.nodes.Add(node);
        }

        /// <summary>
        /// Dropping the enumerator means the next Update starts from the first child instead of
        /// resuming.
        /// </summary>
        public override void Reset()
        {
            for (int i = 0; i < nodes.Count; ++i)
            {
                nodes[i].Reset();
            }

            enumerator = null;
        }

        /// <summary>
        /// Uses object.Equals, so an equal state, or null against null, leaves the lock and all
        /// children untouched; only a different state unlocks this selector and passes that state
        /// down.
        /// </summary>
        public override void ClearLock(T state)
        {
            if (object.Equals(this.LockState, state) == false)
            {
                // No longer processing previous lockstate
                this.Unlock();
                for (int i = 0; i < nodes.Count; ++i)
                {
                    nodes[i].ClearLock(state);
                }
            }
        }

        protected bool EvaluateLock(Node<T> node)
        {
            if (node.IsLocked)
            {
                // Needed so we can clear lock when done with processing lock
                if (!lockedNodes.ContainsKey(node))
                    lockedNodes.Add(node, node);

                return true;
            }
            return false;
        }

        public bool HasRunning()
        {
            return (enumerator != null);
        }

        /// <summary>
        /// Re-runs the child the saved enumerator points at, without touching other children or
        /// calling OnSuccess or OnFail; the saved position is kept only while that child stays
        /// Running.
        /// </summary>
        protected Result UpdateRunning(T state)
        {
            if (enumerator == null)
                throw new Exception("Update running was null");
            
            Node<T> current = enumerator.Current;

            Result result = current.Update(state);
            if (result != Result.Running)
            {
                enumerator = null;
            }

            return result;
        }

        /// <summary>
        /// Order matters: registered success nodes are reset first, then Reset clears the children
        /// and running position, then ClearLock may unlock, and only after that are the recorded
        /// locked nodes forgotten.
        /// </summary>
        public override void OnSuccess(T state)
        {
            base.OnSuccess(state);
            this.Reset();
            this.ClearLock(state);
            lockedNodes.Clear();
        }

        /// <summary>
        /// Four spaces per level followed by "&gt; ", e.g. level 2 gives eight spaces and "&gt; ".
        /// </summary>
        private string GetIndention(int level)
        {
            string line = "";
            for (int i = 0; i < level; i++)
                line += "    ";

            string prefix = "> ";

            return line + prefix;
        }

        /// <summary>
        /// Prints one line per node, its type name indented by depth, in depth-first pre-order
        /// using an explicit stack. Children are pushed in reverse so the first one is popped
        /// first: for children A, B the reversed list is B, A, so A is pushed last. Only
        /// ITreeIterable nodes are expanded; all others print as leaves.
        /// </summary>
        public override string PrintNodes()
        {
            string line = "";

            // Create a stack for storing the nodes
            Stack<PrintNode> stack = new Stack<PrintNode>();

            stack.Push(new PrintNode(this, 0)); // First node is the root node

            while (stack.Count > 0)
            {
                var node = stack.Pop();

                line += GetIndention(node.Level) + node.Node.GetType().Name + Environment.NewLine;

                if (node.Node is ITreeIterable<T>)
                {
                    ITreeIterable<T> parentNode = node.Node as ITreeIterable<T>;

                    // Reverse the iteration order
                    LinkedList<Node<T>> reverse = new LinkedList<Node<T>>();

                    foreach (Node<T> item in parentNode.Nodes)
                    {
                        reverse.AddFirst(item);
                    }

                    // Iterate the child nodes
                    foreach (Node<T> item in reverse)
                    {
                        stack.Push(new PrintNode(item, node.Level + 1));
                    }
                }
            }

            return line;
        }

        class PrintNode
        {
            public Node<T> Node;
            public int Level;
            public PrintNode(Node<T> node, int level)
            {
                this.Node = node;
                this.Level = level;
            }
        }
    }
     
    public class PrioritySelector<T> : Selector<T>
    {
        private bool prioritizeRunning = false;

        /// <summary>
        /// With pPrioritizeRunning false every Update starts from the first child, so a
        /// higher-priority child can take over from one left Running; with true the running child
        /// is resumed first.
        /// </summary>
        public PrioritySelector(bool pPrioritizeRunning = false)
        {
            this.prioritizeRunning = pPrioritizeRunning;
        }

        public override Result Update(T state)
        {
            BehaviorTreeEnumerator<Node<T>> it = null;

            if (prioritizeRunning == false)
                it = new BehaviorTreeEnumerator<Node<T>>(nodes);
            else
            {
                if(enumerator !=null)
                {
                    if (enumerator.MovePrevious())
                        it = enumerator;
                }
                
                if (it == null)    
                    it = new BehaviorTreeEnumerator<Node<T>>(nodes);
            }


            // A locked child counts as Fail without being updated. The first Success fires
            // OnSuccess and ends the pass; if every child fails, or there are none, OnFail runs
            // and Fail is returned.
            while (it.MoveNext())
            {
                Node<T> node = it.Current;

                Result status = Result.Success;
                if (EvaluateLock(node))
                    status = Result.Fail;
                else
                    status = node.Update(state);

                if (status == Result.Running)
                {
                    enumerator = it;
                    return status;
                }
                else if (status == Result.Fail)
	            {
                    continue;
	            }
                else if (status == Result.Success)
		        {
                    OnSuccess(state);
                    enumerator = null;
			        return Result.Success;
		        }
            }
            enumerator = null;
            OnFail(state);
            return Result.Fail;
        }
    }

    public class RandomPrioritySelector<T> : Selector<T>
    {
        public RandomPrioritySelector()
        {
        }

        /// <summary>
        /// Walks children in list order, since this enumerator is never shuffled, and starts from
        /// the first child on every Update without checking locks; the saved Running position only
        /// feeds HasRunning and UpdateRunning.
        /// </summary>
        public override Result Update(T state)
        {
            BehaviorTreeEnumerator<Node<T>> it = new BehaviorTreeEnumerator<Node<T>>(nodes);

            while (it.MoveNext())
            {
                Node<T> node = it.Current;

                Result status = node.Update(state);
                if (status == Result.Running)
                {
                    enumerator = it;
                    return status;
                }
                else if (status == Result.Fail)
                {
                    continue;
                }
                else if (status == Result.Success)
                {
                    enumerator = null;
                    OnSuccess(state);
                    return Result.Success;
                }
            }
            enumerator = null;
            OnFail(state);
            return Result.Fail;
        }
    }

    public class RandomSequenceSelector<T> : Selector<T>
    {
        public RandomSequenceSelector()
        {
        }

        void FoundReady(BehaviorTreeEnumerator<Node<T>> it)
        {
            if (enumerator != null && (enumerator.Current != it.Current))
            {
                enumerator.Current.Reset();
            }
        }

        void FoundNewPending(BehaviorTreeEnumerator<Node<T>> it)
        {
            enumerator = it;
        }

        /// <summary>
        /// Resumes the child left Running, keeping that pass's shuffled order, or else shuffles a
        /// fresh order. For three children shuffled to 2, 0, 1, a Running child 0 is saved at
        /// cursor 1; the next Update steps back to 0 and lands on child 0 again. The first Fail
        /// calls OnFail and returns Fail, while all successes, or no children, call OnSuccess.
        /// Locks are not checked.
        /// </summary>
        public override Result Update(T state)
        {
            BehaviorTreeEnumerator<Node<T>> it = null;

            if (enumerator != null)
            {
                if (enumerator.MovePrevious())
                    it = enumerator;
            }

            if (it == null)
                it = GetShuffledEnumerator();


            Result status = Result.Success;

            while (it.MoveNext())
            {
                Node<T> node = it.Current;

                Result result = node.Update(state);
                if (result == Result.Running)
                {
                    enumerator = it;
                    return result;
                }
                else if (result == Result.Fail)
                {
                    status = Result.Fail;
                    OnFail(state);
                    break;
                }
                else if (result == Result.Success)
                {
                    continue;
                }
            }

            enumerator = null;

            if (status == Result.Success)
                OnSuccess(state);

            return status;
        }

        private BehaviorTreeEnumerator<Node<T>> GetShuffledEnumerator()
        {
            var it = new BehaviorTreeEnumerator<Node<T>>(nodes);
            it.Shuffle();
            return it;
        }
    }

    public class SequenceSelector<T> : Selector<T>
    {
        private bool alwaysIterateByOrder;

        /// <summary>
        /// With alwaysIterateByOrder true, each Update restarts at the first child even when one
        /// was left Running.
        /// </summary>
        public SequenceSelector(bool alwaysIterateByOrder = false)
        {
            this.alwaysIterateByOrder = alwaysIterateByOrder;
        }

        public override string ToString()
        {
            return string.Format("SequenceSelector");
        }

        public override Result Update(T state)
        {
            BehaviorTreeEnumerator<Node<T>> it = null;

            if (enumerator != null && this.alwaysIterateByOrder == false)
            {
                if (enumerator.MovePrevious())
                    it = enumerator;
            }

            if (it == null)
                it = new BehaviorTreeEnumerator<Node<T>>(nodes);

            Result result = Result.Success;

            // A failed or locked child resets the whole selector so the next Update starts over;
            // neither OnSuccess nor OnFail is called here, and an empty list returns Success.
            while (it.MoveNext())
            {
                Node<T> node = it.Current;

                Result status = Result.Success;
                if (EvaluateLock(node))
                    status = Result.Fail;
                else
                    status = node.Update(state);

                if (status == Result.Running)
                {
                    enumerator = it;
                    return status;
                }
                else if (status == Result.Fail)
                {
                    result = Result.Fail;
                    Reset();
                    break;
                }
                else if (status == Result.Success)
                {
                    continue;
                }
            }
            enumerator = null;
            return result;
        }
    }


    [Serializable]
    public struct Time
    {
        public uint TimeValue;

        public uint Value
        {
            get { return TimeValue; }
            set { TimeValue = value; }
        }
    }

    [Serializable]
    public struct Chance
    {
        public uint Percent;
        public uint Value
        {
            get 
            { 
                return Percent; 
            }
            set 
            { 
                if(value < 0 || value > 100)
                {
                    throw new Exception("Illegal chanse factor:" + value);
                }
                Percent = value; 
            }
        }

        /// <summary>
        /// Builds the complement through the Value setter, e.g. 30 becomes 70; the subtraction is
        /// unsigned, so a Percent above 100 set directly on the field wraps and the setter throws.
        /// </summary>
        public Chance Inverse()
        {
            return new Chance { Value = 100 - Percent };
        }
    }

    public class UntilSuccess<T> : Selector<T>
    {
        /// <summary>
        /// A Success fires OnSuccess and returns Success, a Running child is saved and resumed, and
        /// a Fail or locked child reports Running at once without trying later children. On Fail
        /// the saved enumerator is left as it is, so the next Update tries the first child again,
        /// or the same child if this pass was resuming. An empty list returns Success without
        /// calling OnSuccess.
        /// </summary>
        public override Result Update(T state)
        {
            BehaviorTreeEnumerator<Node<T>> it = null;

            if (enumerator != null)
            {
                if (enumerator.MovePrevious())
                    it = enumerator;
            }

            if (it == null)
            {
                it = new BehaviorTreeEnumerator<Node<T>>(nodes);
            }

            Result status = Result.Success;
            while (it.MoveNext())
            {
                Node<T> node = it.Current;

                Result result = Result.Success;
                if (EvaluateLock(node))
                    result = Result.Fail;
                else
                    result = node.Update(state);

                if (result == Result.Success)
                {
                    status = result;
                    OnSuccess(state);
                    break;
                }
                else if (result == Result.Running)
                {
                    enumerator = it;
                    status = Result.Running;
                    return result;
                }
                else if (result == Result.Fail)
                {
                    status = Result.Running;
                    return Result.Running;
                }
            }
            enumerator = null;

            return status;
        }
    }
    
    /// <summary>
    /// Fail is 0, so a default Result reads as Fail.
    /// </summary>
    public enum Result
    {
        Fail = 0,
        Success = 1,
        Running = 2,
    }


    /// <summary>
    /// Exposes a node's children; PrintNodes expands only nodes that implement it.
    /// </summary>
    public interface ITreeIterable<T>
    {
        System.Collections.Generic.IEnumerable<Node<T>> Nodes { get; }
    }
}
