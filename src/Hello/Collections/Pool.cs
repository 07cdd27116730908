using System;
using System.Collections.Generic;

namespace Hello.Collections
{
    /// <summary>
    /// Reusable items kept under a key per kind; see PoolCollection.
    /// </summary>
    public class Pool
    {
        private readonly Dictionary<string, object> collections = new Dictionary<string, object>();

        /// <summary>
        /// Registers a kind of item. create makes one from the prefab, onTake readies it each time it is
        /// taken and onReset clears it when it comes back; preCreate items are made now.
        /// </summary>
        public void AddPrefab<T>(T prefab, string key, Action<T, PoolCollection<T>> onTake, Action<T> onReset, Func<T, T> create, int preCreate)
        {
            collections[key] = new PoolCollection<T>(prefab, onTake, onReset, create, preCreate);
        }

        public PoolCollection<T> GetPoolCollection<T>(string key)
        {
            return (PoolCollection<T>)collections[key];
        }

        /// <summary>
        /// A free item of the kind, or a new one when none is free.
        /// </summary>
        public T GetOrCreate<T>(string key)
        {
            return GetPoolCollection<T>(key).Take();
        }
    }
}
