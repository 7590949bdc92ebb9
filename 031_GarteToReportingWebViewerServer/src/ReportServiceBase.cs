/*
 * Serves a web report viewer. Each request either renders a report from a ReportManager slot using
 * parameters sent by the client, or looks up a Document rendered earlier in ReportCache by its id.
 * A rendered document is stored under a freshly generated id, and page HTML is cached under a key
 * derived from that id and the page number, so later page, thumbnail, map, image, fill, export,
 * print and search calls all reuse one rendering. Model-returning methods report failures through
 * the response's Error via HandleError, while stream methods return null or error text and set
 * HTTP status codes on the WCF or ASP.NET context. The license is static state shared by every
 * instance, and it decides whether a trial banner is prepended to page HTML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using System.Web;
using System.Windows.Forms;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.WebViewer.Model;
using GarteTo.Reporting.WebViewer.Model.Exceptions;
using GarteTo.Reporting.WebViewer.Server.Cache;
using GarteTo.Reporting.WebViewer.Server.Rendering;
using GarteTo.Reporting.WebViewer.Server.Utils;
using GarteTo.Framework.Licensing;
using GarteTo.Framework.Logging;

namespace GarteTo.Reporting.WebViewer.Server
{
	/// <summary>
	/// Represents specialized class for WebViewer Service.
	/// </summary>
	[LicenseProvider(typeof(RSSWebViewLicenseProvider))]
	[LicenseOption("RSS.WebViewer")]
	public class ReportServiceBase : Component, IReportService, IServiceUrlResolver, IServiceProvider
	{
		#region constants

		/// <summary>
		/// Content types handed to SetContext. Under WCF they become the response Content-Type;
		/// under ASP.NET only the content type is applied.
		/// </summary>
		private const string ContentTypeApplicationJson = "application/json";
		private const string ContentTypeTextHtml = "text/html";
		private const string ContentTypeImageBMP = "image/BMP";
		private const string ContentTypeImagePng = "image/png";

		/// <summary>
		/// These are compared with ParameterModel.Type in ParametersProcessing.
		/// LoadReportParameters fills that field from ParameterType.FullName, so each constant must
		/// equal the CLR full name exactly for a round trip to pick its typed branch.
		/// </summary>
		private const string TypeSystemObject = "System.Object";
		private const string TypeSystemString = "System.String";
		private const string TypeSystemBoolean = "System.Boolean";
		private const string TypeSystemByte = "System.Byte";
		private const string TypeSystemByteArray = "System.Byte[]";
		private const string TypeSystemChar = "System.Char";
		private const string TypeSystemDateTime = "System.DateTime";
		private const string TypeSystemDecimal = "System.Decimal";
		private const string TypeSystemDouble = "System.Double";
		private const string TypeSystemGuid = "System.Guid";
		private const string TypeSystemInt16 = "System.Int16";
		private const string TypeSystemInt32 = "System.Int32";
		private const string TypeSystemInt64 = "System.Int64";
		private const string TypeSystemSByte = "System.SByte";
		private const string TypeSystemSingle = "System.Single";
		private const string TypeSystemTimeSpan = "System.TimeSpan";
		private const string TypeSystemUInt16 = "System.UInt16";
		private const string TypeSystemUInt32 = "System.UInt32";
		private const string TypeSystemUInt64 = "System.UInt64";
		/// <summary>
		/// The two framework drawing types below have their own typed deserialization branches. Any
		/// other non-primitive type falls through to DeserializeParameter.
		/// </summary>
		private const string TypeGarteToFrameworkDrawingVector = "GarteTo.Framework.Drawing.Vector";
		private const string TypeGarteToFrameworkDrawingVectorRectangle = "GarteTo.Framework.Drawing.VectorRectangle";

		/// <summary>
		/// Print passes this value to Export as the format. Export lowercases the format before the
		/// factory lookup, so this key has to stay lowercase.
		/// </summary>
		private const string HtmlExportFilterName = "html";
		
		// http://www.w3.org/TR/CSS21/syndata.html#length-units
		private const int	DocumentDPI = 300;  // The size of rptdom in points
		
		/// <summary>
		/// Print inserts this script before &lt;/head&gt;. The body's onload calls printPage, which
		/// opens the browser print dialog and then closes the window from a zero-delay timeout.
		/// </summary>
		private const string PrintScript = @"<script type='text/javascript'>function printPage(){ print();setTimeout(function(){close();}, 0); }</script>";
		/// <summary>
		/// Print inserts this script before &lt;/body&gt;. It moves the print window to the
		/// top-left corner and enlarges it to the available screen size, using a different branch
		/// for older and newer DOM APIs.
		/// </summary>
		private const string PrintWindowPositionScript = @"<script type='text/javascript'>" +
			"top.window.moveTo(0,0);if (document.all) {top.window.resizeTo(screen.availWidth,screen.availHeight);}" +
			"else if (document.layers||document.getElementById) {" +
			"if (top.window.outerHeight<screen.availHeight||top.window.outerWidth<screen.availWidth)" +
			"{top.window.outerHeight = screen.availHeight;top.window.outerWidth = screen.availWidth;}}</script>";

		/// <summary>
		/// AddUnregisteredMessage prepends this markup to each rendered page while IsTrialLicence
		/// is true. Because the block is declared with zero height and relative positioning, its
		/// text overflows the box and takes no layout space from the page below it.
		/// </summary>
		private const string UnregisteredMessage = @"<div style=""
                                                height: 0px;
                                                position: relative;
                                                z-index: 2;                                                 
                                                line-height: 15px; 
                                                clear: both; 
                                                margin-top: 0px; 
                                                margin-right: 0px; 
                                                margin-bottom: 0px; 
                                                margin-left: 0px; 
                                                padding-left: 10px;
                                                color: red; 
                                                font-size: 14px;
                                                "">
                                          SharpShooter Reports.Web - Unregistered version. <a style=""color: blue !Important;"" href=""http://www.vendor.example/Product.aspx?lang=en&pid=116&tid=slforrspricelist&utm_source=software&utm_medium=trial&utm_campaign=SSRSInstallation"">Buy now</a></div>";

		#endregion

		/// <summary>
		/// Only SetRegKey creates this timer, and only in design mode. timer_Tick disables it on
		/// the first tick, so it fires a single time one second after it is started.
		/// </summary>
		private Timer timer;

		/// <summary>
		/// Guards the sizing and GetThumbnailImage block in CreateThumbnails. The lock is per
		/// instance, so it only orders thumbnail calls made on the same service object.
		/// </summary>
		private object _lock = new object();

		/// <summary>
		/// Creates a new instance of <see cref="ReportServiceBase"/>.
		/// </summary>
		public ReportServiceBase()
		{			
			// The license is validated before the cache exists. ValidateLicense swallows
			// LicenseException, so a missing or bad license does not stop construction; it only
			// leaves the static license null, and the service then runs in trial mode.
			ValidateLicense();
			// CreateCache is virtual and is called from this constructor. A subclass override
			// therefore runs before the subclass constructor body, and it must not rely on fields
			// that body initialises.
			ReportCache = CreateCache();
		}

		/// <summary>
		/// Creates Report Cache
		/// </summary>
		/// <returns></returns>
		protected virtual IReportCache CreateCache()
		{
			// The default cache implementation. Override CreateCache to store documents and pages
			// somewhere else; every cache read and write in this class goes through the returned
			// IReportCache.
			return new AspNetCache();
		}

		#region Properties

		/// <summary>
		/// ReportManager
		/// </summary>
		public ReportManager ReportManager { get; set; }

		/// <summary>
		/// Report Cache
		/// </summary>
		public IReportCache ReportCache { get; set; }

		/// <summary>
		/// Target resolution for the control and fill PNGs. Document units are 1/300 inch, so at
		/// the default 96 a control 600 units wide becomes 600 / 300 * 96 = 192 pixels, plus the
		/// one spare pixel the image methods add.
		/// </summary>
		private int _imageDPI = 96;
		public int ImageDPI { 
			get
			{
				return _imageDPI;
			}
			set
			{
				_imageDPI = value;
			}
		}

		#endregion

		#region Licensing

		/// <summary>
		/// Shared by every instance in the process. A null value means validation has not succeeded
		/// yet, and IsTrialLicence treats that as a trial.
		/// </summary>
		private static GarteToLicense license = null;
        /// <summary>
        /// Lock object for the double-checked initialisation of license in ValidateLicense(Type).
        /// </summary>
        private static object syncLicense = new object();

		/// <summary>
		/// Uses double-checked locking so that LicenseManager.Validate runs inside the lock only
		/// while the static license is still null. newLicense stays true only when the license was
		/// already loaded, by an earlier instance or by a thread that won the lock, and in that
		/// case the loaded license is checked again by the provider. The instance that performed
		/// Validate skips that second check.
		/// </summary>
		private void ValidateLicense(Type type)
		{
			bool newLicense = true;

			if (license == null)
			{
                lock (syncLicense)
                {
                    if (license == null)
                    {
                        try
                        {
                            newLicense = false;
                            license = (GarteToLicense)(LicenseManager.Validate(type, this));
                        }
                        catch (LicenseException ex)
                        {
                            // A failed validation is only logged. license stays null,
                            // IsTrialLicence then reports true, and the next instance constructed
                            // repeats the attempt.
                            Logger.WriteInfo(ex.ToString());
                        }
                    }
                }
			}
			if (newLicense)
			{
				GarteToLicenseProvider.ValidateLicense(license, typeof(ReportServiceBase));
			}
		}

		/// <summary>
		/// Wraps the typed check so that LicenseException thrown by the provider re-check is logged
		/// instead of escaping the constructor.
		/// </summary>
		private void ValidateLicense()
		{
			try
			{
				ValidateLicense(typeof(ReportServiceBase));
			}
			catch (LicenseException ex)
			{
				Logger.WriteInfo(ex.ToString());
			}
		}

		#endregion

		#region liciensing

		/// <summary>
		/// Marks element as not displayed in Visual Component Designer as serializable element
		/// </summary>
		[Browsable(false)]
		internal bool IsTrialLicence
		{
			get
			{
				// Evaluated on every page render in LoadPageInfo and LoadPageInfoFull. Any one of
				// three conditions makes it true: no license object, a trial license, or a license
				// expired for this type.
				return (license == null) || (license.IsTrial) || license.IsExpire(typeof(ReportServiceBase));
			}
		}

		#endregion

		#region strReg

		/// <summary>
		/// Marks element as not displayed in Visual Component Designer as serializable element
		/// </summary>
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string StringRegKey
		{
			// The getter always returns an empty string, and the setter discards whatever it
			// receives. timer_Tick reports a change on this property by its name, so renaming it
			// breaks that designer notification.
			get
			{
				return string.Empty;
			}
			set 
			{ 
			}
		}

		/// <summary>
		/// Acts only at design time, and only when the key is not already valid for the current
		/// license. It replaces the static license, which affects every instance, and then arms the
		/// one-second timer that tells the designer about the change.
		/// </summary>
		private void SetRegKey(string newRegKey)
		{
			if (Site != null && Site.DesignMode && !(LicensingUtilities.ValidRegKey(license, newRegKey)))
			{
				license = LicensingUtilities.CheckRegKey(license, newRegKey);
				timer = new Timer();
				timer.Interval = 1000; // Set the time to 1 second.
				timer.Tick += new EventHandler(timer_Tick);
				timer.Enabled = true; 
			}
		}

		/// <summary>
		/// The timer is disabled before anything else, which makes the notification happen once.
		/// OnComponentChanged receives the current StringRegKey as both the old and the new value,
		/// so the designer host marks the component as modified without any real value change.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			timer.Enabled = false;
			if (Site != null && Site.DesignMode)
			{
				IComponentChangeService changeHandler = (IComponentChangeService)Site.GetService(typeof(IComponentChangeService));
				if (changeHandler != null)
				{
					changeHandler.OnComponentChanged(this, TypeDescriptor.GetProperties(this)["StringRegKey"], StringRegKey, StringRegKey);
				}
			}
		}

		#endregion

		#region IReportService members

		/// <summary>
		/// Loads report parameters from server.
		/// </summary>
		/// <param name="request">The <see cref="LoadReportParametersRequest"/>  object, which represents client request .</param>
		/// <returns>An instance of <see cref="LoadReportParametersResponse"/>.
		/// In case of success <see cref="LoadReportParametersResponse.Result"/> property contains requested data, otherwise <see cref="BaseResponseModel.Error"/> property contains error information.
		/// </returns>
		public virtual LoadReportParametersResponse LoadReportParameters(LoadReportParametersRequest request)
		{
			// Reads the report template through its slot without rendering it, and lists its
			// parameters. A null request, an empty report name, an unknown slot or a null template
			// each set Error and return early, leaving Result null. Because empty names are
			// rejected here, GetReportSlot's first-report fallback never applies to this method.
			LoadReportParametersResponse response = new LoadReportParametersResponse();

			if (request == null)
			{
				HandleError(response, ExceptionBuilder.EmptyRequest());
				return response;
			}

			if (string.IsNullOrEmpty(request.ReportName))
			{
				HandleError(response, ExceptionBuilder.EmptyReportName());
				return response;
			}

			string reportName = request.ReportName;

			var reportSlot = GetReportSlot(reportName);
			if (reportSlot == null)
			{
				HandleError(response, ExceptionBuilder.ReportNotFound());
				return response;
			}

            var doc = reportSlot.LoadReport();

			if (doc == null)
			{
                HandleError(response, ExceptionBuilder.TemplateIsNull());
				return response;
			}

			response.Result = new ReportParametersModel();
			response.Result.ReportParameters = new List<ParameterModel>();

			if (doc.Parameters != null && doc.Parameters.Count > 0)
			{
				for (int i = 0; i < doc.Parameters.Count; i++)
				{
                    var paramToSend = new ParameterModel();
					// DefaultValue is the value formatted with the invariant culture; a null value
					// becomes an empty string. Value stays null when the parameter has no value,
					// and ParametersProcessing later receives that null string unchanged.
					paramToSend.DefaultValue = Convert.ToString(doc.Parameters[i].Value, System.Globalization.CultureInfo.InvariantCulture);
                    paramToSend.Name = doc.Parameters[i].Name;
                    paramToSend.Type = doc.Parameters[i].ParameterType.FullName;
                    if (doc.Parameters[i].Value != null)
                    {
                        // Parameters declared as System.Object go through the virtual
                        // SerializeParameter so subclasses can handle their runtime types. On the
                        // way back, System.Object matches no case in ParametersProcessing and
                        // reaches DeserializeParameter, so the two overrides should be changed
                        // together.
                        if (paramToSend.Type != TypeSystemObject)
                        {
                            paramToSend.Value = SerializeHelper.Serialize(doc.Parameters[i].Value);
                        }
                        else
                        {
                            paramToSend.Value = SerializeParameter(doc.Parameters[i]);
                        }
                    }

					response.Result.ReportParameters.Add(paramToSend);
				}
			}

			return response;
		}

		/// <summary>
		/// Loads document info template.
		/// </summary>
		/// <param name="request">The <see cref="LoadDocumentInfoRequest"/>  object, which represents client request .</param>
		/// <returns>An instance of <see cref="LoadDocumentInfoResponse"/>.
		/// In case of success <see cref="LoadDocumentInfoResponse.Result"/> property contains requested data, otherwise <see cref="BaseResponseModel.Error"/> property contains error information.
		/// </returns>
		public virtual LoadDocumentInfoResponse LoadDocumentInfo(LoadDocumentInfoRequest request)
		{
			// Each call renders the report afresh and caches it under a new id, even for an
			// identical report and identical parameters. The returned id, title, page pixel sizes
			// and document-map flag are what the client uses for every later call that takes a
			// DocumentId.
			LoadDocumentInfoResponse response = new LoadDocumentInfoResponse();

			BaseException exc = null;
			if (!RequestData.IsValid(request, out exc))
			{
				HandleError(response, exc);
				return response;
			}

			string reportName = request.ReportName;

			try
			{
				// Exceptions from RenderCore, such as a missing manager, an unknown slot or a
				// parameter that fails to parse, reach the catch below and come back as Error
				// rather than propagating.
				var document = RenderCore(request.Parameters, reportName);

                string documentId = AddDocumentToCache(document);

                // create json response
                var result = GetDocumentInfoModel(document, documentId);

				response.Result = result;

			}
			catch (Exception ex)
			{
				HandleError(response, ex);
			}

			return response;
		}

		/// <summary>
		/// Loads page info template.
		/// </summary>
		/// <param name="request">The <see cref="LoadPageInfoRequest"/>  object, which represents client request .</param>
		/// <returns>An instance of <see cref="LoadPageInfoResponse"/>.
		/// In case of success <see cref="LoadPageInfoResponse.Result"/> property contains requested data, otherwise <see cref="BaseResponseModel.Error"/> property contains error information.
		/// </returns>
		public virtual LoadPageInfoResponse LoadPageInfo(LoadPageInfoRequest request)
		{
			// Looks up the document first, then the page HTML in the page cache. Only on a cache
			// miss is the page rendered, given the trial banner if needed, and stored. Repeated
			// requests for the same page of the same document therefore return the cached model.
			LoadPageInfoResponse response = new LoadPageInfoResponse();

			BaseException exc = null;
			if (!RequestData.IsValid(request, out exc))
			{
				HandleError(response, exc);
				return response;
			}

			string documentId = request.DocumentId;
			int pageNumber = request.PageNumber;

			try
			{
                var document = GetDocumentFromCache(documentId);

				// Result is filled with the page number before the throw. The client then gets the
				// page number next to an Error saying the document left the cache.
				if (document == null)
				{
					response.Result = new PageInfoModel();
					response.Result.PageNumber = pageNumber;
					throw ExceptionBuilder.DocumentOutOfCache();
				}

                // Find page content in cache
                PageInfoModel result = ReportCache.GetPageFromCache(GeneratePageId(documentId, pageNumber)) as PageInfoModel;

                // page content not found in cache
				if (result == null)
				{
					// The page number is passed to the renderer without a range check. The trial
					// banner is added before caching, so a cached page already contains it.
					string pageContent = ExportPage(document, pageNumber, documentId, request.CompartabilitySettings);
					if (IsTrialLicence)
						AddUnregisteredMessage(ref pageContent, UnregisteredMessage);

                    // create json response
                    result = GetPageInfoModel(documentId, pageContent, pageNumber);
                    AddPageToCache(result);
				}

				response.Result = result;
			}
			catch (Exception ex)
			{
				HandleError(response, ex);
			}

			// Runs after the catch as well, so both success and error responses go out as JSON
			// with status 200. The early return on validation failure skips this call.
			SetContext(ContentTypeApplicationJson);
			return response;
		}

		/// <summary>
		/// Loads page info template outside of report session.
		/// </summary>
		/// <param name="request">The <see cref="LoadPageInfoFullRequest"/>  object, which represents client request .</param>
		/// <returns>An instance of <see cref="LoadPageInfoResponse"/>.
		/// In case of success <see cref="LoadPageInfoResponse.Result"/> property contains requested data, otherwise <see cref="BaseResponseModel.Error"/> property contains error information.
		/// </returns>
		public virtual LoadPageInfoResponse LoadPageInfoFull(LoadPageInfoFullRequest request)
		{
			// Combines LoadDocumentInfo and LoadPageInfo in one call. The document is rendered,
			// cached under a new id and one page is exported and cached, so the returned
			// DocumentId lets the client continue with the non-Full methods.
			LoadPageInfoResponse response = new LoadPageInfoResponse();

			BaseException exc = null;
			if (!RequestData.IsValid(request, out exc))
			{
				HandleError(response, exc);
				return response;
			}

			// Full version of DocumentInfo request doesn't contain DocumentId. So we should create it.
			string documentId;
			// PageInfoRequest and DocumentInfoRequest are dereferenced here and below. This
			// assumes RequestData.IsValid has rejected requests that lack them.
			int pageNumber = request.PageInfoRequest.PageNumber;

			try
			{
				var document = RenderCore(request.DocumentInfoRequest.Parameters, request.DocumentInfoRequest.ReportName);
                documentId = AddDocumentToCache(document);

				string pageContent = ExportPage(document, pageNumber, documentId, request.PageInfoRequest.CompartabilitySettings);
				if (IsTrialLicence)
					AddUnregisteredMessage(ref pageContent, UnregisteredMessage);

                // create json response
                response.Result = GetPageInfoModel(documentId, pageContent, pageNumber);
				AddPageToCache(response.Result);
			}
			catch (Exception ex)
			{
				HandleError(response, ex);
			}

			SetContext(ContentTypeApplicationJson);
			return response;
		}

		/// <summary>
		/// Loads thumbnails info template.
		/// </summary>
		/// <param name="request">The <see cref="LoadThumbnailsInfoRequest"/>  object, which represents client request .</param>
		/// <returns>An instance of <see cref="LoadThumbnailsInfoResponse"/>.
		/// In case of success <see cref="LoadThumbnailsInfoResponse.Result"/> property contains requested data, otherwise <see cref="BaseResponseModel.Error"/> property contains error information.
		/// </returns>
		public virtual LoadThumbnailsInfoResponse LoadThumbnailsInfo(LoadThumbnailsInfoRequest request)
		{
			// Only builds the list of thumbnail URLs; no image is drawn here. Each image is
			// produced later by GetThumbnailImage, when the client fetches its link.
			LoadThumbnailsInfoResponse response = new LoadThumbnailsInfoResponse();
			BaseException exc;
			if (!RequestData.IsValid(request, out exc))
			{
				HandleError(response, exc);
				return response;
			}

			string documentId = request.DocumentId;
			ThumbnailSizeModel thumbnailSize = request.ThumbnailSize;

			try
			{
                var document = GetDocumentFromCache(documentId);
				if (document == null)
				{
					throw ExceptionBuilder.DocumentOutOfCache();
				}

                response.Result = GetThumbnailsInfoModel(document, documentId, thumbnailSize);
			}
			catch (Exception ex)
			{
				HandleError(response, ex);
			}
			return response;
		}

		/// <summary>
		/// Loads thumbnails info template outside of report session.
		/// </summary>
		/// <param name="request">The <see cref="LoadThumbnailsInfoFullRequest"/>  object, which represents client request .</param>
		/// <returns>An instance of <see cref="LoadThumbnailsInfoResponse"/>.
		/// In case of success <see cref="LoadThumbnailsInfoResponse.Result"/> property contains requested data, otherwise <see cref="BaseResponseModel.Error"/> property contains error information.
		/// </returns>
		public virtual LoadThumbnailsInfoResponse LoadThumbnailsInfoFull(LoadThumbnailsInfoFullRequest request)
		{
			// Renders and caches a new document, then returns thumbnail links that carry the new
			// id. Those links are answered by GetThumbnailImage against that cached copy.
			var response = new LoadThumbnailsInfoResponse();
			BaseException exception;

			if (!RequestData.IsValid(request, out exception))
			{
				HandleError(response, exception);
				return response;
			}

			ThumbnailSizeModel thumbnailSize = request.ThumbnailsInfoRequest.ThumbnailSize;

			try
			{
				var document = RenderCore(request.DocumentInfoRequest.Parameters, request.DocumentInfoRequest.ReportName);
                string documentId = AddDocumentToCache(document);

                response.Result = GetThumbnailsInfoModel(document, documentId, thumbnailSize);
			}
			catch (Exception ex)
			{
				HandleError(response, ex);
			}
			return response;
		}

		/// <summary>
		/// Loads document map template.
		/// </summary>
		/// <param name="request">The <see cref="LoadDocumentMapInfoRequest"/>  object, which represents client request .</param>
		/// <returns>An instance of <see cref="LoadDocumentMapInfoResponse"/>.
		/// In case of success <see cref="LoadDocumentMapInfoResponse.Result"/> property contains requested data, otherwise <see cref="BaseResponseModel.Error"/> property contains error information.
		/// </returns>
		public virtual LoadDocumentMapInfoResponse LoadDocumentMapInfo(LoadDocumentMapInfoRequest request)
		{
			// Requires the document to still be in the cache and returns its bookmark tree as XML.
			// An evicted document yields a DocumentOutOfCache error.
			LoadDocumentMapInfoResponse response = new LoadDocumentMapInfoResponse();
			BaseException exc;

			if (!RequestData.IsValid(request, out exc))
			{
				HandleError(response, exc);
				return response;
			}

			string documentId = request.DocumentId;

			try
			{
                var document = GetDocumentFromCache(documentId);

				if (document == null)
				{
					throw ExceptionBuilder.DocumentOutOfCache();
				}

				response.Result = GetDocumentMapInfoMode(document);
			}
			catch (Exception ex)
			{
				HandleError(response, ex);
			}		

			return response;
		}
			
		/// <summary>
		/// Loads document map template outside of report session.
		/// </summary>
		/// <param name="request">The <see cref="LoadDocumentMapInfoFullRequest"/>  object, which represents client request .</param>
		/// <returns>An instance of <see cref="LoadDocumentMapInfoResponse"/>.
		/// In case of success <see cref="LoadDocumentMapInfoResponse.Result"/> property contains requested data, otherwise <see cref="BaseResponseModel.Error"/> property contains error information.
		/// </returns>
		public virtual LoadDocumentMapInfoResponse LoadDocumentMapInfoFull(LoadDocumentMapInfoFullRequest request)
		{
			// Renders and caches a new document before building its map. The id returned by
			// AddDocumentToCache is not used, and the map model carries no document id.
			LoadDocumentMapInfoResponse response = new LoadDocumentMapInfoResponse();
			BaseException exc;

			if (!RequestData.IsValid(request, out exc))
			{
				HandleError(response, exc);
				return response;
			}

			try
			{
				var document = RenderCore(request.DocumentInfoRequest.Parameters, request.DocumentInfoRequest.ReportName);
                AddDocumentToCache(document);

                response.Result = GetDocumentMapInfoMode(document);
			}
			catch (Exception ex)
			{
				HandleError(response, ex);
			}
			
			return response;
		}

		/// <summary>
		/// Export content by specific filter in stream.
		/// </summary>
		/// <param name="documentId">Document identifier.</param>
		/// <param name="format">Document format.</param>
		/// <returns><see cref="Stream"/> object.</returns>
		public virtual Stream Export(string documentId, string format)
		{
			// Every failure is written as text into the returned stream with an HTML content type:
			// 400 for a missing id or format, 404 for an evicted document or an unknown format.
			// Callers therefore always receive a stream, never null.
			MemoryStream stream = new MemoryStream();

			if (string.IsNullOrEmpty(documentId))
			{
				Logger.WriteError(ExceptionBuilder.InvalidDocumentId().ToString());
				WriteErrorToStream(stream, ExceptionBuilder.InvalidDocumentId().ToString());
				SetContext(ContentTypeTextHtml, HttpStatusCode.BadRequest);
				return stream;
			}

            var document = GetDocumentFromCache(documentId);
			if (document == null)
			{
				Logger.WriteError(ExceptionBuilder.DocumentOutOfCache().ToString());
				WriteErrorToStream(stream, ExceptionBuilder.DocumentOutOfCache().ToString());
				stream.Position = 0;
				SetContext(ContentTypeTextHtml, HttpStatusCode.NotFound);
				return stream;
			}

			if (string.IsNullOrEmpty(format))
			{
				Logger.WriteError(ExceptionBuilder.ExportFormatIsNotDefined().ToString());
				WriteErrorToStream(stream, ExceptionBuilder.ExportFormatIsNotDefined().ToString());
				SetContext(ContentTypeTextHtml, HttpStatusCode.BadRequest);
				return stream;
			}

			// Extra query parameters, except documentId and format, are forwarded to the export
			// filter. For example, the forprint=1 parameter that PrintPdf puts in its URL arrives
			// here as the entry forprint with the value 1.
			Dictionary<string, string> queryString = new Dictionary<string, string>();

			//Place query parameters to dictionary for passing through ExportFilter
			if (WebOperationContext.Current != null)
			{
				foreach (var key in WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters.Keys)
				{
					queryString.Add(key.ToString(), WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters[key.ToString()]);
				}
				queryString.Remove("documentId");
				queryString.Remove("format");
			}
			else if (HttpContext.Current != null)
			{
				foreach (var key in HttpContext.Current.Request.QueryString)
				{
					queryString.Add(key.ToString(), HttpContext.Current.Request.QueryString[key.ToString()]);
				}
				queryString.Remove("documentId");
				queryString.Remove("format");
			}

			// The format is lowercased, so PDF and pdf select the same filter. A null result means
			// the factory knows no filter for that format.
			BaseExportFilterStrategy exportFilter = ExportFilterFactory.CreateExportFilter(this, format.ToLower(), documentId, queryString);
			
			if (exportFilter == null)
			{
				Logger.WriteError(ExceptionBuilder.IncorrectExportFormat(format).ToString());
				WriteErrorToStream(stream, ExceptionBuilder.IncorrectExportFormat(format).ToString());
				SetContext(ContentTypeTextHtml, HttpStatusCode.NotFound);
				return stream;
			}
			// On this success path the method itself neither sets the content type nor rewinds the
			// stream.
			exportFilter.Export(document, stream);
			return stream;
		}

		/// <summary>
		/// Returns html content with JavaScript code
		/// to run print dialog when loaded.
		/// </summary>
		/// <param name="documentId">Document identifier.</param>
		/// <returns><see cref="Stream"/> object.</returns>
		public virtual Stream Print(string documentId)
		{
			// The presence of a usepdf query key, whatever its value, switches to the PDF-based
			// print page. Otherwise the HTML export gets print scripts injected.
			if (WebOperationContext.Current != null)
			{
				if (WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters.Keys.OfType<string>().Contains("usepdf"))
				{
					return PrintPdf(documentId);
				}
			}
			else if (HttpContext.Current != null && HttpContext.Current.Request.QueryString.Keys.OfType<string>().Contains("usepdf"))
			{
				return PrintPdf(documentId);
			}

			Stream documentStream = null;

			// If Export fails, its stream holds plain error text. The replacements below then find
			// no tags, and the text is returned unchanged.
			documentStream = this.Export(documentId, HtmlExportFilterName);
			byte[] array = new byte[documentStream.Length];
			documentStream.Position = 0;
			documentStream.Read(array, 0, (int)documentStream.Length);			
			string content = Encoding.UTF8.GetString(array);
			// string.Replace changes every occurrence. For example, <body class='x'> becomes <body
			// onload='printPage()' class='x'>, which makes the print dialog open once the page has
			// loaded.
			content = content.Replace("</head>", string.Format("{0}</head>", PrintScript));
			content = content.Replace("<body", "<body onload='printPage()'");
			content = content.Replace("</body>", string.Format("{0}</body>", PrintWindowPositionScript));

			MemoryStream resultPrintStream = new MemoryStream(Encoding.UTF8.GetBytes(content));
			resultPrintStream.Position = 0;

			SetContext(ContentTypeTextHtml);
			return resultPrintStream;
		}

		/// <summary>
		/// Builds a small HTML page that embeds the PDF export of the document with forprint=1. The
		/// id is escaped separately for the URL, for the HTML attribute and for the script string.
		/// The page posts an event named after the id with .printstarted to the top window at once,
		/// and one with .printcompleted when it loads, using target origin *. The doubled braces
		/// are string.Format escapes for literal braces.
		/// </summary>
		private Stream PrintPdf(string documentId)
		{
			string exportUrl = string.Format("{0}/Export?documentId={1}&format=pdf&forprint=1", GetReportServiceUrl(), Uri.EscapeDataString(documentId ?? string.Empty));
			string content = string.Format("<html><body><object id='idPdf' type='application/pdf' style='height:0px;' data='{0}'/>\r\n" +
										"            <script>\r\n" +
										"                window.top.postMessage(\"{1}.printstarted\", \"*\");\r\n" +
										"                window.onload = (function () {{\r\n" +
										"                    window.top.postMessage(\"{1}.printcompleted\", \"*\");\r\n" +
										"                }});\r\n" +
										"            </script>", HttpUtility.HtmlAttributeEncode(exportUrl), HttpUtility.JavaScriptStringEncode(documentId));

			MemoryStream resultHttpStream = new MemoryStream(Encoding.UTF8.GetBytes(content));
			resultHttpStream.Position = 0;

			SetContext(ContentTypeTextHtml);
			return resultHttpStream;
		}

		/// <summary>
		/// Returns image of control
		/// </summary>
		/// <param name="documentId"></param>
		/// <param name="pageNumber"></param>
		/// <param name="controlIndex"></param>
		/// <returns></returns>
		public virtual Stream GetImage(string documentId, int pageNumber, int controlIndex)
		{
			// Returns a PNG of a single control. Failures return null, and a status code is set
			// only under WCF, so an ASP.NET caller gets null with no status change.
			if (string.IsNullOrEmpty(documentId))
			{
				Logger.WriteError(ExceptionBuilder.InvalidDocumentId().ToString());
				if (WebOperationContext.Current != null)
					WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.BadRequest;
				return null;
			}

			string incomingETag = null;
			if (WebOperationContext.Current != null)
			{
				incomingETag = WebOperationContext.Current.IncomingRequest.Headers["If-None-Match"] != null ? 
					                WebOperationContext.Current.IncomingRequest.Headers["If-None-Match"].ToString() : null;
			}
			else if (HttpContext.Current != null)
			{
				incomingETag = HttpContext.Current.Request.Headers["If-None-Match"] != null ? 
					                HttpContext.Current.Request.Headers["If-None-Match"].ToString() : null;
			}
			// The If-None-Match value is looked up as a document id. Successful responses send
			// documentId as the ETag, so the browser echoes it back, and as long as that document
			// stays cached the image is answered with 304 and not redrawn.
			if (incomingETag != null && GetDocumentFromCache(incomingETag) != null)
			{
				if (WebOperationContext.Current != null)
					WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.NotModified;
				return null;
			}

            var document = GetDocumentFromCache(documentId);

			if (document == null)
			{
				Logger.WriteError(ExceptionBuilder.DocumentOutOfCache().ToString());
				if (WebOperationContext.Current != null)
					WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.NotFound;
				return null;
			}

			// wcf checking default arg at html page but doesn't check at call to service
			if (pageNumber < 1 || pageNumber > document.Pages.Count)
			{
				Logger.WriteError(ExceptionBuilder.PageNumberOutOfRange().ToString());
				if (WebOperationContext.Current != null)
					WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.BadRequest;
				return null;
			}

			// The client's page number is 1-based: pageNumber 1 maps to index 0. controlIndex must
			// lie between 0 and Controls.Count - 1 of that page.
			int rightPageNumber = pageNumber - 1;
			if (controlIndex < 0 || controlIndex > document.Pages[rightPageNumber].Controls.Count - 1)
			{
				Logger.WriteError(ExceptionBuilder.ControlIndexOutOfRange().ToString());
				if (WebOperationContext.Current != null)
					WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.BadRequest;
				return null;
			}

			// Draws at ImageDPI, and SetContext sends documentId as the ETag that the
			// If-None-Match check above relies on.
			MemoryStream httpStream = new MemoryStream(CreateImage(document.Pages[rightPageNumber].Controls[controlIndex],ImageDPI));
			SetContext(ContentTypeImagePng, documentId);
			httpStream.Position = 0;
			return httpStream;
		}

		/// <summary>
		/// Returns image of 
		/// </summary>
		/// <param name="documentId"></param>
		/// <param name="pageNumber"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		public virtual Stream GetThumbnailImage(string documentId, int pageNumber, int width, int height)
		{
			// Each check sets its status code under WCF and then throws. The catch only logs and
			// returns null, so the exception message never reaches the client. Unlike GetImage,
			// there is no If-None-Match short cut, although the ETag is still set.
			try
			{
				if (string.IsNullOrEmpty(documentId))
				{
					if (WebOperationContext.Current != null)
						WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.BadRequest;
					throw ExceptionBuilder.InvalidDocumentId();
				}

                var document = GetDocumentFromCache(documentId);

				if (document == null)
				{
					if (WebOperationContext.Current != null)
						WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.NotFound;
					throw ExceptionBuilder.DocumentOutOfCache();
				}

				// wcf checking default arg at html page but doesn't check at call to service
				if (pageNumber < 1 || pageNumber > document.Pages.Count)
				{
					if (WebOperationContext.Current != null)
						WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.BadRequest;
					throw ExceptionBuilder.PageNumberOutOfRange();
				}

				int rightPageNumber = pageNumber - 1;

				// A fresh ThumbnailSizeModel is built because CreateThumbnails overwrites the size
				// it receives with the aspect-fitted dimensions.
				Stream result = CreateThumbnails(document.Pages[rightPageNumber], new ThumbnailSizeModel(width, height));

				SetContext(ContentTypeImagePng, documentId);
				result.Position = 0;
				return result;
			}
			catch (Exception ex)
			{
				Logger.WriteError(ex.ToString());
				return null;
			}
		}

		/// <summary>
		/// Runs the same id, ETag, cache, page and control checks as GetImage, but draws only the
		/// control's fill.
		/// </summary>
		public Stream GetControlFill(string documentId, int pageNumber, int controlIndex)
		{
			if (string.IsNullOrEmpty(documentId))
			{
				Logger.WriteError(ExceptionBuilder.InvalidDocumentId().ToString());
				if (WebOperationContext.Current != null)
					WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.BadRequest;
				return null;
			}

			string incomingETag = null;
			if (WebOperationContext.Current != null)
			{
				incomingETag = WebOperationContext.Current.IncomingRequest.Headers["If-None-Match"] != null ?
									WebOperationContext.Current.IncomingRequest.Headers["If-None-Match"].ToString() : null;
			}
			else if (HttpContext.Current != null)
			{
				incomingETag = HttpContext.Current.Request.Headers["If-None-Match"] != null ?
									HttpContext.Current.Request.Headers["If-None-Match"].ToString() : null;
			}
			if (incomingETag != null && GetDocumentFromCache(incomingETag) != null)
			{
				if (WebOperationContext.Current != null)
					WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.NotModified;
				return null;
			}

			var document = GetDocumentFromCache(documentId);

			if (document == null)
			{
				Logger.WriteError(ExceptionBuilder.DocumentOutOfCache().ToString());
				if (WebOperationContext.Current != null)
					WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.NotFound;
				return null;
			}

			// wcf checking default arg at html page but doesn't check at call to service
			if (pageNumber < 1 || pageNumber > document.Pages.Count)
			{
				Logger.WriteError(ExceptionBuilder.PageNumberOutOfRange().ToString());
				if (WebOperationContext.Current != null)
					WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.BadRequest;
				return null;
			}

			int rightPageNumber = pageNumber - 1;
			if (controlIndex < 0 || controlIndex > document.Pages[rightPageNumber].Controls.Count - 1)
			{
				Logger.WriteError(ExceptionBuilder.ControlIndexOutOfRange().ToString());
				if (WebOperationContext.Current != null)
					WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.BadRequest;
				return null;
			}
			
			// CreateFillImage draws only controls that are Box instances with a non-empty Fill.
			var fillImageStream = new MemoryStream(CreateFillImage(document.Pages[rightPageNumber].Controls[controlIndex], ImageDPI));

			SetContext(ContentTypeImagePng, documentId);
			fillImageStream.Position = 0;

			return fillImageStream;
		}

		#endregion

		/// <summary>
		/// Finds element in document
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		public FindTextResponse FindText(FindTextRequest request)
		{
			// Searches from the page after LastPageIndex and returns every match on the first page
			// that has any. The returned PageIndex is 0-based, and the client can send it back as
			// LastPageIndex to continue. Any exception, including one from a null request, becomes
			// an Error response.
			try
			{
                var document = GetDocumentFromCache(request.DocumentId);
				if (document == null)
					throw ExceptionBuilder.DocumentOutOfCache();

				var element = FindElement(request.Text, request.LastPageIndex, request.DirectSearch, document);
				if (element == null)
					return new FindTextResponse { Found = false };

				FindTextResponse result = new FindTextResponse()
				{
					Found = true,					
					PageIndex = element[0].Document.Pages.IndexOf(element[0].Page),
					FoundItems = new List<FoundItemModel>(),
					DirectSearch = request.DirectSearch
				};

				foreach (var elem in element)
				{
					FoundItemModel foundItem = new FoundItemModel { ElementsUniqueId = elem.UniqueName };

					SaveElementCoordinates(foundItem, elem);

					result.FoundItems.Add(foundItem);
				}

				return result;
			}
			catch (Exception ex)
			{
				FindTextResponse response = new FindTextResponse();
				HandleError(response, ex);
				return response;
			}
		}

		/// <summary>
		/// The control's location and size are in document units. They go through the renderer's
		/// ConvertCoordinates so that the highlight lines up with the HTML page produced by the
		/// same renderer type.
		/// </summary>
		private void SaveElementCoordinates(FoundItemModel result, ReportControl foundElement)
		{
			Rectangle rectangle = GetRenderer().ConvertCoordinates(new RectangleF((float) foundElement.Location.X,(float) foundElement.Location.Y,(float) foundElement.Size.Width,(float) foundElement.Size.Height));
			result.PositionX = rectangle.X;
			result.PositionY = rectangle.Y;
			result.Width = rectangle.Width;
			result.Height = rectangle.Height;
		}

		/// <summary>
		/// Returns null for a document with no pages or when nothing matches. previousPage must be
		/// negative or a valid index; an out-of-range value throws, and FindText turns that into an
		/// error response.
		/// </summary>
		private List<ReportControl> FindElement(string text, int previousPage, bool directSearrch, Document document)
		{
			if (document.Pages.Count == 0)
				return null;
			//Initial page
			Page page = previousPage < 0 ? document.Pages[directSearrch ? document.Pages.Count - 1 : 0] : document.Pages[previousPage];
			// The loop runs Count + 1 times, so after wrapping the starting page is searched
			// again. For example, with 3 pages, a forward search and previousPage 0, it checks
			// pages 1, 2, 0 and 1.
			for (int i = 0; i <= document.Pages.Count; i++)
			{
				// Forward search steps with (index + 1) % Count. Backward search adds Count before
				// subtracting 1, so that from page 0 of 3 it reaches (3 + 0 - 1) % 3 = 2 instead
				// of a negative index.
				page = directSearrch ? document.Pages[(document.Pages.IndexOf(page) + 1) % document.Pages.Count] : document.Pages[(document.Pages.Count + document.Pages.IndexOf(page) - 1) % document.Pages.Count];

				List<ReportControl> findElements = new List<ReportControl>();
				//Find elements on page
				for(int j = 0; j < page.Controls.Count; j++)
				{
					if (ContainsText(page.Controls[j], text))
						findElements.Add(page.Controls[j]);
				}

				// The matches on a page are ordered by ReportControlsLocationComparer, and
				// FindText reports its PageIndex from the first of them.
				findElements.Sort(new ReportControlsLocationComparer());

				if (findElements.Count > 0)
					return findElements;

				//else next page
			}
			return null;
		}

		private bool ContainsText(ReportControl control, string text)
		{
			// Matching is case-insensitive, and each control decides for itself whether it
			// contains the text.
			return control.FindText(new FindTextArgument() { FindText = text, Options = new FindTextOptions() { MatchCase = false} });
		}

		#region Service members

		/// <summary>
		/// Serialize parameter from advanced type.
		/// </summary>
		/// <param name="parameter"></param>
		/// <returns>Serialized advanced parameter.</returns>
		protected virtual string SerializeParameter(Parameter parameter)
		{
			// Counterpart of DeserializeParameter for parameters declared as System.Object.
			// Whatever format this produces must be readable by the override on the way back.
			return SerializeHelper.Serialize(parameter.Value);
		}

		/// <summary>
		/// Add document to cache
		/// </summary>
		/// <param name="document"></param>
		protected virtual string AddDocumentToCache(Document document)
		{
            // The id is generated and returned even when ReportCache is null. In that case nothing
            // is stored, and later lookups by that id cannot find the document.
            string documentId = GenerateDocumentId(document);

            if (ReportCache != null)
                ReportCache.AddDocumentToCache(documentId, document);

            return documentId;
		}

		/// <summary>
		/// Get document from cache
		/// </summary>
		/// <param name="documentId"></param>
		/// <returns></returns>
		protected virtual Document GetDocumentFromCache(string documentId)
		{
            // The as cast yields null both for a missing entry and for a non-Document entry, and
            // every caller treats null as a document that has left the cache.
            return ReportCache.GetDocumentFromCache(documentId) as Document;
		}

		/// <summary>
		/// Convert document parameter to strongly type, processing and save  to dictionary
		/// </summary>
		/// <param name="parametersCollection"></param>
		/// <returns></returns>
		protected virtual Dictionary<string, object> ParametersProcessing(List<ParameterModel> parametersCollection)
		{
			// Turns the client's string values into typed objects keyed by parameter name.
			// Duplicate names make Dictionary.Add throw, which RenderCore's callers report as an
			// error. Any type without a case, System.Object included, goes to
			// DeserializeParameter.
			Dictionary<string, object> parameters = new Dictionary<string, object>();

						
			for (int i = 0; i < parametersCollection.Count; i++)
			{
                object paramValue = null;
				switch (parametersCollection[i].Type)
				{
					case TypeSystemString:		   paramValue = SerializeHelper.Deserialize<string>(parametersCollection[i].Value);			break;
					case TypeSystemBoolean:		   paramValue = SerializeHelper.Deserialize<bool>(parametersCollection[i].Value);			break;
					case TypeSystemByte:		   paramValue = SerializeHelper.Deserialize<byte>(parametersCollection[i].Value);			break;
					case TypeSystemByteArray:	   paramValue = SerializeHelper.Deserialize<byte[]>(parametersCollection[i].Value);			break;
					case TypeSystemChar:		   paramValue = SerializeHelper.Deserialize<char>(parametersCollection[i].Value);			break;
					// DateTime values are parsed with DateTime.Parse under the current thread
					// culture instead of SerializeHelper, so the client must send a format that
					// culture accepts.
					case TypeSystemDateTime:	   paramValue = DateTime.Parse(parametersCollection[i].Value);										break;
					case TypeSystemDecimal:		   paramValue = SerializeHelper.Deserialize<decimal>(parametersCollection[i].Value);		break;
					case TypeSystemDouble:		   paramValue = SerializeHelper.Deserialize<double>(parametersCollection[i].Value);			break;
					case TypeSystemGuid:		   paramValue = SerializeHelper.Deserialize<Guid>(parametersCollection[i].Value);			break;
					case TypeSystemInt16:		   paramValue = SerializeHelper.Deserialize<Int16>(parametersCollection[i].Value);			break;
					case TypeSystemInt32:		   paramValue = SerializeHelper.Deserialize<Int32>(parametersCollection[i].Value);			break;
					case TypeSystemInt64:		   paramValue = SerializeHelper.Deserialize<Int64>(parametersCollection[i].Value);			break;
					case TypeSystemSByte:		   paramValue = SerializeHelper.Deserialize<SByte>(parametersCollection[i].Value);			break;
					case TypeSystemSingle:		   paramValue = SerializeHelper.Deserialize<Single>(parametersCollection[i].Value);			break;
					case TypeSystemTimeSpan:	   paramValue = SerializeHelper.Deserialize<TimeSpan>(parametersCollection[i].Value);		break;
					case TypeSystemUInt16:		   paramValue = SerializeHelper.Deserialize<UInt16>(parametersCollection[i].Value);			break;
					case TypeSystemUInt32:		   paramValue = SerializeHelper.Deserialize<UInt32>(parametersCollection[i].Value);			break;
					case TypeSystemUInt64:		   paramValue = SerializeHelper.Deserialize<UInt64>(parametersCollection[i].Value);			break;
					case TypeGarteToFrameworkDrawingVector: paramValue = SerializeHelper.Deserialize<Framework.Drawing.Vector>(parametersCollection[i].Value);		break;
			        case TypeGarteToFrameworkDrawingVectorRectangle: paramValue = SerializeHelper.Deserialize<Framework.Drawing.VectorRectangle>(parametersCollection[i].Value); break;
					default: paramValue = DeserializeParameter(parametersCollection[i]);	break;
				}
				parameters.Add(parametersCollection[i].Name, paramValue);
			}


			return parameters;
		}

		/// <summary>
		/// Process cases of advanced parameters
		/// </summary>
		protected virtual Object DeserializeParameter(ParameterModel parameterModel)
		{
			// Default for types without a dedicated case: the type's full-name string is passed
			// along to SerializeHelper together with the value.
			return SerializeHelper.Deserialize(parameterModel.Value, parameterModel.Type);
		}

		/// <summary>
		/// Operation to create document.
		/// </summary>
		/// <param name="parameters"></param>
		/// <param name="reportName"></param>
		/// <returns></returns>
		protected virtual Document RenderCore(List<ParameterModel> parameters, string reportName)
		{		
			// Renders a document from the named slot. Client parameters are decoded, the
			// OnLoadData hook may change the dictionary, and a temporary GetReportParameter
			// handler copies the values onto the report's parameters while RenderDocument runs.
			if (ReportManager == null)
			{
				throw ExceptionBuilder.ReportManagerNotDefined();
			}

			var reportSlot = GetReportSlot(reportName);

			if (reportSlot != null)
			{
				Dictionary<string, object> parametersDictionary = new Dictionary<string, object>();
				if (parameters != null && parameters.Count > 0)
				{
					parametersDictionary = ParametersProcessing(parameters);
				}

				// call user event
				OnLoadData(parametersDictionary, reportName, reportSlot);

                // The handler assigns a value only to report parameters whose name is in the
                // dictionary; every other parameter keeps its template value. It reads the
                // dictionary as OnLoadData left it, so changes made in that hook reach the report.
                GetReportParameterEventHandler parameterHandler = (sender, e) =>
                    {
                        if (parametersDictionary != null && parametersDictionary.Count > 0)
                        {
                            object paramValue;
                            foreach (GarteTo.Reporting.DOM.Parameter parameter in e.Parameters)
                            {
                                if (parametersDictionary.TryGetValue(parameter.Name, out paramValue))
                                {
                                    parameter.Value = paramValue;
                                }
                            }
                        }
                    };
                ReportManager.GetReportParameter += parameterHandler;

                try
                {
                    // The finally block detaches the handler even when rendering throws, so one
                    // request's parameter values are not applied to later renders on the same
                    // ReportManager.
                    var doc = reportSlot.RenderDocument();

                    return doc;
                }
                finally
                {
                    ReportManager.GetReportParameter -= parameterHandler;
                }
			}

			// This is reached only when GetReportSlot returned null.
			throw ExceptionBuilder.ReportSlotNotFount(reportName);
		}

		/// <summary>
		/// Returns report slot.
		/// </summary>
		/// <returns>Report slot.</returns>
		protected virtual ReportSlot GetReportSlot(string reportName)
		{
			// The first slot whose name matches exactly, case-sensitively, wins. Only a null or
			// empty name falls back to the first report. For example, with slots A and B, the name
			// "" gives A and the name a gives null.
			foreach (ReportSlot reportSlot in ReportManager.Reports)
			{
				if (reportSlot.ReportName == reportName)
				{
					return reportSlot;
				}
			}

			if (ReportManager.Reports.Count > 0 && string.IsNullOrEmpty(reportName))
			{
				return ReportManager.Reports[0];
			}

			return null;
		}

		/// <summary>
		/// Stub method for user event
		/// </summary>
		/// <param name="parameters"></param>
		/// <param name="reportName"></param>
		/// <param name="reportSlot"></param>
		protected virtual void OnLoadData(IDictionary<string, object> parameters, string reportName, ReportSlot reportSlot)
		{
			
		}

		/// <summary>
        /// Generates unique ID of document
		/// </summary>
		/// <returns></returns>
		protected virtual string GenerateDocumentId(Document document)
		{
			// A new GUID on every call, so every render gets a distinct cache entry.
			return Guid.NewGuid().ToString();
		}

		/// <summary>
		///  Generate Id of page
		/// </summary>
		/// <returns></returns>
		protected virtual string GeneratePageId(string documentId, int pageNumber)
		{
            // The key is the hash code of "<documentId>:<pageNumber>"; for example, document d1
            // page 3 hashes the string d1:3. LoadPageInfo and AddPageToCache both call this
            // method, so their keys match.
            string result = $"{documentId}:{pageNumber}";
            return result.GetHashCode().ToString();
		}

		/// <summary>
		/// Rendering specified page to output stream
		/// </summary>
		/// <param name="document"></param>
		/// <param name="pageNumber"></param>
		/// <param name="htmlRenderingCompartabilitySettings"></param>
		/// <param name="documentId"></param>
		/// <returns></returns>
		protected string ExportPage(Document document, int pageNumber, string documentId, HtmlRenderingCompartabilitySettings htmlRenderingCompartabilitySettings)
		{
			// Creates a renderer per call and applies the request's CSS3 transform option. The
			// settings object is dereferenced, so it must not be null.
			string pageContent;

			using (MemoryStream memoryStream = new MemoryStream())
			{
				Renderer renderer = GetRenderer();
				renderer.UseCSS3Transforms = htmlRenderingCompartabilitySettings.UseCSS3Transforms;
				renderer.RenderPage(document, pageNumber, memoryStream, documentId);
				// The stream is rewound here because PageContentToString reads from the current
				// position to the end.
				memoryStream.Position = 0;

				pageContent = PageContentToString(memoryStream);
			}

			return pageContent;

		}

		/// <summary>
		/// Returns renderer
		/// </summary>
		/// <returns></returns>
		protected virtual Renderer GetRenderer()
		{
			// A new renderer per call, which carries no state between requests. It receives this
			// instance, whose IServiceProvider implementation hands out the URL resolver.
			return new HtmlRenderer(this);
		}

		protected virtual string PageContentToString(MemoryStream memoryStream)
		{
			// Reads Length bytes from the current position, so the caller must rewind first. The
			// content is decoded as UTF-8.
			byte[] pageContentBytes = new byte[memoryStream.Length];
			memoryStream.Read(pageContentBytes, 0, (int)memoryStream.Length);
			return Encoding.UTF8.GetString(pageContentBytes);
		}

		/// <summary>
        /// Returns specific export filter.
		/// </summary>
		/// <param name="documentId"></param>
		/// <returns></returns>
		protected virtual BaseExportFilterStrategy GetContentExportFilter(string documentId)
		{
            return new HtmlExportFilterStrategy(documentId, this);
		}

		/// <summary>
		/// Writes message to stream
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="message"></param>
		protected virtual void WriteErrorToStream(Stream stream, string message)
		{
			// The stream is rewound after writing, so the response body starts with the message.
			byte[] messageBytes = Encoding.UTF8.GetBytes(message);
			stream.Write(messageBytes, 0, messageBytes.Length);
			stream.Position = 0;
		}

		/// <summary>
		/// Returns Url of thumbnail
		/// </summary>
		/// <param name="documentId"></param>
		/// <param name="pageNumber"></param>
		/// <param name="thumbnailSize"></param>
		/// <returns></returns>
		protected virtual string GetThumbnailLink(string documentId, int pageNumber, ThumbnailSizeModel thumbnailSize)
		{
            // Values are inserted unescaped. For example, page 2 at 90x120 gives the service URL
            // followed by /GetThumbnailImage?documentId=<id>&pageNumber=2&width=90&height=120.
            return $"{this.GetReportServiceUrl()}/GetThumbnailImage?documentId={documentId}&pageNumber={pageNumber}&width={thumbnailSize.Width}&height={thumbnailSize.Height}";
		}

		/// <summary>
		/// Get Thumbnail size
		/// </summary>
		/// <returns></returns>
		protected virtual ThumbnailSizeModel GetThumbnailsSize()
		{
			// A default box of 90 by 120 pixels. CreateThumbnails fits the page inside such a box
			// while keeping the page's aspect ratio.
			return new ThumbnailSizeModel(90, 120);
		}

		/// <summary>
		/// Resolves the base URL in a fixed order: the configured resources URL, then the
		/// configured service URL, then the current ASP.NET request URL cut at its last slash, then
		/// the first base address of the WCF host. If none applies, it returns an empty string. For
		/// example, a request to .../Service.svc/LoadPageInfo yields .../Service.svc.
		/// </summary>
		protected virtual string GetReportServiceUrl()
		{
			string serviceUrl = "";
			if (ServicesConfigurationManager.ServicesConfigurationSection != null &&
			    ServicesConfigurationManager.ServicesConfigurationSection.ReportServiceResourcesURLConfigurationElement != null &&
			    !String.IsNullOrEmpty(ServicesConfigurationManager.ServicesConfigurationSection.ReportServiceResourcesURLConfigurationElement.Value))
			{
				serviceUrl = string.Format("{0}",
					                        ServicesConfigurationManager.ServicesConfigurationSection
					                          .ReportServiceResourcesURLConfigurationElement.Value);
			}
			else if (ServicesConfigurationManager.ServicesConfigurationSection != null &&
			         ServicesConfigurationManager.ServicesConfigurationSection.ReportServiceURLConfigurationElement !=
			         null &&
			         !String.IsNullOrEmpty(
			         	ServicesConfigurationManager.ServicesConfigurationSection.ReportServiceURLConfigurationElement
			         	                            .Value))
			{
				serviceUrl = string.Format("{0}",
				                           ServicesConfigurationManager.ServicesConfigurationSection
				                                                       .ReportServiceURLConfigurationElement
				                                                       .Value);
			}
			else if (HttpContext.Current != null)
			{
				serviceUrl = HttpContext.Current.Request.Url.AbsoluteUri;
				int index = serviceUrl.LastIndexOf('/');
				if (index != -1)
				{
					serviceUrl = serviceUrl.Substring(0, index);
				}
			}
			else if (OperationContext.Current != null)
			{
				serviceUrl = OperationContext.Current.Host.BaseAddresses[0].AbsoluteUri;
			}

			return serviceUrl;
		}

		/// <summary>
		/// Handler errors and writes information to error object
		/// </summary>
		/// <param name="baseResponseModel"></param>
		/// <param name="exception"></param>
		protected virtual void HandleError(BaseResponseModel baseResponseModel, Exception exception)
		{
			// An existing Error object is reused rather than replaced. Exceptions that are built
			// but never thrown, such as those from ExceptionBuilder in the early validation
			// returns, have a null StackTrace, so ErrorInformation is null for them. ErrorType is
			// set only for BaseException.
			if (baseResponseModel.Error == null)
			{
				baseResponseModel.Error = new ErrorInfoModel();
			}

			baseResponseModel.Error.Message = exception.Message;
			baseResponseModel.Error.ErrorInformation = exception.StackTrace;

			if (exception is BaseException)
			{
				baseResponseModel.Error.ErrorType = (exception as BaseException).ExceptionType;
			}

			Logger.WriteError(exception.ToString());
		}

		#endregion

		#region private 

		private DocumentInfoModel GetDocumentInfoModel(Document document, string documentId)
		{
			DocumentInfoModel result = new DocumentInfoModel();
			result.DocumentId = documentId;
			result.Title = document.Title;
			result.Pages = GetPageSizes(document);
			// The map flag is true when the bookmark tree has at least one node. It tells the
			// client whether a document-map request is worth making.
			result.HasDocumentMap = document.GetBookmarkTree().Nodes.Count != 0;

			return result;
		}

		private List<ElementSizeModel> GetPageSizes(Document doc)
		{
			List<ElementSizeModel> sizesList = new List<ElementSizeModel>();
			for (int i = 0; i < doc.Pages.Count; i++)
			{
				// Page sizes are converted from the framework's internal unit to pixels, so the
				// client can size its page placeholders before any page HTML arrives.
				Framework.Drawing.Vector size = doc.Pages[i].Size.ConvertUnits(Framework.Drawing.Unit.InternalUnit, Framework.Drawing.Unit.Pixel);
				sizesList.Add(new ElementSizeModel((float)size.Width, (float)size.Height));
			}
			return sizesList;
		}

		private void AddPageToCache(PageInfoModel pageInfo)
		{
			// Must use the same GeneratePageId key as the lookup in LoadPageInfo, or cached pages
			// are never found.
			ReportCache.AddPageToCache(GeneratePageId(pageInfo.DocumentId, pageInfo.PageNumber), pageInfo);
		}

		private PageInfoModel GetPageInfoModel(string documentId, string pageContent, int pageNumber)
		{
			PageInfoModel response = new PageInfoModel();
			response.DocumentId = documentId;
			response.PageContent = pageContent;
			response.PageNumber = pageNumber;

			return response;
		}

		private ThumbnailsInfoModel GetThumbnailsInfoModel(Document document, string documentId, ThumbnailSizeModel thumbnailSize)
		{
			ThumbnailsInfoModel model = new ThumbnailsInfoModel();
			model.DocumentId = documentId;
			model.ThumbnailsLink = new List<string>();
			model.ThumbnailsLink = CreateThumbnailsLink(document, documentId, thumbnailSize);
			return model;
		}

		private List<string> CreateThumbnailsLink(Document document, string documentId, ThumbnailSizeModel thumbnailSize)
		{
			List<string> thumbnailsLink = new List<string>();
			// Page numbers in the links are 1-based, matching the range check in
			// GetThumbnailImage.
			for (int i = 0; i < document.Pages.Count; i++)
			{
				int pageNumber = i + 1;
				thumbnailsLink.Add(GetThumbnailLink(documentId, pageNumber, thumbnailSize));
			}

			return thumbnailsLink;
		}

		private static DocumentMapInfoModel GetDocumentMapInfoMode(Document document)
		{
			// The document map is built as an XML document from the Document's bookmarks.
			DocumentTree tree = new DocumentTree();
			var model = new DocumentMapInfoModel();
			model.DocumentMap = tree.GetXMLDocument(document);
			return model;
		}

		/// <summary>
		/// Draws the whole page at 96 DPI and then scales it down to fit the requested box. Page
		/// sizes are in 1/300 inch: a 2480 by 3508 page gives a 793 by 1122 bitmap, and fitting it
		/// into 90 by 120 uses the smaller ratio, about 0.107, which gives roughly 84 by 120.
		/// </summary>
		private Stream CreateThumbnails(Page page, ThumbnailSizeModel size)
		{
			int dpi = 96;
			
			var pageSize = page.Size;
			int width = (int)(pageSize.Width / 300d * dpi);
			int height = (int)(page.Size.Height / 300d * dpi);
			using (Bitmap bitmap = new Bitmap(width, height))
			{
				bitmap.SetResolution(dpi, dpi);
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					// This transform maps document units to pixels, so the page paints at bitmap
					// scale.
					graphics.ScaleTransform(dpi / 300f, dpi / 300f);
					Brush brush = Brushes.White;
					RectangleF boundsF = page.Bounds;
					// A new Bitmap starts transparent, so the page area is filled white before the
					// page paints over it.
					graphics.FillRectangle(brush, 0, 0, boundsF.Width, boundsF.Height);
					page.Paint(new PaintArguments(graphics, new Framework.Drawing.VectorRectangle(boundsF)));
				}

				Image thumbnail;
				lock(_lock)
				{
					double widthRatio = (double)size.Width / bitmap.Width;
					double heightRatio = (double)size.Height / bitmap.Height;
					double toSizeRatio = widthRatio < heightRatio ? widthRatio : heightRatio;
					// The passed size object is overwritten with the fitted dimensions, and this
					// happens inside the lock.
					size.Height = (int)(toSizeRatio * bitmap.Height);
					size.Width = (int)(toSizeRatio * bitmap.Width);
					thumbnail = bitmap.GetThumbnailImage(size.Width, size.Height, null, IntPtr.Zero);
				}
				MemoryStream ms = new MemoryStream();
				thumbnail.Save(ms, ImageFormat.Png);

				ms.Position = 0;
				return ms;
			}
		}

		/// <summary>
		/// The number of document units per inch used in the image size calculations.
		/// </summary>
		private static double GetDocumentDPI()
		{
			return DocumentDPI;
		}

		/// <summary>
		/// Reads the resolution of a fresh 1x1 bitmap, which takes the system's default DPI. It
		/// falls back to 96 if that resolution is not positive.
		/// </summary>
		private static int GetSystemDPI()
		{
			int result = 96;

			using (Bitmap bmp = new Bitmap(1, 1))
			{
				if (bmp.HorizontalResolution > 0)
					result = (int)bmp.HorizontalResolution;
			}

			return result;
		}

		/// <summary>
		/// Renders one control to PNG. The bitmap is VisualBounds / 300 * dpi pixels, plus one
		/// spare pixel, and drawing happens in GraphicsUnit.Document, which is 1/300 inch. For
		/// example, at dpi 96 with a system DPI of 96, the scaling is 1 and a control 300 units
		/// wide gives a bitmap 97 pixels wide.
		/// </summary>
		private byte[] CreateImage(ReportControl control, int dpi)
		{
			Image result = null;

			// The bitmap carries the system DPI, so Document units map at that resolution. Scaling
			// by dpi / systemDPI brings the drawing to the requested dpi.
			double scaling = (double)dpi / GetSystemDPI();
			double imageWidth = control.VisualBounds.Width / GetDocumentDPI() * dpi;
			double imageHeight = control.VisualBounds.Height / GetDocumentDPI() * dpi;

			double borderOffsetX = 0;
			double borderOffsetY = 0;
			Shape shape = control as Shape;
			if (shape != null)
			{
				var visualBounds = shape.VisualBounds;
				var bounds = shape.Bounds;

				double lineWidth = Framework.Drawing.Unit.ToInternalUnit(shape.Line.Width + 1, Framework.Drawing.Unit.Pixel);

				// For shapes, the border can extend past Bounds into VisualBounds. This offset
				// shifts the paint so the border is not clipped at the left and top.
				borderOffsetX = bounds.X - visualBounds.X;
				borderOffsetY = bounds.Y - visualBounds.Y;
			}

			Bitmap bmp = new Bitmap((int)Math.Round(imageWidth) + 1, (int)Math.Round(imageHeight) + 1);
			using (Graphics graphics = Graphics.FromImage(bmp))
			{
				graphics.PageUnit = GraphicsUnit.Document;
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

				graphics.ScaleTransform((float)scaling, (float)scaling);
				// This translation moves the control's visual top-left corner to the bitmap
				// origin.
				graphics.TranslateTransform(-(float)control.VisualBounds.X, -(float)control.VisualBounds.Y);
				control.Paint(new PaintArguments(graphics, control.Bounds) { Offset = new Framework.Drawing.Vector(borderOffsetX, borderOffsetY) });

			}
			result = bmp;

			if (result != null)
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					result.Save(memoryStream, ImageFormat.Png);
					return memoryStream.ToArray();
				}
			}
			else
				return null;
		}

		/// <summary>
		/// Only Box controls with a non-empty Fill are drawn; anything else yields null. The size
		/// comes from Size, not VisualBounds, and no Document unit or DPI scaling is applied to the
		/// graphics, so drawing is in pixels.
		/// </summary>
		private byte[] CreateFillImage(ReportControl control, int dpi)
		{
			Image result = null;

			Box boxControl = control as Box;

			if ((boxControl == null) || Framework.Drawing.Fill.IsNullOrEmpty(boxControl.Fill))
			{
				return null;
			}

			double imageWidth = control.Size.Width / GetDocumentDPI() * dpi;
			double imageHeight = control.Size.Height / GetDocumentDPI() * dpi;

			Bitmap bmp = new Bitmap((int)Math.Round(imageWidth)+1, (int)Math.Round(imageHeight) + 1);
			using (Graphics graphics = Graphics.FromImage(bmp))
			{
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				// Both the brush and the rectangle reach one pixel beyond every edge of the
				// bitmap, so the fill covers all pixels, and a gradient is laid out over the same
				// area that is filled.
				graphics.FillRectangle(boxControl.Fill.CreateBrush(new Framework.Drawing.VectorRectangle(-1, -1, bmp.Width + 2, bmp.Height + 2)), -1, -1, bmp.Width + 2, bmp.Height + 2);
			}
			result = bmp;

			if (result != null)
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					result.Save(memoryStream, ImageFormat.Png);
					return memoryStream.ToArray();
				}
			}
			else
				return null;
		}

		private void SetContext(string contentType)
		{
			SetContext(contentType, HttpStatusCode.OK);
		}

		private void SetContext(string contentType, HttpStatusCode statusCode)
		{
			SetContext(contentType, statusCode, null);
		}

		private void SetContext(string contentType, string eTag)
		{
			SetContext(contentType, HttpStatusCode.OK, eTag);
		}
		/// <summary>
		/// Under WCF this sets the content type, the status and the ETag; a null eTag is passed on
		/// as is. Under ASP.NET only the content type is set, so status codes and ETags from these
		/// overloads have no effect there.
		/// </summary>
		private void SetContext(string contentType, HttpStatusCode statusCode, string eTag)
		{
			if (WebOperationContext.Current != null)
			{
				WebOperationContext.Current.OutgoingResponse.ContentType = contentType;
				WebOperationContext.Current.OutgoingResponse.StatusCode = statusCode;
				WebOperationContext.Current.OutgoingResponse.ETag = eTag;
			}
			else if (HttpContext.Current != null)
			{
				HttpContext.Current.Response.ContentType = contentType;
			}
		}

		private void AddUnregisteredMessage(ref string content, string message)
		{
			// The {1}{0} order puts the message before the content, so the banner appears at the
			// top of the page HTML.
			content = string.Format("{1}{0}", content, message);
		}

		#endregion

		#region IServiceProvider Members
		/// <summary>
		/// Hands out this instance only when IServiceUrlResolver is requested, and null for every
		/// other service type.
		/// </summary>
		object IServiceProvider.GetService(Type serviceType)
		{
			if (serviceType == typeof(IServiceUrlResolver))
			{
				return this;
			}
			else
				return null;
		}

		/// <summary>
		/// The explicit interface method forwards to the virtual GetReportServiceUrl, so subclass
		/// overrides also apply to callers that use the interface.
		/// </summary>
		string IServiceUrlResolver.GetReportServiceUrl()
		{
			return GetReportServiceUrl();
		}		
		#endregion
	}
}
