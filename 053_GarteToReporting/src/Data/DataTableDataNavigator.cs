using System.Data;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// Walks the rows of a data view; related child rows are reached as fields by relation name.
	/// </summary>
	public class DataTableDataNavigator : ListNavigator
	{
		private DataView view;

		/// <summary>
		/// Initializes a navigator over the rows of a view.
		/// </summary>
		public DataTableDataNavigator(DataView view)
			: base((System.Collections.IList)view)
		{
			this.view = view;
			if (view.Table != null)
				Name = view.Table.TableName;
		}

		/// <summary>
		/// Initializes a navigator over the rows of a table, through its default view.
		/// </summary>
		public DataTableDataNavigator(DataTable table)
			: this(table.DefaultView)
		{
		}

		/// <summary>
		/// Gets the view walked.
		/// </summary>
		public DataView DataView
		{
			get { return view; }
		}
	}
}
