namespace Cyrevik.V8x1C.DOM
{
	/// <summary>
	/// Имена колонок и значения таблицы значений, прочитанные из внешнего соединения за один проход.
	/// </summary>
	public class ValueTableCache
	{
		internal readonly string[] ColumnNames;
		internal readonly object[][] Rows;

		internal ValueTableCache(string[] columnNames, object[][] rows)
		{
			ColumnNames = columnNames;
			Rows = rows;
		}
	}
}
