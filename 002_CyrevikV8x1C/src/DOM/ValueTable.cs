using System;
using System.Data;

namespace Cyrevik.V8x1C.DOM
{
	/// <summary>
	/// Таблица значений внешнего соединения.
	/// </summary>
	public class ValueTable
	{
		private readonly object table;

		internal ValueTable(object table)
		{
			this.table = table;
		}

		/// <summary>
		/// Читает колонки и все строки таблицы.
		/// </summary>
		public ValueTableCache LoadCache()
		{
			object columns = LateBinding.GetProperty(table, "Columns");
			string[] names = new string[Convert.ToInt32(LateBinding.Invoke(columns, "Count"))];
			for (int i = 0; i < names.Length; i++)
				names[i] = (string)LateBinding.GetProperty(LateBinding.Invoke(columns, "Get", i), "Name");

			object[][] rows = new object[Convert.ToInt32(LateBinding.Invoke(table, "Count"))][];
			for (int i = 0; i < rows.Length; i++)
			{
				object row = LateBinding.Invoke(table, "Get", i);
				rows[i] = new object[names.Length];
				for (int j = 0; j < names.Length; j++)
					rows[i][j] = LateBinding.Invoke(row, "Get", j);
			}
			return new ValueTableCache(names, rows);
		}

		/// <summary>
		/// Переносит прочитанную таблицу в DataTable.
		/// </summary>
		/// <param name="typedColumns">Если <c>true</c>, тип колонки - общий тип ее непустых значений (при разных типах - object), иначе object.</param>
		/// <param name="cache">Прочитанная таблица (LoadCache).</param>
		public DataTable ToDataTable(bool typedColumns, ValueTableCache cache)
		{
			DataTable dataTable = new DataTable();
			for (int j = 0; j < cache.ColumnNames.Length; j++)
			{
				Type type = null;
				for (int i = 0; typedColumns && i < cache.Rows.Length; i++)
				{
					object value = cache.Rows[i][j];
					if (value == null || Convert.IsDBNull(value))
						continue;
					type = type == null || type == value.GetType() ? value.GetType() : typeof(object);
				}
				dataTable.Columns.Add(cache.ColumnNames[j], type ?? typeof(object));
			}
			foreach (object[] row in cache.Rows)
			{
				object[] values = new object[row.Length];
				for (int j = 0; j < row.Length; j++)
					values[j] = row[j] ?? DBNull.Value;
				dataTable.Rows.Add(values);
			}
			return dataTable;
		}
	}
}
