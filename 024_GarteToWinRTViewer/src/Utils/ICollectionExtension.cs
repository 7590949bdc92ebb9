/*
 * Adds AddRange to any ICollection<T>, calling Add once for each item in enumeration order.
 */
using System.Collections.Generic;

namespace GarteTo.WinRT.Viewer.Utils
{
	internal static class ICollectionExtension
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
