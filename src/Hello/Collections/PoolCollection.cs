using System;
using System.Collections.Generic;

namespace Hello.Collections
{
    /// <summary>
    /// The items of one kind in a Pool: those in use and those free to take again.
    /// </summary>
    public class PoolCollection<T>
    {
        private readonly T prefab;
        private readonly Action<T, PoolCollection<T>> onTake;
        private readonly Action<T> onReset;
        private readonly Func<T, T> create;
        private readonly List<T> free = new List<T>();

        internal PoolCollection(T prefab, Action<T, PoolCollection<T>> onTake, Action<T> onReset, Func<T, T> create, int preCreate)
        {
            this.prefab = prefab;
            this.onTake = onTake;
            this.onReset = onReset;
            this.create = create;
            for (int i = 0; i < preCreate; i++)
            {
                free.Add(create(prefab));
            }
        }

        public List<T> InUse { get; } = new List<T>();

        internal T Take()
        {
            T item;
            if (free.Count > 0)
            {
                item = free[free.Count - 1];
                free.RemoveAt(free.Count - 1);
            }
            else
            {
                item = create(prefab);
            }
            onTake(item, this);
            InUse.Add(item);
            return item;
        }

        /// <summary>
        /// Resets an item in use and frees it; an item not in use is left alone.
        /// </summary>
        public void Return(T item)
        {
            if (InUse.Remove(item))
            {
                onReset(item);
                free.Add(item);
            }
        }
    }
}
