/*
 * Adds every item of a sequence to any ICollection, one Add call at a time in enumeration order.
 */
using System.Collections.Generic;

namespace GarteTo.ReportingServices.Viewer.Client.Utils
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
