using System;
using System.Collections;

using GarteTo.Framework;

namespace GarteTo.Olap
{
	/// <summary>
	/// Result of a build. Column headers hang under XRoot and row headers under YRoot. Each fact
	/// has its own FactTable, indexed by [row item Index, column item Index].
	/// </summary>
	public class PivotTable
	{
		#region fields

		// root'ы
		FieldItem xRoot = new FieldItem(null);
		/// <summary>
		/// Both roots have a null parent and live as long as the table; only their children change.
		/// </summary>
		FieldItem yRoot = new FieldItem(null);

		// таблицы для фактов
		Hashtable tables = new Hashtable();

		// ошибка в таблице. когда пусто, то все ок. 
		object error = null;

		// сортируем по фактам
		Field sortedFact = null;
		/// <summary>
		/// Stays -1 until Sort is called. Sort then stores whatever column it receives, even when
		/// the fact is null.
		/// </summary>
		int sortedColumn = -1;

		#endregion

		#region properties
		/// <summary>
		/// Корень столбцов.
		/// </summary>
		public FieldItem XRoot
		{
			get { return xRoot; }
		}

		/// <summary>
		/// Корень строк.
		/// </summary>
		public FieldItem YRoot
		{
			get { return yRoot; }
		}

		/// <summary>
		/// Ошибка в таблице. Когда все в порядке, то пусто.
		/// </summary>
		public object Error
		{
			get { return error; }
			set { error = value; }
		}

		/// <summary>
		/// Сортируемый факт.
		/// </summary>
		public Field SortedFact
		{
			get { return sortedFact; }
		}

		/// <summary>
		/// Номер сортируемой колонки
		/// </summary>
		public int SortedColumn
		{
			get { return sortedColumn; }
		}

		#endregion

		#region methods

		/// <summary>
		/// Получить таблицу дл указанного факта.
		/// </summary>
		/// <param name="field">Факт.</param>
		/// <returns>Таблица для указанного факта.</returns>
		public FactTable GetTable(Field field)
		{
			// Returns null when no table was added for this fact.
			return tables[field] as FactTable;
		}

		/// <summary>
		/// Добавить таблицу для указанного факта.
		/// </summary>
		/// <param name="field">Факт.</param>
		/// <param name="table">Таблица.</param>
		public void AddTable(Field field, FactTable table)
		{
			// Hashtable.Add throws if this fact already has a table.
			tables.Add(field, table);
		}	

		/// <summary>
		/// Получить значение индекса для указанного узла.
		/// </summary>
		int GetIndex(FieldItem fieldItem)
		{
			// A leaf uses its own index and a parent uses its last child's. For example, children
			// indexed 4, 5, 6 give 6.
			if (fieldItem.ChildItems == null || fieldItem.ChildItems.Count == 0)
				return fieldItem.Index;
			return fieldItem.ChildItems[fieldItem.ChildItems.Count - 1].Index;
		}

		public double GetFactValue(FieldItem yItem, FieldItem xItem, Field fact)
		{
			FactTable table = GetTable(fact);
			if (table == null)
			{
				throw OlapExceptionBuilder.GettingFactError(fact.Caption);
			}
			return table[yItem.Index, xItem.Index];
		}

		public double GetFactPercent(FieldItem yItem, FieldItem xItem, Field fact)
		{
			FactTable table = GetTable(fact);
			if (table == null)
			{
				throw OlapExceptionBuilder.GettingFactError(fact.Caption);
			}
			// Not every table can give percents, so this must be checked before GetPercent.
			if (!table.CanGetPercent)
			{
				throw OlapExceptionBuilder.ErrorGettingPercent();
			}
			return table.GetPercent(table[yItem.Index, xItem.Index]);
		}

		public bool IsValidFact(FieldItem yItem, FieldItem xItem, Field fact)
		{
			FactTable table = GetTable(fact);
			if (table == null)
			{
				throw OlapExceptionBuilder.GettingFactError(fact.Caption);
			}
			return table.IsValid(yItem.Index, xItem.Index);
		}


		/// <summary>
		/// Отсортировать по указанному факту и колонке.
		/// </summary>
		public void Sort(Field fact, int column)
		{
			// A null fact sorts rows by their headers; otherwise rows are sorted by one column of
			// that fact's table.
			IComparer comparer = null;
			if (fact == null)
			{
				comparer = new FieldsComparer();
			}
			else
			{
				FactTable table = GetTable(fact);
				if (table == null)
				{
					throw OlapExceptionBuilder.FactTableNotFound(fact);
				}

				if (column < 0 || column >= table.ColumnCount)
				{
					throw ExceptionBuilder.ArgumentOutOfRange("column");
				}

				comparer = new FactColumnComparer(table, column);
			}

			// Recorded before sorting, so SortedFact and SortedColumn describe the order the rows
			// are left in.
			this.sortedFact = fact;
			this.sortedColumn = column;
			
			// Only the row tree is reordered; column order is not touched.
			Sort(this.YRoot, comparer);
		}

		/// <summary>
		/// Рекурсивно сортирует ветви.
		/// </summary>
		internal void Sort(FieldItem root, IComparer comparer)
		{
			// Each level is sorted among siblings only, so an item never moves to another parent.
			if (root.ChildItems != null && root.ChildItems.Count > 0)
			{
				root.ChildItems.Sort(comparer);

				foreach (FieldItem item in root.ChildItems)
				{
					Sort(item, comparer);
				}
			}
		}

		#endregion
	}

	/// <summary>
	/// Orders rows by one fact column. Totals go last and rows without a valid value come before
	/// rows with one; the rest are in ascending value order. Ties, and pairs where neither value is
	/// valid, fall back to header order.
	/// </summary>
	internal class FactColumnComparer : IComparer
	{
		FactTable table;
		int column;

		FieldsComparer innerComarer = new FieldsComparer();

		public FactColumnComparer(FactTable table, int column)
		{
			if (table == null)
			{
				throw ExceptionBuilder.ArgumentNull("table");
			}

			this.table = table;
			this.column = column;
		}
	

		#region IComparer Members

		public int Compare(object x, object y)
		{
			FieldItem firstItem = (FieldItem)x;
			FieldItem secondItem = (FieldItem)y;



			// если первый - итоговый, то он больше
			if (firstItem.IsTotal)
				return 1;
			if (secondItem.IsTotal)
				return -1;
			
			// A parent row is compared by its last child's cell, as in GetIndex.
			if (firstItem.ChildItems != null && firstItem.ChildItems.Count > 0)
			{
				firstItem = firstItem.ChildItems[firstItem.ChildItems.Count - 1];
				secondItem = secondItem.ChildItems[secondItem.ChildItems.Count - 1];
			}

			bool isFirstValid = table.IsValid(firstItem.Index, column);
			bool isSecondValid = table.IsValid(secondItem.Index, column);

            // если обоих значений нет, то сортирует по старому принципу
            if (!isFirstValid && !isSecondValid)
                return innerComarer.Compare(x, y);

            // если первое значение отсутствует, то первый меньше
            if (!isFirstValid)
                return -1;

            // если второе значение отсутствует, то первый больше
            if (!isSecondValid)
                return 1;


			double firstValue = table[firstItem.Index, column];
			double secondValue = table[secondItem.Index, column];

            // Equal values are ordered by their headers instead of being left as equal.
            if (firstValue == secondValue)
                return innerComarer.Compare(x, y);

            if (firstValue > secondValue)
                return 1;

            return -1;
		}

		#endregion
	}

	/// <summary>
	/// Bundles what is needed to place a new pivot table in a grid: the target area, the current
	/// field, and the cell info and style.
	/// </summary>
	[ExcludeDocumentation]
	public class PivotTableBuilderParameter
	{
		Grid grid;
		// area for a new pivot table
		System.Drawing.Rectangle bounds;
		// current 
		Field field;
		// cell info for a new pivot table
		CellStyle cellStyle;
		CellInfo cellInfo;

		public PivotTableBuilderParameter(Grid grid, System.Drawing.Rectangle bounds, Field field,
			CellInfo cellInfo, CellStyle cellStyle)
		{
			this.grid = grid;
			this.bounds = bounds;
			this.field = field;
			this.cellInfo = cellInfo;
			this.cellStyle = cellStyle;
		}

		public Grid Grid
		{
			get { return grid; }
		}
		public System.Drawing.Rectangle Bounds
		{
			get { return bounds; }
		}
		public Field Field
		{
			get { return field; }
		}
		public CellStyle CellStyle
		{
			get { return cellStyle; }
		}
		public CellInfo CellInfo
		{
			get { return cellInfo; }
		}

	}
}
