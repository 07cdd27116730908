/*
 * Base for nodes that pair a parent with one child: the constructor adds the decorator to the
 * parent's fail set, so the parent's OnFail resets it, and Reset in turn resets both parent and
 * child.
 */
using System;

namespace behavior
{
    public abstract class Decorator<T> : Node<T>, ITreeIterable<T>
    {
        protected Node<T> parent;
        protected Node<T> child;

        /// <summary>
        /// Yields only the child, so PrintNodes walks down into the child but never back up to the
        /// parent.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Node<T>> Nodes
        {
            get
            {
                return NodeHelper.Yield<Node<T>>(child);
            }
        }

        public Decorator(Node<T> pParent, Node<T> pChild)
	    {
            this.parent = pParent;
		    this.child = pChild;
            this.parent.AddOnFailNode(this);
		}

        public override void Reset()
        {
            this.parent.Reset();
            this.child.Reset();
        }

        public virtual void OnParentFail(object sender, EventArgs e)
        {
            this.Reset();
        }

        public override string ToString()
        {
            return string.Format("[{0}: {1} -> {2}]", GetType().Name, this.parent, this.child);
        }
    }
}
