/*
 * Adds each item of a sequence to any ICollection in enumeration order, one Add call per item,
 * since ICollection has no AddRange.
 */
using System.Collections.Generic;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client.Utils
{
    static class ICollectionExtension
    {
        internal static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }
    }
}
