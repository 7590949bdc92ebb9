/*
 * Adapts a SOAP report execution client to the viewer's IReportService interface. Loading a report
 * or drillthrough target stores the new execution in a shared ServerInfoKeep and passes its ID to
 * SetMessageHeaders on the client. RenderAsync then requests XAML output, unzips and deserializes
 * it into a DocumentEx, and stores it under its own document ID. Document info, pages, thumbnails,
 * search and non-built-in images are then read from that cache, so a load followed by RenderAsync
 * must come before them. Export, parameter, credential, toggle, sort and logon calls go straight
 * to the server.
 */
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using GarteTo.ReportingServices.Viewer.WinRT.Internal;
using GarteTo.ReportingServices.Viewer.WinRT.Model;
using GarteTo.ReportingServices.Viewer.WinRT.SSRS;
using GarteTo.ReportingServices.Viewer.WinRT.Communications.Helpers;
using GarteTo.WinRT.Viewer.Model;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace GarteTo.ReportingServices.Viewer.WinRT.Communications.Direct
{
	internal class ReportServiceAdapter : IReportService
	{
		/// <summary>
		/// One client serves every execution; which execution a call targets follows the last
		/// execution ID given to SetMessageHeaders, in LoadReportAsync or
		/// LoadDrillthroughTargetAsync.
		/// </summary>
		private ReportExecutionServiceSoapClient _client;
		/// <summary>
		/// Two-level cache: execution ID to ExecutionCacheObject, filled on load, and document ID
		/// to DocumentEx, filled by RenderAsync.
		/// </summary>
		private ServerInfoKeep _infoKeep = new ServerInfoKeep();
		/// <summary>
		/// Resource names served from images packaged with the app instead of from the rendered
		/// document; see GetImageStreamAsync.
		/// </summary>
		private string[] knownImages = new[] { "__ImageNotFound__.png", "__Minus__.png", "__Plus__.png", "SortAsc.png", "SortDesc.png", "SortNone.png" };


		public ReportServiceAdapter(Binding binding, EndpointAddress address)
		{
			_client = new ReportExecutionServiceSoapClient();

			// The binding must be a BasicHttpBinding: the casts below give null for any other type
			// and the property access then throws.
			_client.Endpoint.Binding = binding;
			
			(_client.Endpoint.Binding as BasicHttpBinding).Security.Mode = address.Uri.Scheme == "https" ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.TransportCredentialOnly;
			(_client.Endpoint.Binding as BasicHttpBinding).Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;


			_client.Endpoint.Address = address;
		}


		/// <summary>
		/// Fills the user name and password used by the Basic authentication configured in the
		/// constructor; call it before server requests that need them.
		/// </summary>
		public void SetCredentials(string userName, string password)
		{
			_client.ClientCredentials.UserName.UserName = userName;
			_client.ClientCredentials.UserName.Password = password;
			_client.ClientCredentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
		}


		public async Task<ExportsEnum[]> ListExportsFormatsAsync()
		{
			var extensions = await _client.ListRenderingExtensionsAsync();
			// Distinct is needed because several rendering extensions can convert to the same
			// ExportsEnum value.
			return extensions.Select(p => ServiceDataHelper.ConvertToExportsEnum(p)).Distinct().ToArray();
		}

		public async Task<Extension[]> ListRenderingExtensionsAsync()
		{
			var extensions = await _client.ListRenderingExtensionsAsync();

            return extensions;
		}


		public async Task<ReportExecutionInfo> LoadReportAsync(string report, string historyID, string userLanguage)
		{
			var reportExecutionInfo = new ReportExecutionInfo { ReportName = report, HistoryID = historyID };

			var executionInfo = await _client.LoadReportAsync(report, historyID);
			// The placeholder built above is replaced entirely by what the server returned.
			reportExecutionInfo = ServiceDataHelper.GetExecutionInfo(executionInfo);
			ServiceDataHelper.SetMessageHeaders(_client, reportExecutionInfo.ExecutionID);
			// Caching this execution is what lets RenderAsync and the other ID-keyed methods find
			// it later; the report path and history ID are kept alongside.
			_infoKeep.PutExecution(reportExecutionInfo.ExecutionID, new ExecutionCacheObject(reportExecutionInfo.ExecutionID, report, historyID));

			return reportExecutionInfo;
		}

		public async Task<string> RenderAsync(string id, string culture, string userLanguage, int xDpi, int yDpi)
		{
			// Without a rendering culture of its own the report is localized in the user's language.
			DeviceInfoBuilder deviceInfo = DeviceInfoHelper.GetDeviceInfo(id, string.IsNullOrEmpty(culture) ? userLanguage : culture, xDpi, yDpi);

			var renderRequest = new RenderRequest("XAML", deviceInfo.ToString());

			var r = await _client.RenderAsync(renderRequest);

			var response = r;
			// The rendered bytes are a gzip-compressed, XML-serialized DocumentEx; see
			// ExtractRenderResponse.
			var doc = ExtractRenderResponse(response.Result);
			// Requires an earlier load for this ID, otherwise there is no cached execution to link
			// the document to.
			var executionInfo = _infoKeep.GetExecution(id);
			executionInfo.DocumentId = doc.DocumentId;
			this._infoKeep.PutDocument(doc.DocumentId, doc);

			// Returns the execution ID unchanged; the rendered content is only reachable through
			// the cache.
			return id;
		}

		
		public async Task<DocumentInfo> GetDocumentInfoAsync(string id, string userLanguage)
		{
			var executionInfo = _infoKeep.GetExecution(id);
			var doc = _infoKeep.GetDocument(executionInfo.DocumentId);
			return ExtractDocumentInfo(doc);
		}
		
		private DocumentInfo ExtractDocumentInfo(DocumentEx doc)
		{ 
			var documentInfo = new DocumentInfo();

			// Bookmarks, margins, page sizes and title come from the cached document; the
			// thumbnail size is fixed at 360 by 480 whatever the pages measure.
			documentInfo.Bookmark = doc.BookmarkDictionary.ToDictionary();
			documentInfo.MarginBottom = doc.DocumentInfo.MarginBottom;
			documentInfo.MarginTop = doc.DocumentInfo.MarginTop;
			documentInfo.MarginLeft = doc.DocumentInfo.MarginLeft;
			documentInfo.MarginRight = doc.DocumentInfo.MarginRight;
            documentInfo.PagesSizes = ExtractPageSizes(doc.DocumentInfo.PagesSizes);
			documentInfo.ThumbnailSize = new GarteTo.WinRT.Viewer.Model.Size<double> { Width = 360, Height = 480 };
			documentInfo.Title = doc.DocumentInfo.Title;

			var dtree = new DocumentTree();
			documentInfo.Tree = dtree.GetXMLDocument(doc.DocumentMap);

			return documentInfo;
		}

        /// <summary>
        /// Copies each size into a new array of the same length, e.g. a SizeFEx of width 8.5 and
        /// height 11 becomes a Size&lt;double&gt; with those values.
        /// </summary>
        private GarteTo.WinRT.Viewer.Model.Size<double>[] ExtractPageSizes(SizeFEx[] sizeFEx)
        {
            var pageSizes = new GarteTo.WinRT.Viewer.Model.Size<double>[sizeFEx.Length];
            for (int i = 0; i < sizeFEx.Length; i++)
            {
                pageSizes[i] = new GarteTo.WinRT.Viewer.Model.Size<double> {Height = sizeFEx[i].Height, Width = sizeFEx[i].Width};
            }
            return pageSizes;
        }
		
		public async Task<PageInfo> GetPageInfoAsync(string id, string userLanguage, int pageNumber)
		{
			var executionInfo = _infoKeep.GetExecution(id);
			var doc = _infoKeep.GetDocument(executionInfo.DocumentId);
			// pageNumber is used directly as the index into doc.Pages with no offset applied.
			return ExtractPageInfo(doc.Pages[pageNumber]);
		}

		/// <summary>
		/// Decodes the stored XAML bytes as text using StreamReader's default UTF-8 decoding with
		/// byte-order-mark detection.
		/// </summary>
		private string ReadPageBytes(byte[] pageBytes)
		{
			using (var page = new MemoryStream(pageBytes))
			{
				using (var reader = new StreamReader(page))
				{
					return reader.ReadToEnd();
				}
			}
		}

		private PageInfo ExtractPageInfo(PageInfoEx pageInfoEx)
		{
			var pageInfo = new PageInfo();

			pageInfo.DocumentId = pageInfoEx.DocumentId;
			pageInfo.XamlPage = ReadPageBytes(pageInfoEx.XamlPage);
			pageInfo.PageNumber = pageInfoEx.PageNumber;
			pageInfo.LoadThumbnail(pageInfoEx.Thumbnail);

			return pageInfo;
		}
		
		public  async Task<ExportResult> ExportToStream(ReportExecutionInfo executionInfo, string format)
		{
			return await this.Export(executionInfo.ExecutionID, executionInfo.ReportName, format);

		}
		
		/// <summary>
		/// Hook for derived classes to add format-specific device info before an export is
		/// rendered; this class adds nothing.
		/// </summary>
		protected virtual void GetExportDeviceInfo(ExportsEnum formatEnum, string id, DeviceInfoBuilder deviceInfo)
		{
		}

		public async Task<ExportResult> Export(string id, string documentName, string format)
		{
			string mimeType = "";
			string exportFileName = "";
			ExportsEnum exportFileFormat = ExportsEnum.Null;
			ExportResult result;

			// Returns null instead of throwing when the ID or document name is null or empty.
			if(!String.IsNullOrEmpty(id) && !String.IsNullOrEmpty(documentName))
			{
				var exportFormat = ServiceDataHelper.ConvertToExportsEnum(format.ToUpper());
				// Standard formats are checked: they must map to an ExportsEnum value and the
				// server must list an extension mapping to it. Non-standard formats go to the
				// server unchecked.
				if (ServiceDataHelper.IsStandard(format))
				{
					if (exportFormat == ExportsEnum.Null || (await _client.ListRenderingExtensionsAsync()).Where(p => ServiceDataHelper.ConvertToExportsEnum(p) == exportFormat).Count() == 0)
					{
						throw new InvalidOperationException("Unsupported export format");
					}
				}


				var deviceInfo = new DeviceInfoBuilder();
				
				// HTML is rendered as the server's HTML4.0 format, with HTMLFragment false so a
				// full page is produced.
				if (ServiceDataHelper.IsStandard(format) && exportFormat == ExportsEnum.Html)
				{
					deviceInfo["HTMLFragment"] = "false";
					format = "HTML4.0";
				}
				
				
				GetExportDeviceInfo(exportFileFormat, id, deviceInfo);
				var renderRequest = new RenderRequest(format, deviceInfo.ToString());

				var r =  await _client.RenderAsync(renderRequest);

				var response = r;
				var exportStream =  new MemoryStream(response.Result);
				exportFileName = documentName;

				// The file name is the last path segment plus the server's extension, e.g.
				// "/Sales/Q1" with extension "pdf" gives "Q1.pdf".
				if (documentName.Contains("/"))
				{
					var i = documentName.LastIndexOf('/');
					exportFileName = documentName.Substring(i + 1);
				}
				exportFileName = string.Format("{0}.{1}", exportFileName, response.Extension);
				exportFileFormat = exportFormat;
				mimeType = response.MimeType;

				result = new ExportResult(response.Result, null, exportFileName, mimeType);
			}
			else
				result = null;

			return result;
		}

		private DocumentEx ExtractRenderResponse(byte[] zip)
		{
			var stream = UnzipDocument(zip);
			// UnzipDocument leaves its output stream at the end, so it must be rewound before
			// deserializing.
			stream.Seek(0, SeekOrigin.Begin);
			return new XmlSerializer(typeof(DocumentEx)).Deserialize(stream) as DocumentEx;
		}

		/// <summary>
		/// Decompresses in 1024-byte chunks until Read returns 0 and returns a new MemoryStream
		/// positioned at its end. leaveOpen is true, so disposing the GZipStream does not close the
		/// input stream.
		/// </summary>
		public Stream UnzipDocument(byte[] data)
		{
			var ms = new MemoryStream(data);
			var gz = new GZipStream(ms, CompressionMode.Decompress, true);
			var buffer = new byte[1024];
			var streamOut = new MemoryStream();

			int nRead;
			do
			{
				nRead = gz.Read(buffer, 0, buffer.Length);
				streamOut.Write(buffer, 0, nRead);
			} while (nRead > 0);

			gz.Dispose();
			return streamOut;
		}


		public async Task<ReportExecutionInfo> SetDataSourcesCredentials(string id, DataSourceCredentials[] credentials)
		{
			// Uses ServiceDataHelper.GetExecutionInfo for the result, whereas
			// SetDataSourcesCredentialsAsync converts it with DirectToModel.ToModelType.
			var executionInfo = await this._client.SetExecutionCredentialsAsync(credentials);
			return ServiceDataHelper.GetExecutionInfo(executionInfo);
		}

		public async Task<ReportExecutionInfo> SetParameters(string id, string userLanguage, ReportParameterValue[] paramatersValues, string parametersLanguage)
		{
			var executionInfo = await this._client.SetExecutionParametersAsync(ServiceDataHelper.ConvertToParameterValue(paramatersValues),
			                                                                   parametersLanguage);
			return ServiceDataHelper.GetExecutionInfo(executionInfo);
		}


		public async Task LogonUserAsync(string userName, string password, string authority)
		{
			await this._client.LogonUserAsync(userName, password, authority);
		}

		public async Task LogoffAsync()
		{
			await this._client.LogoffAsync();
		}

		public async Task<ReportExecutionInfo> SetDataSourcesCredentialsAsync(string id, DataSourceCredentials[] credentials)
		{
			var executionInfo = await this._client.SetExecutionCredentialsAsync(credentials);
			return GarteTo.ReportingServices.Viewer.WinRT.Communications.Helpers.DirectToModel.ToModelType(executionInfo);
		}

		public async Task<ReportExecutionInfo> SetParametersAsync(string id, string userLanguage, ReportParameterValue[] paramatersValues, string parametersLanguage)
		{
			var executionInfo = await this._client.SetExecutionParametersAsync(ServiceDataHelper.ConvertToParameterValue(paramatersValues),
																			   parametersLanguage);
			return GarteTo.ReportingServices.Viewer.WinRT.Communications.Helpers.DirectToModel.ToModelType(executionInfo);
		}


		public async Task<ReportExecutionInfo> LoadDrillthroughTargetAsync(string id, string DrillthroughID)
		{  
				// The headers must point at the parent execution first so the server resolves
				// DrillthroughID within it. They are switched to the new execution only after it
				// is returned.
				ServiceDataHelper.SetMessageHeaders(_client, id);
				var executionInfo = await _client.LoadDrillthroughTarget2Async(DrillthroughID);
				var newExec = executionInfo;
				var outReport = ServiceDataHelper.GetExecutionInfo(newExec);

                ServiceDataHelper.SetMessageHeaders(_client, outReport.ExecutionID);
                // Caches the target execution without a document; RenderAsync must run before its
                // pages or images can be read.
                this._infoKeep.PutExecution(outReport.ExecutionID, new ExecutionCacheObject(outReport.ExecutionID, outReport.ReportName, outReport.HistoryID));
				return outReport;
		}

		public async Task<bool> ToggleItemAsync(string id, string elementId)
		{
			return await _client.ToggleItemAsync(elementId);
		}

		public async Task<int> SortAsync(string id, string elementId, SSRS.SortDirectionEnum sortDirection)
		{
			var sortRequest = new SortRequest()
			{
				Direction = sortDirection,
				SortItem = elementId,
				Clear = true
			};
			var sortResponse = await _client.SortAsync(sortRequest);

			// The server reports the page that shows the sorted item, which the caller can
			// navigate to.
			return sortResponse.PageNumber;
		}
		
		/// <summary>
		/// Loads a packaged image through an ms-appx URI and reads it into an array sized by the
		/// stream's length.
		/// </summary>
		private async Task<byte[]> GetKnownImageStream(string resourceId)
		{
			var uri = new Uri(String.Format("ms-appx:///GarteTo.ReportingServices.Viewer.WinRT/Images/{0}", resourceId));
			var sfile = await Windows.Storage.StorageFile.GetFileFromApplicationUriAsync(uri);
			var s =await  sfile.OpenStreamForReadAsync();
			var result = new byte[s.Length];
			 await  s.ReadAsync(result, 0, result.Length);
			return result;
		}
		public  async Task<byte[]> GetImageStreamAsync(string id, string resourceId)
		{
			// Built-in names are served from the app package. Any other resource ID must exist in
			// the Resources of the document cached for this execution.
			if (knownImages.Contains(resourceId))
			{
				return await GetKnownImageStream(resourceId);
			}
			else
			{
				var executionInfo = _infoKeep.GetExecution(id);
				var doc = _infoKeep.GetDocument(executionInfo.DocumentId);
				return doc.Resources[resourceId].ResourceData;
			}
		}

		public async Task<ThumbnailInfo> GetPageThumbnail(int pageNumber, string id)
		{
			var executionInfo = _infoKeep.GetExecution(id);
			var doc = _infoKeep.GetDocument(executionInfo.DocumentId);
			// Builds the thumbnail from the cached page; no server request is made.
			return new ThumbnailInfo() { PageNumber = pageNumber, ThumbnailImage = doc.Pages[pageNumber].Thumbnail};
		}

		public async Task<SearchResult> Find(ReportExecutionInfo executionInfo, string userLanguage, FindOptions options)
		{
			var executionObject = _infoKeep.GetExecution(executionInfo.ExecutionID);
			var doc = _infoKeep.GetDocument(executionObject.DocumentId);

			// The search runs locally over the cached document, so the report must already be
			// rendered.
			return SearchHelper.PerformSearch(doc, options);
		}
	}
}
