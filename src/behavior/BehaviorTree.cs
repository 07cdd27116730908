/*
 * Supplies the pieces the behaviour tree runs on. BehaviorTreeEnumerator walks a child list
 * through an index permutation that starts in list order and can be shuffled by Shuffler, and its
 * MovePrevious lets a selector return to the child it stopped on. PseudoRandom draws bounded
 * numbers from a seeded four-word xorshift state advanced by PseudoRandomSimulation. Node<T> is
 * the base of every node: it holds sets of nodes to reset when it succeeds or fails, and a lock
 * flag with the state that set it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using tkd;

namespace behavior
{
    public static class Shuffler
    {
        private static Random _rnd = new Random(); 

        /// <summary>
        /// Walks n down from Count - 1 to 1, swapping slot n with a random slot k in 0..n, so a
        /// slot is final once n passes it; three items draw k in 0..2, then in 0..1, and lists of
        /// zero or one item stay as they are.
        /// </summary>
        public static void Shuffle<T>(IList<T> list)
        {  
            int n = list.Count;  
            while (n > 1) {  
                n--;  
                int k = _rnd.Next(n + 1);  
                T value = list[k];  
                list[k] = list[n];  
                list[n] = value;  
            }  
        }
    }

    /// <summary>
    /// Current maps the cursor through randomIndex, so reading it before the first MoveNext or
    /// after the end indexes out of range.
    /// </summary>
    public class BehaviorTreeEnumerator<T> : IEnumerator<T>
    {
        IList<T> values;
        IList<int> randomIndex;
        int index = -1;

        public T Current
        {
            get { return values[randomIndex[index]]; }
        }
        
        object System.Collections.IEnumerator.Current
        {
            get { return values[randomIndex[index]]; }
        }

        public BehaviorTreeEnumerator(IList<T> content)
        {
            this.values = content;
            this.index = -1;

            // Lets initialize the random index to order
            randomIndex = new List<int>();
            // The permutation is sized once from content, so items added to the list later are not
            // visited; starting it as 0, 1, 2, ... gives plain list order.
            int i = -1;
            foreach (T t in values)
            {
                randomIndex.Add(++i);
            }
        }

        public void Dispose()
        {

        }

        /// <summary>
        /// Starts again from the identity before shuffling, so each call gives a fresh order rather
        /// than a shuffle of the last one; an empty list leaves order and cursor untouched.
        /// </summary>
        public void Shuffle()
        {
            if (values == null)
                throw new ArgumentNullException("Enumerator cannot be null");

            if (values.Count > 0)
            {
                // Lets initialize the random index to order
                randomIndex = new List<int>();
                int i = -1;
                foreach (T t in values)
                {
                    randomIndex.Add(++i);
                }

                // Shuffle the random numbers
                Shuffler.Shuffle(randomIndex);

                // Rewind the enumerator once more, since shuffling creates
                // a new collection
                index = -1;
            }
        }

        /// <summary>
        /// Advances before checking, so the first call lands on position 0; past the end it keeps
        /// returning false while the cursor keeps growing.
        /// </summary>
        public bool MoveNext()
        {
            index++;

            if (index >= randomIndex.Count)
                return false;

            return true;
        }

        /// <summary>
        /// Steps back one so the next MoveNext returns the same element, e.g. cursor 2 becomes 1
        /// and MoveNext lands on 2 again; selectors use this to resume a child that returned
        /// Running. It returns false only when the cursor is already at -1.
        /// </summary>
        public bool MovePrevious()
        {
            if (index > -1)
            {
                index--;

                if (index >= randomIndex.Count)
                    return false;

                return true;
            }
            else
            {
                return false;
            }
        }

        public void Reset()
        {
            index = -1;
        }
    }

    public class PseudoRandom
    {
        PseudoRandomState state = new PseudoRandomState();

        /// <summary>
        /// All four state words start equal to the seed, so equal seeds give equal sequences.
        /// </summary>
        public PseudoRandom(uint seed = 42)
        {
            state.x = seed;
            state.y = seed;
            state.z = seed;
            state.w = seed;
        }

        public uint NextNormalized()
        {
            return Next(100);
        }

        /// <summary>
        /// Returns state.w modulo maxValue, a value in 0..maxValue-1; a maxValue of zero returns 0
        /// without advancing the state, so later draws are not shifted.
        /// </summary>
        public uint Next(uint maxValue)
        {
            if (maxValue == 0)
            {
                return 0;
            }

            state = PseudoRandomSimulation.Next(state);
            return state.w % maxValue;
        }

        /// <summary>
        /// Succeeds on draws 0..Value-1 out of 0..99, so Value 30 succeeds on 30 of 100 outcomes.
        /// </summary>
        public bool Chance(Chance chance)
        {
            uint result = Next(100);
            return (result < chance.Value);
        }

        /// <summary>
        /// Picks an index with odds proportional to its Value: it draws in 0..sum-1 and returns the
        /// first index whose running total exceeds the draw, e.g. weights 20, 50, 30 with draw 65
        /// pass 20 and stop at 70, returning 1.
        /// </summary>
        public int Chances(Chance[] chances)
        {
            uint sum = 0;
            foreach (var chance in chances)
            {
                sum += chance.Value;
            }

            if (sum == 0)
            {
                throw new Exception("Can not have a sum of zero probability");
            }

            uint result = Next(sum);
            uint width = 0;
            for (int i = 0; i < chances.Length; i++)
            {
                width += chances[i].Value;
                if (result < width)
                {
                    return i;
                }
            }

            return -1;
        }
    }

    public static class PseudoRandomSimulation
    {

        public static PseudoRandomState Next(PseudoRandomState state)
        {
            uint t = state.x ^ (state.x << 11);
            state.x = state.y;
            state.y = state.z;
            state.z = state.w;
            state.w = state.w ^ (state.w >> 19) ^ t ^ (t >> 8);
            return state;
        }
    }

    public abstract class Node<T>
    {
        /// <summary>
        /// Used as sets, each node keyed to itself; OnSuccess and OnFail reset every node in the
        /// matching set, and adding the same node twice is ignored.
        /// </summary>
        protected Dictionary<Node<T>, Node<T>> OnSuccessList = new Dictionary<Node<T>, Node<T>>();
        protected Dictionary<Node<T>, Node<T>> OnFailList = new Dictionary<Node<T>, Node<T>>();

        public abstract Result Update(T state);
        public abstract void Reset();
        public abstract void ClearLock(T state);

        private bool isLocked;
        public bool IsLocked
        {
            get { return isLocked; }
        }

        private T lockState;
        public T LockState
        {
            get { return lockState; }
        }

        public virtual void AddOnSuccessNode(Node<T> node)
        {
            if (!OnSuccessList.ContainsKey(node))
                OnSuccessList.Add(node, node);
        }

        public virtual void AddOnFailNode(Node<T> node)
        {
            if (!OnFailList.ContainsKey(node))
                OnFailList.Add(node, node);
        }

        /// <summary>
        /// LockState keeps the state of the last Lock even after Unlock; Selector.ClearLock
        /// compares against it to decide when to unlock.
        /// </summary>
        public virtual void Lock(T state)
        {
            this.isLocked = true;
            this.lockState = state;
        }

        public virtual void Unlock()
        {
            this.isLocked = false;
        }

        public virtual void OnSuccess(T state)
        {
            foreach (var node in OnSuccessList.Keys)
            {
                node.Reset();
            }
        }

        public virtual void OnFail(T state)
        {
            foreach (var node in OnFailList.Keys)
            {
                node.Reset();
            }
        }

        public override string ToString()
        {
            return string.Format("{0}", GetType().Name);
        }

        public virtual string  PrintNodes()
        {
 	        return GetType().Name;
        }
    }

    public abstract class Action<T> : Node<T>
    {
        private bool triggered = false;

        /// <summary>
        /// Always succeeds and sets Triggered, which stays set until Clear; Reset leaves it alone.
        /// </summary>
        public override Result Update(T state)
        {
            triggered = true;
            return  Result.Success;
        }

        public override void Reset()
        {
        }

        public override void ClearLock(T state)
        {
            
        }

        public void Clear()
        {
            triggered = false;
        }

        public bool Triggered { get { return triggered; } }
    }
}
