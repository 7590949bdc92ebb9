using System;
using System.Collections;

namespace GarteTo.Framework.Utilities
{
	/// <summary>
	/// Provides base collection with SwapItems method
	/// </summary>
	[ExcludeDocumentation]
	public abstract class SwapCollectionBase : CollectionBase
	{
		/// <summary>
		/// Fired when collection is changed
		/// </summary>
		protected abstract void OnCollectionChanged();
		
		/// <summary>
		/// Creates an instance of SwapCollectionBase class
		/// </summary>
		protected SwapCollectionBase() : base()
		{
		}

		/// <summary>
		/// Swaps items with index1 and index2
		/// </summary>
		/// <param name="index1">Index of first item</param>
		/// <param name="index2">Index of second item</param>
		public virtual void SwapItems(int index1, int index2)
		{
			// Equal indices return before the bounds checks, so an out-of-range index equal to the
			// other does not throw.
			if (index1 == index2)
			{
				return;
			}
			if (index1 >= Count || index1 < 0)
			{
				throw ExceptionBuilder.ArgumentOutOfRange("index1");
			}
			if (index2 >= Count || index2 < 0)
			{
				throw ExceptionBuilder.ArgumentOutOfRange("index2");
			}

			int swap;
			if (index1 > index2)
			{
				swap = index1;
				index1 = index2;
				index2 = swap;
			}
			object o1 = List[index1];
			object o2 = List[index2];
			
			// Because index1 < index2, removing the later item leaves index1 in place.
			// Re-inserting at index2 restores the count. CollectionBase hooks fire for each of the
			// three steps.
			List.Remove(o2);
			List[index1] = o2;
			List.Insert(index2, o1);
		}

	}
}
