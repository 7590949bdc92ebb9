namespace Cyrevik.V8x1C.DOM
{
	/// <summary>
	/// Запрос к информационной базе на языке запросов 1С:Предприятия.
	/// </summary>
	public class Query
	{
		private readonly object query;

		/// <summary>
		/// Создает пустой запрос.
		/// </summary>
		public Query(Session session)
		{
			query = LateBinding.Invoke(session.Connection, "NewObject", "Query");
		}

		/// <summary>
		/// Создает запрос с текстом.
		/// </summary>
		public Query(Session session, string text) : this(session)
		{
			Text = text;
		}

		/// <summary>
		/// Текст запроса.
		/// </summary>
		public string Text
		{
			get { return (string)LateBinding.GetProperty(query, "Text"); }
			set { LateBinding.SetProperty(query, "Text", value); }
		}

		/// <summary>
		/// Устанавливает параметр запроса (&amp;Имя в тексте).
		/// </summary>
		public void SetParameter(string name, object value)
		{
			LateBinding.Invoke(query, "SetParameter", name, value);
		}

		/// <summary>
		/// Выполняет запрос.
		/// </summary>
		public QueryResult Execute()
		{
			return new QueryResult(LateBinding.Invoke(query, "Execute"));
		}
	}
}
