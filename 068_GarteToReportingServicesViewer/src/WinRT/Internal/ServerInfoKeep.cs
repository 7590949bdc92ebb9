using GarteTo.ReportingServices.Viewer.ExtensionLink;

namespace GarteTo.ReportingServices.Viewer.WinRT.Internal
{
	/// <summary>
	/// Keeps the most recently used rendered documents (up to 5) and executions (up to 100), each
	/// by its id.
	/// </summary>
	class ServerInfoKeep
	{
		private LocalCache<string, DocumentEx> _documents = new LocalCache<string, DocumentEx>(5);
		private LocalCache<string, ExecutionCacheObject> _executions = new LocalCache<string, ExecutionCacheObject>(100);

		public void PutDocument(string id, DocumentEx document)
		{
			_documents.Put(id, document);
		}

		public void PutExecution(string id, ExecutionCacheObject execution)
		{
			_executions.Put(id, execution);
		}

		/// <summary>
		/// Null when the document was never stored or has been pushed out.
		/// </summary>
		public DocumentEx GetDocument(string id)
		{
			return _documents.Get(id);
		}

		/// <summary>
		/// Null when the execution was never stored or has been pushed out.
		/// </summary>
		public ExecutionCacheObject GetExecution(string id)
		{
			return _executions.Get(id);
		}
	}
}
