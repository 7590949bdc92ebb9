using GarteTo.Framework;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Data.Olap
{
	/// <summary>
	/// A value of a dimension in the tree of a data cube: its children are the values of the next
	/// dimension met together with it, closed by a total item. Leaves are numbered in order; an item
	/// with children takes the index of its last child, the total.
	/// </summary>
	public class FieldItem
	{
		/// <summary>
		/// The value of the total item that closes the children of an item.
		/// </summary>
		public class TotalValue
		{
			private Field field;

			/// <summary>
			/// Creates the total of the given dimension; null for a cube without dimensions.
			/// </summary>
			public TotalValue(Field field)
			{
				this.field = field;
			}

			/// <summary>
			/// Gets the dimension whose values the total sums up.
			/// </summary>
			public Field Field
			{
				get { return field; }
			}

			[ExcludeDocumentation]
			public override string ToString()
			{
				if (field != null && field.TotalLabel.Length > 0)
					return field.TotalLabel;
				return Language.CurrentLanguage.GetString("Reporting.Olap", "Total", "Total");
			}
		}

		private object value;
		private object displayValue;
		private FieldItem parent;
		private FieldItemCollection childItems = new FieldItemCollection();
		private int index = -1;

		public FieldItem(object value, object displayValue, FieldItem parent)
		{
			this.value = value;
			this.displayValue = displayValue;
			this.parent = parent;
		}

		public FieldItem(object value, FieldItem parent) : this(value, value, parent)
		{
		}

		public object Value
		{
			get { return value; }
		}

		/// <summary>
		/// Gets the value shown for the item: the result of the field's display expression, or the
		/// value itself.
		/// </summary>
		public object DisplayValue
		{
			get { return displayValue; }
		}

		public FieldItem Parent
		{
			get { return parent; }
		}

		public FieldItemCollection ChildItems
		{
			get { return childItems; }
		}

		/// <summary>
		/// Gets or sets the row or column of the item in the fact tables.
		/// </summary>
		public int Index
		{
			get { return index; }
			set { index = value; }
		}

		public bool IsTotal
		{
			get { return value != null && value.GetType() == typeof(TotalValue); }
		}

		/// <summary>
		/// Gets the dimension of a total item; null for other items.
		/// </summary>
		public Field TotalField
		{
			get { return IsTotal ? ((TotalValue)value).Field : null; }
		}
	}
}
