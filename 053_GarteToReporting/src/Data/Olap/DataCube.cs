using System;
using System.Collections;
using GarteTo.Framework;

namespace GarteTo.Reporting.Data.Olap
{
	/// <summary>
	/// The cube of a pivot table. One pass over the records of a data site puts each record under
	/// its X and Y dimension values; every level is closed by a total item; then each fact is
	/// aggregated into every row and column the record adds to, totals included.
	/// </summary>
	[ExcludeDocumentation]
	public class DataCube
	{
		#region Fields

		private FieldsCollection facts = new FieldsCollection();
		private FieldsCollection xDimensions = new FieldsCollection();
		private FieldsCollection yDimensions = new FieldsCollection();
		private FieldItem xRoot = new FieldItem(null, null);
		private FieldItem yRoot = new FieldItem(null, null);
		private Hashtable tables = new Hashtable();

		#endregion

		#region Properties

		public FieldsCollection Facts
		{
			get { return facts; }
		}

		/// <summary>
		/// Gets the dimensions along the columns, outermost first.
		/// </summary>
		public FieldsCollection XDimensions
		{
			get { return xDimensions; }
		}

		/// <summary>
		/// Gets the dimensions along the rows, outermost first.
		/// </summary>
		public FieldsCollection YDimensions
		{
			get { return yDimensions; }
		}

		/// <summary>
		/// Gets the root of the column items; its last child is the grand total.
		/// </summary>
		public FieldItem XRoot
		{
			get { return xRoot; }
		}

		/// <summary>
		/// Gets the root of the row items; its last child is the grand total.
		/// </summary>
		public FieldItem YRoot
		{
			get { return yRoot; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the values of a fact, indexed by [row item Index, column item Index].
		/// </summary>
		public FactTable GetTable(Field fact)
		{
			return tables[fact] as FactTable;
		}

		/// <summary>
		/// Builds the cube over the records of the site, whose values are read by field caption.
		/// getDisplayValue gives the value shown for a new dimension item while the site stands on
		/// the record that brought it.
		/// </summary>
		public void Build(DataCubeDataSite site, Converter<Field, object> getDisplayValue)
		{
			xRoot = new FieldItem(null, null);
			yRoot = new FieldItem(null, null);
			tables.Clear();
			ArrayList records = new ArrayList();
			site.StartNavigation();
			try
			{
				while (site.HasMoreItems)
				{
					site.MoveNext();
					if (site.IsFiltered())
						continue;
					object[] values = new object[facts.Count];
					for (int i = 0; i < facts.Count; i++)
						values[i] = site.GetFieldValue(facts[i].Caption);
					RecordItem record = new RecordItem(values, xDimensions.Count, yDimensions.Count);
					if (!AddPath(record.YItems, yRoot, yDimensions, site, getDisplayValue) ||
						!AddPath(record.XItems, xRoot, xDimensions, site, getDisplayValue))
						continue;
					records.Add(record);
				}
			}
			finally
			{
				site.EndNavigation();
			}

			AddTotals(yRoot, yDimensions, 0);
			AddTotals(xRoot, xDimensions, 0);
			int rowCount = SetIndexes(yRoot, 0);
			int columnCount = SetIndexes(xRoot, 0);
			for (int i = 0; i < facts.Count; i++)
			{
				FactTable table = new FactTable(facts[i].Aggregate, rowCount, columnCount);
				foreach (RecordItem record in records)
				{
					object value = ((object[])record.Record)[i];
					if (value == null || value == DBNull.Value)
						continue;
					double number = Convert.ToDouble(value);
					foreach (FieldItem y in record.YItems)
					{
						foreach (FieldItem x in record.XItems)
							table.AddValue(y.Index, x.Index, number);
					}
					table.AddTotalValue(number);
				}
				tables[facts[i]] = table;
			}
		}

		/// <summary>
		/// Finds or adds the items of the record's dimension values under the root and lists them
		/// with the root, innermost first; false when a dimension's filter excludes the value.
		/// </summary>
		private static bool AddPath(FieldItemGenericCollection path, FieldItem root, FieldsCollection dimensions, DataCubeDataSite site, Converter<Field, object> getDisplayValue)
		{
			path.Add(root);
			FieldItem parent = root;
			foreach (Field field in dimensions)
			{
				object value = site.GetFieldValue(field.Caption);
				if (value == null || value == DBNull.Value)
					value = string.Empty;
				if (field.Filter.IsFiltered(value))
					return false;
				FieldItem item = parent.ChildItems[value];
				if (item == null)
				{
					object displayValue = field.DisplayExpression.Trim().Length > 0 ? getDisplayValue(field) : value;
					item = parent.ChildItems.Add(new FieldItem(value, displayValue, parent));
				}
				path.Insert(0, item);
				parent = item;
			}
			return true;
		}

		/// <summary>
		/// Closes the children of every item that has them with a total of their dimension; a root
		/// without dimensions gets only the total.
		/// </summary>
		private static void AddTotals(FieldItem item, FieldsCollection dimensions, int level)
		{
			if (level > dimensions.Count)
				return;
			foreach (FieldItem child in item.ChildItems.GetValueList())
				AddTotals(child, dimensions, level + 1);
			if (level < dimensions.Count)
				item.ChildItems.Add(new FieldItem(new FieldItem.TotalValue(dimensions[level]), item));
			else if (level == 0)
				item.ChildItems.Add(new FieldItem(new FieldItem.TotalValue(null), item));
		}

		/// <summary>
		/// Numbers the leaves in order; an item with children takes the index of its last child,
		/// the total. Returns the next free index.
		/// </summary>
		private static int SetIndexes(FieldItem item, int index)
		{
			if (item.ChildItems.Count == 0)
			{
				item.Index = index;
				return index + 1;
			}
			for (int i = 0; i < item.ChildItems.Count; i++)
				index = SetIndexes(item.ChildItems[i], index);
			item.Index = item.ChildItems[item.ChildItems.Count - 1].Index;
			return index;
		}

		#endregion
	}
}
