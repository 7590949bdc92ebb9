using System.Data;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// The value of one column of a row, walked as a single record.
	/// </summary>
	public class DataFieldNavigator : SingleObjectDataNavigator
	{
		private DataRow row;
		private string fieldName;

		/// <summary>
		/// Initializes a navigator over the value of a column.
		/// </summary>
		public DataFieldNavigator(DataRow row, string fieldName, object value)
			: base(value)
		{
			this.row = row;
			this.fieldName = fieldName;
			Name = fieldName;
		}

		/// <summary>
		/// Gets the row of the value.
		/// </summary>
		public DataRow Row
		{
			get { return row; }
		}
	}
}
