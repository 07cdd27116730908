using System;
using System.Collections.Generic;

namespace Hello
{
    /// <summary>
    /// Helpers the game calls on arrays and lists as if they were members.
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// A random item; the list must not be empty.
        /// </summary>
        public static T Random<T>(this List<T> list)
        {
            return list[UnityEngine.Random.Range(0, list.Count)];
        }

        public static T Random<T>(this T[] array)
        {
            return array[UnityEngine.Random.Range(0, array.Length)];
        }

        /// <summary>
        /// A new array: the items, then item.
        /// </summary>
        public static T[] Append<T>(this T[] array, T item)
        {
            T[] result = new T[array.Length + 1];
            array.CopyTo(result, 0);
            result[array.Length] = item;
            return result;
        }

        public static T[] FindAll<T>(this T[] array, Predicate<T> match)
        {
            return Array.FindAll(array, match);
        }

        public static void ForEach<T>(this T[] array, Action<T> action)
        {
            Array.ForEach(array, action);
        }
    }
}
