/*
 * Wraps a generated report service client and turns its responses into viewer model objects or
 * exceptions. Each call first asks the server about a document by its id. If the server answers
 * with a NoCachedDocumentExceptionDetail error, the call is sent again with the report name and
 * the serialized parameters held in FullRequestParameters. Any other server error becomes a
 * ServerSideException carrying the converted error. Callers therefore need to keep
 * FullRequestParameters for the same report alongside each document id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.ServiceModel.Channels;
using System.ServiceModel;
using GarteTo.Reporting.WinRT.Client.Model;
using GarteTo.Reporting.WinRT.Client.ServiceReference;
using GarteTo.WinRT.Viewer.Model;
using DocumentInfo = GarteTo.WinRT.Viewer.Model.DocumentInfo;
using PageInfo = GarteTo.WinRT.Viewer.Model.PageInfo;
using ThumbnailInfo = GarteTo.WinRT.Viewer.Model.ThumbnailInfo;
using SearchResult = GarteTo.WinRT.Viewer.Model.SearchResult;
using FindOptions = GarteTo.WinRT.Viewer.Model.FindOptions;

namespace GarteTo.Reporting.WinRT.Client.Transport
{
	/// <summary>
	/// Транспорт клиентской части для подключения к удаленным сервисам.
	/// </summary>
	internal class RemoteServiceTransport
	{
		/// <summary>
		/// Binding and address are kept from construction, and the client below is built from them.
		/// </summary>
		private Binding _binding;
		private EndpointAddress _remoteAddress;

		public RemoteServiceTransport(Binding binding, EndpointAddress remoteAddress)
		{
			_binding = binding;
			_remoteAddress = remoteAddress;
			// Every method reads Client when it runs, so a client assigned later through the
			// setter replaces this one for all later calls.
			Client = new ReportServiceClient(_binding, remoteAddress);
		}

		public ReportServiceClient Client { get; set; }

		/// <summary>
		/// Serializes the parameter dictionary twice through TransportUtils: once for the values,
		/// and once for their types. The rendered string is returned unchanged.
		/// </summary>
		public async Task<string> RenderAsync(Dictionary<string, object> parametersDictionary, string reportName)
		{
			var result = await Client.RenderStringParametersAsync(new RenderStringParametersRequest(
				TransportUtils.ParametersToString(parametersDictionary),
				TransportUtils.ParamTypeToString(TransportUtils.GetParametersType(parametersDictionary)),
				reportName));

			// A non-null ReportError means the call failed even though it returned, so it is
			// raised here instead of returning a result.
			if (result.ReportError != null)
			{
				throw new ServerSideException(result.ReportError.ToCommonModelType());
			}

			return result.RenderStringParametersResult;
		}

		/// <summary>
		/// Unlike the other lookups, this checks ExceptionDetails and only reacts to the
		/// no-cached-document case; no other error is raised here.
		/// </summary>
		public async Task<GarteTo.WinRT.Viewer.Model.ExportResult> ExportToStream(
			string documentID,
			string format,
			Dictionary<string, object> options,
			FullRequestParameters fullRequestParameters)
		{
			var result = await Client.ExportToStreamAsync(documentID, format, options);
			if (result.ExceptionDetails is NoCachedDocumentExceptionDetail)
			{
				// full request
				var fullRequestResponse = await Client.ExportToStreamFullRequestAsync(new ExportToStreamFullRequestRequest(
					fullRequestParameters.ParametersString,
					fullRequestParameters.ParametersTypeString,
					fullRequestParameters.ReportName,
					format,
					options));

				// The full-request result replaces the first one, so the file extension used below
				// comes from whichever response was kept.
				result = fullRequestResponse.ExportToStreamFullRequestResult;
			}

			// Builds the file name as report name, dot, extension, so "Sales" with extension "pdf"
			// gives "Sales.pdf". fullRequestParameters is read here even when the first call
			// succeeds, so it must not be null.
			return result.ToCommonModelType(string.Format("{0}.{1}", fullRequestParameters.ReportName, result.FileExtension));
		}		

		/// <summary>
		/// Asks for document info by id, falls back to a full request when the server no longer has
		/// the document cached, and throws on any other error.
		/// </summary>
		public async Task<DocumentInfo> GetDocumentInfoAsync(
			string documentID,
			FullRequestParameters fullRequestParameters)
		{
			var response = await Client.GetDocumentInfoAsync(new GetDocumentInfoRequest(
				documentID));

			if (response.ReportError != null)
			{
				// Only this error type triggers the fallback. Every other ReportError is raised at
				// once.
				if (response.ReportError is NoCachedDocumentExceptionDetail)
				{
					// full request
					return await GetDocumentInfoFullRequestAsync(fullRequestParameters);
				}
				else
				{
					throw new ServerSideException(response.ReportError.ToCommonModelType());
				}
			}

			return response.GetDocumentInfoResult.ToCommonModelType();
		}

		/// <summary>
		/// Fallback path: it identifies the report by name and serialized parameters instead of by
		/// document id, and any error here is raised without a further retry.
		/// </summary>
		private async Task<DocumentInfo> GetDocumentInfoFullRequestAsync(
			FullRequestParameters fullRequestParameters)
		{
			var response = await Client.GetDocumentInfoFullRequestAsync(new GetDocumentInfoFullRequestRequest(
				fullRequestParameters.ParametersString,
				fullRequestParameters.ParametersTypeString,
				fullRequestParameters.ReportName));

			if (response.ReportError != null)
			{
				throw new ServerSideException(response.ReportError.ToCommonModelType());
			}

			return response.GetDocumentInfoFullRequestResult.ToCommonModelType();
		}

		public async Task<PageInfo> GetPageInfoAsync(
			string id,
			int pageNumber,
			FullRequestParameters fullRequestParameters)
		{
			// XamlClient.WinRT tells the server which kind of client the page info is requested
			// for. The full-request variant passes the same value.
			var response = await this.Client.GetPageInfoForSpecificClientAsync(new GetPageInfoForSpecificClientRequest(
				id,
				pageNumber,
				XamlClient.WinRT));
			
			if (response.ReportError != null)
			{
				if (response.ReportError is NoCachedDocumentExceptionDetail)
				{
					// full request
					return await this.GetPageInfoFullRequestAsync(
						pageNumber,
						fullRequestParameters);
				}
				else
				{
					throw new ServerSideException(response.ReportError.ToCommonModelType());
				}
			}

			return response.GetPageInfoForSpecificClientResult.ToCommonModelType();
		}

		/// <summary>
		/// Resends the page request without the document id. The page number and client kind are
		/// the same as in the first call.
		/// </summary>
		private async Task<PageInfo> GetPageInfoFullRequestAsync(
			int pageNumber,
			FullRequestParameters fullRequestParameters)
		{
			var result = await this.Client.GetPageInfoForSpecificClientFullRequestAsync(new GetPageInfoForSpecificClientFullRequestRequest(
				fullRequestParameters.ParametersString,
				fullRequestParameters.ParametersTypeString,
				fullRequestParameters.ReportName,
				pageNumber,
				XamlClient.WinRT));

			if (result.ReportError != null)
			{
				throw new ServerSideException(result.ReportError.ToCommonModelType());
			}

			return result.GetPageInfoForSpecificClientFullRequestResult.ToCommonModelType();
		}

		/// <summary>
		/// Thumbnail lookup follows the same cache-miss fallback as page info. Note that this
		/// request takes the page number before the id.
		/// </summary>
		public async Task<ThumbnailInfo> GetPageThumbnailAsync(
			string id, 
			int pageNumber,
			FullRequestParameters fullRequestParameters)
		{
			var result = await this.Client.GetPageThumbnailAsync(new GetPageThumbnailRequest(
				pageNumber,
				id));

			if (result.ReportError != null)
			{
				if (result.ReportError is NoCachedDocumentExceptionDetail)
				{
					// full request
					return await this.GetPageThumbnailFullRequestAsync(
						pageNumber,
						fullRequestParameters);
				}
				else
				{
					throw new ServerSideException(result.ReportError.ToCommonModelType());
				}
			}

			return result.GetPageThumbnailResult.ToCommonModelType();
		}

		/// <summary>
		/// Full-request form of the thumbnail call, and it throws on any server error.
		/// </summary>
		private async Task<ThumbnailInfo> GetPageThumbnailFullRequestAsync(
			int pageNumber,
			FullRequestParameters fullRequestParameters)
		{
			var result = await Client.GetPageThumbnailFullRequestAsync(new GetPageThumbnailFullRequestRequest(
				fullRequestParameters.ParametersString,
				fullRequestParameters.ParametersTypeString,
				fullRequestParameters.ReportName,
				pageNumber));

			if (result.ReportError != null)
			{
				throw new ServerSideException(result.ReportError.ToCommonModelType());
			}

			return result.GetPageThumbnailFullRequestResult.ToCommonModelType();
		}

		/// <summary>
		/// Looks up an image by document and resource id. It has no fallback, so a cache miss is
		/// raised like any other server error.
		/// </summary>
		public async Task<byte[]> GetImageAsync(
			string documentID,
			string resourceID,
			FullRequestParameters fullRequestParameters)
		{
			var result = await Client.GetImageByResourceIDAsync(new GetImageByResourceIDRequest(
				documentID,
				resourceID));

			if (result.ReportError != null)
			{
				throw new ServerSideException(result.ReportError.ToCommonModelType());
			}

			return result.GetImageByResourceIDResult;
		}

		/// <summary>
		/// Converts the search options to the service type, and falls back to a full request on a
		/// cache miss.
		/// </summary>
		public async Task<SearchResult> FindAsync(string documentID,
			FindOptions options,			
			FullRequestParameters fullRequestParameters)
		{
			var result = await Client.FindAsync(new FindRequest(
				documentID,
				options.ToCommonModelType()));

			if (result.ReportError != null)
			{
				if (result.ReportError is NoCachedDocumentExceptionDetail)
				{
					// full request
					return await this.FindFullRequestAsync(
						options, 
						fullRequestParameters);
				}
				else
				{
					throw new ServerSideException(result.ReportError.ToCommonModelType());
				}
			}

			// The server result is combined with the caller's search text, direction and start
			// flag, so the returned SearchResult carries the query that produced it.
			return result.FindResult.ToCommonModelType(
				options.FindText,
				options.Direction,
				options.FromBegining);
		}

		/// <summary>
		/// Full-request search. It converts the result with the same option values as the cached
		/// path.
		/// </summary>
		private async Task<SearchResult> FindFullRequestAsync(
			FindOptions options,
			FullRequestParameters fullRequestParameters)
		{
			var result = await Client.FindFullRequestAsync(new FindFullRequestRequest(
				fullRequestParameters.ParametersString,
				fullRequestParameters.ParametersTypeString,
				fullRequestParameters.ReportName,
				options.ToCommonModelType()));

			if (result.ReportError != null)
			{
				throw new ServerSideException(result.ReportError.ToCommonModelType());
			}

			return result.FindFullRequestResult.ToCommonModelType(
				options.FindText,
				options.Direction,
				options.FromBegining);
		}

		/// <summary>
		/// Asks for the server's list of export filters. No document or report is involved, so
		/// there is no fallback.
		/// </summary>
		public async Task<List<ExportFilter>> ListExportsFormatsAsync()
		{
			var response = await Client.GetExportFiltersAsync(new GetExportFiltersRequest());
			if (response.ReportError != null)
			{
				throw new ServerSideException(response.ReportError.ToCommonModelType());
			}

			return response.GetExportFiltersResult.ToCommonModelType();
		}

		/// <summary>
		/// Parameters are serialized the same way as in RenderAsync, so the server receives the
		/// same value and type strings for the same dictionary.
		/// </summary>
		public async Task<GarteTo.Reporting.WinRT.Client.Model.ReportParametersInfo> GetReportParametersInfoAsync(string reportName,
			Dictionary<string, object> parametersDictionary)
		{
			var response = await this.Client.GetReportParametersInfoAsync(
				new GetReportParametersInfoRequest(reportName,
					TransportUtils.ParametersToString(parametersDictionary),
					TransportUtils.ParamTypeToString(TransportUtils.GetParametersType(parametersDictionary))));

			// This response exposes its error as reportError. It is handled like the other calls.
			if (response.reportError != null)
			{
				throw new ServerSideException(response.reportError.ToCommonModelType());
			}

			// Converts to the client model type rather than to a viewer model type.
			return response.GetReportParametersInfoResult.ToModelType();
		}
	}
}
