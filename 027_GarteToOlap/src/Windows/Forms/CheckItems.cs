using System.Collections;

namespace GarteTo.Olap.Windows.Forms
{
	/// <summary>
	/// The items of a <see cref="FastCheckListBox"/>, kept sorted, each with its checked state:
	/// GetByIndex gives the item at a position and the indexer its state.
	/// </summary>
	public class CheckItems : SortedList
	{
		/// <summary>
		/// Gets the item at the position.
		/// </summary>
		public override object GetByIndex(int index)
		{
			return GetKey(index);
		}

		/// <summary>
		/// Gets or sets whether the item is checked; an item not in the list is unchecked.
		/// </summary>
		public bool this[object key]
		{
			get
			{
				object value = base[key];
				return value != null && (bool)value;
			}
			set
			{
				base[key] = value;
			}
		}
	}
}
