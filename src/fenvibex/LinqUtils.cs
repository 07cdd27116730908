/*
 * Counts the items of a sequence, giving 0 for a null sequence.
 */
using System.Collections.Generic;
using System.Linq;
namespace fenvibex
{
    public static class LinqUtils
    {
        public static int CountSafe<T>(IEnumerable<T> items)
        {
            return items == null ? 0 : items.Count();
        }
    }
}
