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
			: base(view)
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

		/// <summary>
		/// Gets a navigator for every column of the table, by its type, and one over the child
		/// rows of every relation, by the relation's name.
		/// </summary>
		public override DataNavigator[] GetChildNavigators()
		{
			System.Collections.Generic.List<DataNavigator> children = new System.Collections.Generic.List<DataNavigator>();
			if (view.Table == null)
				return children.ToArray();
			foreach (DataColumn column in view.Table.Columns)
				children.Add(new TypeNavigator(column.ColumnName, column.DataType));
			foreach (DataRelation relation in view.Table.ChildRelations)
			{
				DataTableDataNavigator child = new DataTableDataNavigator(relation.ChildTable.DefaultView);
				child.Name = relation.RelationName;
				children.Add(child);
			}
			return children.ToArray();
		}
	}
}
