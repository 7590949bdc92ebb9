using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace GarteTo.Controls
{
	/// <summary>
	/// Turns the untyped items-changed notification of an items control into a
	/// NotifyCollectionChangedEventArgs, by comparing the items with the copy kept from the last call.
	/// </summary>
	internal sealed class ItemsChangedHelper
	{
		private List<object> lastItems = new List<object>();

		/// <summary>
		/// Works out what changed since the last call and passes it to the handler: one inserted item
		/// as Add, one removed item as Remove, one exchanged item as Replace, anything else (a clear,
		/// a new source) as Reset.
		/// </summary>
		public void Redirect(IEnumerable<object> items, Action<NotifyCollectionChangedEventArgs> handler)
		{
			var oldItems = lastItems;
			var newItems = items == null ? new List<object>() : items.ToList();
			lastItems = newItems;

			int prefix = 0;
			while (prefix < oldItems.Count && prefix < newItems.Count && Equals(oldItems[prefix], newItems[prefix]))
				prefix++;
			int suffix = 0;
			while (suffix < oldItems.Count - prefix && suffix < newItems.Count - prefix
				&& Equals(oldItems[oldItems.Count - 1 - suffix], newItems[newItems.Count - 1 - suffix]))
				suffix++;

			IList removed = oldItems.GetRange(prefix, oldItems.Count - prefix - suffix);
			IList added = newItems.GetRange(prefix, newItems.Count - prefix - suffix);

			NotifyCollectionChangedEventArgs e;
			if (removed.Count == 0 && added.Count == 0)
				return;
			if (removed.Count == 0 && added.Count == 1)
				e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, added, prefix);
			else if (added.Count == 0 && removed.Count == 1)
				e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed, prefix);
			else if (added.Count == 1 && removed.Count == 1)
				e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, added, removed, prefix);
			else
				e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
			handler(e);
		}
	}
}
