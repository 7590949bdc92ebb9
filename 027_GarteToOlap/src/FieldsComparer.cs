/*
 * Orders field items with totals after all other items, the shared NullValue ahead of all other
 * values, and the rest by a current-culture comparer.
 */
using System.Collections;
using System.Globalization;

namespace GarteTo.Olap
{
	internal class FieldsComparer : IComparer
	{
		private IComparer internalComparer = new Comparer(CultureInfo.CurrentCulture);
        
		public int Compare(object x, object y)
		{
			FieldItem xItem = (FieldItem)x, yItem = (FieldItem)y;
			
			if (xItem.IsTotal) 
			{
				return 1;
			}
			if (yItem.IsTotal) 
			{
				return -1;
			}
			// Nulls are detected by reference to the single NullValue instance.
			if (xItem.Value == FieldItem.NullValue.Value && yItem.Value == FieldItem.NullValue.Value) 
			{
				return 0;
			}
			if (xItem.Value == FieldItem.NullValue.Value) 
			{
				return -1;
			}
			if (yItem.Value == FieldItem.NullValue.Value) 
			{
				return 1;
			}
			return internalComparer.Compare(xItem.Value, yItem.Value);
		}
	}
}
