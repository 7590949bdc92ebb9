/*
 * Wraps one pooled ReportExecutionService proxy as a disposable component. The constructor borrows
 * a proxy from ServiceConnectionPool for the URL and credentials, attaches the caller's
 * ParametersStorage, and optionally sets a timeout and an execution header. Close or Dispose
 * detaches the storage and returns the proxy to the pool. In between, each wrapper forwards to the
 * proxy, and the load, credential and parameter calls convert their results into
 * ReportExecutionInfo. After Close, _connection is null, so every wrapper except Close and
 * AttachHeaderExecutionID throws NullReferenceException.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using MSES;
using GarteTo.ReportingServices.Viewer.Core;
using GarteTo.ReportingServices.Viewer.Server.Storage;
using System.Linq;

namespace GarteTo.ReportingServices.Viewer.Server
{
	internal class ServiceConnection : Component
	{
		/// <summary>
		/// Holds the borrowed proxy; it is null once Close has returned it to the pool.
		/// </summary>
		public ReportExecutionService _connection;

		/// <summary>
		/// Passes a null execution id, so the constructor sets no execution header.
		/// </summary>
		public ServiceConnection(
			string				url,
			System.Net.ICredentials	credentials,
			int					timeout,
			ParametersStorage	parametersStorage)
			: this(url, credentials, timeout, parametersStorage, null)
		{
		}

		public ServiceConnection(
			string				url,
			System.Net.ICredentials	credentials,
			int					timeout,
			ParametersStorage	parametersStorage,
			string				executionID)
		{
			_connection			 = ServiceConnectionPool.Instance.Pop(url, credentials);
			_connection.ParametersStorage = parametersStorage;

			// A timeout of zero or less keeps the proxy's current Timeout value.
			if (timeout > 0)
			{
				_connection.Timeout = timeout;
            }

			// A null or empty id skips the header and leaves the proxy's ExecutionHeaderValue as
			// it was.
			if (!string.IsNullOrEmpty(executionID))
			{
				_connection.ExecutionHeaderValue = new ExecutionHeader { ExecutionID = executionID };
			}
		}

		/// <summary>
		/// Close runs only on explicit disposal; when disposing is false the pool is not touched.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
			}

			base.Dispose(disposing);
		}

		#region Wrapping methods

		/// <summary>
		/// A second call returns at once because of the null check.
		/// </summary>
		public void Close()
		{
			if (_connection == null)
			{
				return;
			}

			// The storage reference is cleared before pooling, so the next borrower does not get
			// this caller's ParametersStorage.
			_connection.ParametersStorage = null;
			ServiceConnectionPool.Instance.Push(_connection);
			// Clearing the field stops this wrapper from using a proxy that another caller may now
			// hold.
			_connection = null;
		}

		public int FindString(
			int    StartPage,
			int    EndPage,
			string FindValue)
		{
			return _connection.FindString(
				StartPage,
				EndPage,
				FindValue);
		}

		public DocumentMapNode GetDocumentMap()
		{
			return _connection.GetDocumentMap();
		}

		/// <summary>
		/// After Close this does nothing, whereas the other wrappers would throw.
		/// </summary>
		public void AttachHeaderExecutionID(string executionID)
		{
			if (_connection == null)
			{
				return;
			}

			_connection.ExecutionHeaderValue = new ExecutionHeader { ExecutionID = executionID };
		}

		public ExecutionInfo GetExecutionInfo()
		{
			return _connection.GetExecutionInfo();
		}

		public byte[] GetRenderResource(
			string    Format,
			string    DeviceInfo,
			out string MimeType)
		{
			return _connection.GetRenderResource(
				Format,
				DeviceInfo,
				out MimeType);
		}

		public ExportsEnum[] ListRenderingExtensions()
		{
			// Each extension is mapped to an ExportsEnum and duplicates are dropped, so extensions
			// that map to the same value appear once.
			return _connection.ListRenderingExtensions().Select(p => ServiceDataHelper.ConvertToExportsEnum(p)).Distinct().ToArray();
		}

		public string[] ListRenderingExtensionsAll()
		{
			// Works the same way, but maps to strings, which Distinct compares by value.
			return _connection.ListRenderingExtensions().Select(p => ServiceDataHelper.ConvertExportsToString(p)).Distinct().ToArray();
		}

		public string[] ListSecureMethods()
		{
			return _connection.ListSecureMethods();
		}

		/// <summary>
		/// The service's ExecutionInfo is converted to the data-contract ReportExecutionInfo before
		/// it is returned.
		/// </summary>
		public ReportExecutionInfo LoadReport(
			string Report,
			string HistoryID)
		{
			return ServiceDataHelper.GetExecutionInfo(
				_connection.LoadReport(
					Report,
					HistoryID));
		}

		public ReportExecutionInfo LoadDrillthroughTarget(
			string DrillthroughID)
		{
			// Calls the service's LoadDrillthroughTarget2, which returns ExecutionInfo2, then
			// converts that result.
			ExecutionInfo2 info = _connection.LoadDrillthroughTarget2(DrillthroughID);
			return ServiceDataHelper.GetExecutionInfo(info);
		}

		/// <summary>
		/// Unlike LoadReport, this returns the service's own ExecutionInfo without conversion.
		/// </summary>
		public ExecutionInfo LoadReportDefinition(
			byte[]			Definition,
			out MSES.Warning[] warnings)
		{
			return _connection.LoadReportDefinition(
				Definition,
				out warnings);
		}

		public void Logoff()
		{
			_connection.Logoff();
		}

		public void LogonUser(string userName, string password, string authority)
		{
			_connection.LogonUser(userName, password, authority);
		}

		public int NavigateBookmark(
			string   BookmarkID,
			out string UniqueName)
		{
			return _connection.NavigateBookmark(
				BookmarkID,
				out UniqueName);
		}

		public int NavigateDocumentMap(string DocMapID)
		{
			return _connection.NavigateDocumentMap(DocMapID);
		}

		public byte[] Render(
			string       Format,
			string       DeviceInfo,
			out string		 Extension,
			out string       MimeType,
			out string       Encoding,
			out MSES.Warning[] 	Warnings,
			out string[]     StreamIds)
		{
			return _connection.Render(
				Format,
				DeviceInfo,
				out Extension,
				out MimeType,
				out Encoding,
				out Warnings,
				out StreamIds);
		}

		public byte[] RenderStream(
			string       Format,
			string       StreamID,
			string       DeviceInfo,
			out string       Encoding,
			out string       MimeType)
		{
			return _connection.RenderStream(
				Format,
				StreamID,
				DeviceInfo,
				out Encoding,
				out MimeType);
		}

		public ExecutionInfo ResetExecution()
		{
			return _connection.ResetExecution();
		}

		public ReportExecutionInfo SetExecutionCredentials(
			ReportDataSourceCredential[] Credentials)
		{
			// The credentials are converted to the service's type before the call, and the
			// resulting execution info is converted back.
			return ServiceDataHelper.GetExecutionInfo(
				_connection.SetExecutionCredentials(
				ServiceDataHelper.ConvertToDataSourceCredentials(Credentials)));
		}

		public ReportExecutionInfo SetExecutionParameters(
			ReportParameterValue[] Parameters,
			string                 ParameterLanguage)
		{
			// The parameter values are converted to the service's form and sent with
			// ParameterLanguage; the response is converted back.
			return ServiceDataHelper.GetExecutionInfo(
				_connection.SetExecutionParameters(
				ServiceDataHelper.ConvertToParameterValue(Parameters), 
				ParameterLanguage));
		}

		public int Sort(
			string           SortItem,
			SortDirectionEnum Direction,
			bool            Clear,
			out string       ReportItem,
			out int           NumPages)
		{
			return _connection.Sort(
				SortItem,
				Direction,
				Clear,
				out ReportItem,
				out NumPages);
		}

		public bool ToggleItem(string ToggleID)
		{
			return _connection.ToggleItem(ToggleID);
		}

		#endregion
	}
}
