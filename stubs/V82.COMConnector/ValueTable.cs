// Part of the stand-in for the 1C:Enterprise 8.2 COM connector (see COMConnector.cs): a query's
// result and the value table it unloads into.
using System.Collections.Generic;

namespace V82
{
	/// <summary>
	/// The result of a query.
	/// </summary>
	public class QueryResult
	{
		private readonly ValueTable table;

		internal QueryResult(ValueTable table)
		{
			this.table = table;
		}

		public ValueTable Unload()
		{
			return table;
		}
	}

	/// <summary>
	/// A table of values: named columns and rows.
	/// </summary>
	public class ValueTable
	{
		private readonly ValueTableColumnCollection columns = new ValueTableColumnCollection();
		private readonly List<ValueTableRow> rows = new List<ValueTableRow>();

		internal ValueTable(IEnumerable<string> columnNames)
		{
			foreach (string name in columnNames)
				columns.Add(new ValueTableColumn(name));
		}

		public ValueTableColumnCollection Columns { get { return columns; } }

		public int Count()
		{
			return rows.Count;
		}

		public ValueTableRow Get(int index)
		{
			return rows[index];
		}

		internal void Add(object[] values)
		{
			rows.Add(new ValueTableRow(values));
		}
	}

	/// <summary>
	/// The columns of a value table.
	/// </summary>
	public class ValueTableColumnCollection
	{
		private readonly List<ValueTableColumn> items = new List<ValueTableColumn>();

		public int Count()
		{
			return items.Count;
		}

		public ValueTableColumn Get(int index)
		{
			return items[index];
		}

		internal void Add(ValueTableColumn column)
		{
			items.Add(column);
		}
	}

	/// <summary>
	/// A column of a value table.
	/// </summary>
	public class ValueTableColumn
	{
		private readonly string name;

		internal ValueTableColumn(string name)
		{
			this.name = name;
		}

		public string Name { get { return name; } }
	}

	/// <summary>
	/// A row of a value table.
	/// </summary>
	public class ValueTableRow
	{
		private readonly object[] values;

		internal ValueTableRow(object[] values)
		{
			this.values = values;
		}

		public object Get(int index)
		{
			return values[index];
		}
	}
}
