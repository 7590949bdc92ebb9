/*
 * Holds a report execution's identifiers (execution id, document name, history id) plus a document
 * id and render culture, as a serializable object.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.Server
{
	[Serializable]
	public class ExecutionCacheObject
	{
		/// <summary>
		/// Only the first three values are set here; DocumentId and RenderCulture stay null until
		/// assigned.
		/// </summary>
		public ExecutionCacheObject(string executionId, string documentName, string historyID)
		{
			ExecutionID = executionId;
			DocumentName = documentName;
			HistoryID = historyID;
		}

		#region Properties

		public string ExecutionID
		{
			get;
			set;
		}

		public string DocumentName
		{
			get;
			set;
		}

		public string HistoryID
		{
			get;
			set;
		}

		public string DocumentId
		{
			get;
			set;
		}

		public string RenderCulture
		{
			get;
			set;
		}
		#endregion
	}
}
