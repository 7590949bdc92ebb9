/*
 * Adds AddRange to any ICollection, calling Add once per item in enumeration order; duplicates are
 * handled as the collection's Add handles them.
 */
using System.Collections.Generic;

namespace GarteTo.ReportingServices.Viewer.Client.Utils
{
    internal static class ICollectionExtension
    {
        internal static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
                collection.Add(item);
        }
    }
}
