using System;
using System.Collections;
using System.ComponentModel;
using GarteTo.Framework;

namespace GarteTo.Olap.Data
{
	/// <summary>
	/// Builds the pivot table of a layout over a data source: one pass over the records puts each
	/// record under its X and Y dimension values, every level gets a total item, and each fact is
	/// aggregated into every row and column the record adds to.
	/// </summary>
	[ExcludeDocumentation]
	public class DataCubeEngine : OlapEngine
	{
		private class Record
		{
			public FieldItem YItem;
			public FieldItem XItem;
			public object[] Facts;
		}

		public override PivotTable BuildPivotTable(DataCubeLayout layout, object dataSource, IEngineSite engineSite)
		{
			PivotTable pivotTable = new PivotTable();
			if (engineSite != null)
				engineSite.ProgressStart();
			try
			{
				ArrayList records = new ArrayList();
				OlapExpressionSite site = new OlapExpressionSite();
				// A list source gives its list; joined sources come as a SourceWrapper.
				IEnumerable list = dataSource is IListSource ? ((IListSource)dataSource).GetList() : dataSource as IEnumerable;
				if (list != null)
				{
					foreach (object item in list)
					{
						if (engineSite != null && engineSite.Canceled)
							return pivotTable;
						site.Record = item;
						site.Value = null;
						FieldItem yItem = AddPath(pivotTable.YRoot, layout.YDimensions, site);
						if (yItem == null)
							continue;
						FieldItem xItem = AddPath(pivotTable.XRoot, layout.XDimensions, site);
						if (xItem == null)
							continue;
						Record record = new Record();
						record.YItem = yItem;
						record.XItem = xItem;
						record.Facts = new object[layout.Facts.Count];
						for (int i = 0; i < layout.Facts.Count; i++)
						{
							Field fact = layout.Facts[i];
							if (fact.Expression.Length == 0)
								throw OlapExceptionBuilder.EmptyExpression();
							record.Facts[i] = fact.ExpressionObject.Evaluate(typeof(object), site);
						}
						records.Add(record);
					}
				}
				if (engineSite != null)
					engineSite.ShowProgress(string.Empty);

				AddTotals(pivotTable.YRoot, layout.YDimensions, 0);
				AddTotals(pivotTable.XRoot, layout.XDimensions, 0);
				int rowCount = SetIndexes(pivotTable.YRoot, 0);
				int columnCount = SetIndexes(pivotTable.XRoot, 0);

				for (int i = 0; i < layout.Facts.Count; i++)
				{
					Field fact = layout.Facts[i];
					FactTable table = new FactTable(fact.Aggregate, rowCount, columnCount);
					foreach (Record record in records)
					{
						object value = record.Facts[i];
						if (value == null || value == DBNull.Value)
							continue;
						double number;
						try
						{
							number = Convert.ToDouble(value);
						}
						catch (Exception)
						{
							throw OlapExceptionBuilder.OlapFillErrorDoubleType(fact.Caption);
						}
						for (FieldItem y = record.YItem; y != null; y = y.Parent)
						{
							for (FieldItem x = record.XItem; x != null; x = x.Parent)
							{
								table.AddValue(y.Index, x.Index, number);
							}
						}
					}
					pivotTable.AddTable(fact, table);
				}
			}
			finally
			{
				if (engineSite != null)
					engineSite.ProgressEnd();
			}
			return pivotTable;
		}

		/// <summary>
		/// Finds or adds the items of the record's dimension values under the root; null when a
		/// dimension's filter excludes the record.
		/// </summary>
		private static FieldItem AddPath(FieldItem root, FieldsCollection dimensions, OlapExpressionSite site)
		{
			FieldItem parent = root;
			for (int i = 0; i < dimensions.Count; i++)
			{
				Field field = dimensions[i];
				if (field.Expression.Length == 0)
					throw OlapExceptionBuilder.EmptyExpression();
				object value = field.ExpressionObject.Evaluate(typeof(object), site);
				if (field.Filter.IsActive)
				{
					bool filtered;
					try
					{
						site.Value = value;
						filtered = field.Filter.IsFiltered(value, site);
					}
					catch (Exception e)
					{
						throw OlapExceptionBuilder.FilterError(e.Message, e);
					}
					finally
					{
						site.Value = null;
					}
					if (filtered)
						return null;
				}
				if (value == null || value == DBNull.Value)
					value = FieldItem.NullValue.Value;
				FieldItem item = parent.ChildItems[value];
				if (item == null)
				{
					object displayValue = value;
					if (field.DisplayExpression.Length != 0)
						displayValue = field.DisplayExpressionObject.Evaluate(typeof(object), site);
					// Items of the last dimension are leaves: they have no child collection.
					if (i == dimensions.Count - 1)
						item = parent.ChildItems.Add(new FieldItem(value, displayValue, -1, parent));
					else
						item = parent.ChildItems.Add(new FieldItem(value, displayValue, parent));
				}
				parent = item;
			}
			return parent;
		}

		/// <summary>
		/// Sorts the children of every item that has them and closes each level with a total
		/// leaf of the children's dimension; a root without dimensions gets only the total.
		/// </summary>
		private static void AddTotals(FieldItem item, FieldsCollection dimensions, int level)
		{
			if (item.ChildItems == null)
				return;
			item.ChildItems.Sort(new FieldsComparer());
			foreach (FieldItem child in item.ChildItems)
			{
				AddTotals(child, dimensions, level + 1);
			}
			Field field = level < dimensions.Count ? dimensions[level] : null;
			item.ChildItems.Add(new FieldItem(new FieldItem.TotalValue(field), -1, item));
		}

		/// <summary>
		/// Numbers the leaves in order; an item with children takes the index of its last child,
		/// the total. Returns the next free index.
		/// </summary>
		private static int SetIndexes(FieldItem item, int index)
		{
			if (item.ChildItems == null)
			{
				item.Index = index;
				return index + 1;
			}
			foreach (FieldItem child in item.ChildItems)
			{
				index = SetIndexes(child, index);
			}
			item.Index = item.ChildItems[item.ChildItems.Count - 1].Index;
			return index;
		}
	}
}
