namespace GarteTo.ReportingServices.Viewer.WPF.Utils
{
    using System.Collections.Generic;

    /// <summary>
    /// <see cref="System.Collections.Generic.ICollection"/> helper methods
    /// </summary>
    internal static class ICollectionExtension
    {
        /// <summary>
        /// AddRange
        /// </summary>
        /// <typeparam name="T">Type</typeparam>
        /// <param name="collection">Collection</param>
        /// <param name="items">Items</param>
        internal static void AddRange<T>(
            this ICollection<T> collection,
            IEnumerable<T> items)
        {
            // Items are added one at a time in enumeration order through Add. A null items
            // sequence throws when the foreach starts.
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }
    }
}
