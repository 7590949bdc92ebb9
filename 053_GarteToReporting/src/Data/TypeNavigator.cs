using System;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// A field of a data source known by its name and type, such as a column of a table: the
	/// designer lists it and knows what values it holds without reading a record.
	/// </summary>
	public class TypeNavigator : SingleObjectDataNavigator
	{
		private Type itemType;

		/// <summary>
		/// Initializes the navigator of a field of the given type.
		/// </summary>
		public TypeNavigator(string name, Type itemType)
			: base(null)
		{
			Name = name;
			this.itemType = itemType;
		}

		/// <summary>
		/// Gets the type of the field's values.
		/// </summary>
		public Type ItemType
		{
			get { return itemType; }
		}
	}
}
