using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF.Model
{
	using Document = GarteTo.ReportingServices.Viewer.Core.Document;

	/// <summary>
	/// Holds two most-recently-used caches: up to 5 open documents and up to 100 server render
	/// sessions, each keyed by an id.
	/// </summary>
	class ServerInfoKeep
	{
		/// <summary>
		/// Setting this resizes the cache; shrinking it drops the least recently used documents.
		/// </summary>
		public int StoredDocumentsCount
		{
			get { return _documents.Capacity; }
			set { _documents.Capacity = value; }
		}

		public int StoredExecutionIDsCount
		{
			get { return _executions.Capacity; }
			set { _executions.Capacity = value; }
		}

		/// <summary>
		/// Кэширует открытый документ.
		/// </summary>
		/// <param name="id">Идентификатор документа</param>
		/// <param name="document">Открытый документ</param>
		public void PutDocument(string id, Document document)
		{
			_documents.Put(id, document);
		}

		/// <summary>
		/// Кэширует информацию об отрендереном на сервере документе.
		/// </summary>
		/// <param name="id">Идентификатор отрендереного документа.</param>
		/// <param name="execution">Ифнормация об отрендереном документе.</param>
		public void PutExecution(string id, ExecutionCacheObject execution)
		{
			_executions.Put(id, execution);
		}

		/// <summary>
		/// Возвращает открытый документ.
		/// </summary>
		/// <param name="id">Идентификатор документа</param>
		/// <returns>Открытый документ</returns>
		public Document GetDocument(string id)
		{
			// Returns null when the document was never stored or has been evicted, so callers must
			// be ready to reload it.
			return _documents.Get(id);
		}

		/// <summary>
		/// Возвращает информацию об отрендереном на сервере документе.
		/// </summary>
		/// <param name="id">Идентификатор отрендереного документа.</param>
		public ExecutionCacheObject GetExecution(string id)
		{
			// Null means there is no cached render session for this id.
			return _executions.Get(id);
		}

		/// <summary>
		/// Кэш открытых документов.
		/// </summary>
		private LocalCache<string, Document> _documents = new LocalCache<string, Document>(5);

		/// <summary>
		/// Кэш информации об отрендереном на сервере документе.
		/// </summary>
		private LocalCache<string, ExecutionCacheObject> _executions = new LocalCache<string, ExecutionCacheObject>(100);
	}
}
