namespace Cyrevik.V8x1C.DOM
{
	/// <summary>
	/// Результат запроса.
	/// </summary>
	public class QueryResult
	{
		private readonly object result;

		internal QueryResult(object result)
		{
			this.result = result;
		}

		/// <summary>
		/// Выгружает результат в таблицу значений.
		/// </summary>
		public ValueTable Unload()
		{
			return new ValueTable(LateBinding.Invoke(result, "Unload"));
		}
	}
}
