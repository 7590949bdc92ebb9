using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using System.Xml;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Licensing;
using GarteTo.Framework.Logging;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.Export.Graph;
using GarteTo.Reporting.Licensing;
using GarteTo.Reporting.Silverlight.Server.Cache;
using GarteTo.Reporting.Silverlight.Server.Exceptions;
using GarteTo.Reporting.Silverlight.Server.Export;
using GarteTo.Reporting.Xaml.Export;

namespace GarteTo.Reporting.Silverlight.Server
{
	/// <summary>
	/// The report service that the Silverlight and WinRT viewers call: it renders the reports of
	/// <see cref="ReportManager"/>, keeps the documents in the cache under an id and hands out
	/// document info, pages as zipped XAML, thumbnails, images, search results and exports. A
	/// web site derives its service from it and fills <see cref="ReportManager"/>.
	/// </summary>
	[LicenseProvider(typeof(ReportLicenseProvider))]
	public class ReportService : Component, IReportService, IReportServiceResources
	{
		#region Constants

		private const string ContentTypeImagePng = "image/png";
		private const string ContentTypeTextHtml = "text/html";
		private const string HtmlExportFormat = "html";
		/// <summary>
		/// Prints once the page has loaded, then closes the window after the print call returns.
		/// </summary>
		private const string PrintScript = "<script type='text/javascript'>function printPage(){ print();setTimeout(function(){close();}, 0); }</script>";
		/// <summary>
		/// The key in ExportToStream's options whose value becomes the filter's page range,
		/// whatever the format.
		/// </summary>
		private const string PagesOption = "Pages";
		private const string XamlEntryName = "Data";

		/// <summary>
		/// The formats of <see cref="ExportFilterCreatorStrategy"/>, as the clients name them.
		/// </summary>
		private static readonly string[] ExportFormats = { "pdf", "excel", "xlsx", "rtf", "xps", "csv", "html" };

		/// <summary>
		/// The keys of the clients' option dictionaries (their ExportOptionsConstants) and the
		/// REST exports' keys of the same options.
		/// </summary>
		private static readonly string[,] ExportOptionKeys =
		{
			{ "KeepOriginalImageResolutionAndQuality", "ko" }, { "ImageResolution", "cr" }, { "ImageQuality", "iq" },
			{ "Compress", "co" }, { "EmbedFonts", "ef" }, { "SecurityLevel", "nlh" }, { "PermissionPrint", "apri" },
			{ "PermissionRemark", "acom" }, { "PermissionChange", "acha" }, { "PermissionCopyContent", "acop" },
			{ "Password", "dop" }, { "PasswordForChange", "cpp" }, { "ImageReusing", "ri" }, { "Separator", "sep" },
			{ "ImageResolution", "resolution" }, { "PictureQuality", "pictureQuality" }, { "SplittingOption", "splitSettings" },
			{ "ExportInLargePage", "exportWithoutPageDelimiters" }, { "ExportAsData", "exportAsData" }
		};

		#endregion

		#region Fields

		private readonly CacheProvider cacheProvider = new CacheProvider();
		private ThumbnailSize thumbnailSize = new ThumbnailSize(90, 120);
		private int imageDPI = 96;

		#endregion

		/// <summary>
		/// Creates the service, checks its licence and creates its cache.
		/// </summary>
		public ReportService()
		{
			ValidateLicense();
			// CreateCache is virtual and called from this constructor. An override therefore runs
			// before a derived constructor's body and cannot use anything that body sets.
			cacheProvider.ReportCache = CreateCache();
		}

		#region Properties

		/// <summary>
		/// Gets or sets the report manager whose report slots the service renders.
		/// </summary>
		public ReportManager ReportManager { get; set; }

		/// <summary>
		/// Gets or sets the size that the page thumbnails are fitted into.
		/// </summary>
		public ThumbnailSize ThumbnailSize
		{
			get { return thumbnailSize; }
			set { thumbnailSize = value; }
		}

		/// <summary>
		/// Gets or sets the resolution of the control images.
		/// </summary>
		public int ImageDPI
		{
			get { return imageDPI; }
			set { imageDPI = value; }
		}

		#endregion

		#region Licensing

		private static GarteToLicense license = null;
		private static object syncLicense = new object();

		private void ValidateLicense()
		{
			// The licence is static and validated once for all instances. The lock keeps services
			// created at the same time from validating it twice.
			lock (syncLicense)
			{
				if (license == null)
				{
					try
					{
						license = (GarteToLicense)LicenseManager.Validate(typeof(ReportService), this);
					}
					catch (LicenseException ex)
					{
						// A failed validation is only logged, and the service still works. license
						// stays null, so the next instance tries again, and until then
						// IsTrialLicence is true.
						Logger.WriteInfo(ex.ToString());
					}
				}
			}
		}

		/// <summary>
		/// Without a valid licence every page carries the unregistered notice.
		/// </summary>
		internal bool IsTrialLicence
		{
			// An expired licence counts as trial too.
			get { return (license == null) || license.IsTrial || license.IsExpire(typeof(ReportService)); }
		}

		#endregion

		#region IReportService members

		public virtual ReportParametersInfo GetReportParametersInfo(string reportName, string parameters, string parametersType, out ExceptionDetailBase reportError)
		{
			reportError = null;
			try
			{
				ReportSlot slot = GetReportSlot(reportName);
				if (slot == null)
					throw new ArgumentException(string.Format("The report '{0}' is not found.", reportName));
				Document template = slot.LoadReport();
				IDictionary<string, object> values = ParseParameters(parameters, parametersType);

				ReportParametersInfo info = new ReportParametersInfo();
				// Starts true and is cleared by any invalid parameter. A report without
				// parameters, or one whose template is null, is therefore reported as all valid.
				info.AllParametersValidatedSuccessfully = true;
				if (template != null)
				{
					foreach (Parameter parameter in template.Parameters)
					{
						ParameterInfo parameterInfo = CreateParameterInfo(parameter, values);
						info.AllParametersValidatedSuccessfully &= parameterInfo.IsValid;
						info.Parameters.Add(parameterInfo);
					}
				}
				return info;
			}
			catch (Exception e)
			{
				reportError = HandleError(e);
				return null;
			}
		}

		public virtual DocumentInfo GetDocumentInfo(string id, out ExceptionDetailBase ReportError)
		{
			ReportError = null;
			try
			{
				// A document missing from the cache throws, so the client gets error details
				// instead of info.
				return CreateDocumentInfo(GetCachedDocument(id));
			}
			catch (Exception e)
			{
				ReportError = HandleError(e);
				return null;
			}
		}

		public virtual DocumentInfo GetDocumentInfoFullRequest(string parameters, string parametersType, string reportName, out ExceptionDetailBase ReportError)
		{
			ReportError = null;
			try
			{
				string id;
				// Renders anew and caches the result under a fresh id, which this call does not
				// return.
				return CreateDocumentInfo(RenderFullRequest(parameters, parametersType, reportName, out id));
			}
			catch (Exception e)
			{
				ReportError = HandleError(e);
				return null;
			}
		}

		public virtual string Render(IDictionary<string, object> parameters, string reportName, out ExceptionDetailBase ReportError)
		{
			ReportError = null;
			try
			{
				return AddDocumentToCache(RenderCore(parameters, reportName));
			}
			catch (Exception e)
			{
				ReportError = HandleError(e);
				return null;
			}
		}

		public virtual string RenderStringParameters(string parameters, string parametersType, string reportName, out ExceptionDetailBase ReportError)
		{
			ReportError = null;
			try
			{
				// Only parsing errors are caught here, because Render already turns rendering
				// errors into ReportError.
				return Render(ParseParameters(parameters, parametersType), reportName, out ReportError);
			}
			catch (Exception e)
			{
				ReportError = HandleError(e);
				return null;
			}
		}

		public virtual PageInfo GetPageInfo(string id, int pageNumber, out ExceptionDetailBase ReportError)
		{
			// Calls without a client argument serve the Silverlight client.
			return GetPageInfoForSpecificClient(id, pageNumber, XamlClient.Silverlight, out ReportError);
		}

		public virtual PageInfo GetPageInfoFullRequest(string parameters, string parametersType, string reportName, int pageNumber, out ExceptionDetailBase ReportError)
		{
			return GetPageInfoForSpecificClientFullRequest(parameters, parametersType, reportName, pageNumber, XamlClient.Silverlight, out ReportError);
		}

		public virtual PageInfo GetPageInfoForSpecificClient(string id, int pageNumber, XamlClient client, out ExceptionDetailBase ReportError)
		{
			ReportError = null;
			try
			{
				return GetPageInfo(GetCachedDocument(id), id, pageNumber, client);
			}
			catch (Exception e)
			{
				ReportError = HandleError(e);
				return null;
			}
		}

		public virtual PageInfo GetPageInfoForSpecificClientFullRequest(string parameters, string parametersType, string reportName, int pageNumber, XamlClient client, out ExceptionDetailBase ReportError)
		{
			ReportError = null;
			try
			{
				string id;
				Document document = RenderFullRequest(parameters, parametersType, reportName, out id);
				return GetPageInfo(document, id, pageNumber, client);
			}
			catch (Exception e)
			{
				ReportError = HandleError(e);
				return null;
			}
		}

		/// <summary>
		/// Called by the clients before their first request; the service needs no preparation.
		/// </summary>
		public virtual void Init()
		{
		}

		public virtual SearchResult Find(string id, FindOptions findOptions, out ExceptionDetailBase ReportError)
		{
			ReportError = null;
			try
			{
				return Find(GetCachedDocument(id), findOptions);
			}
			catch (Exception e)
			{
				ReportError = HandleError(e);
				return null;
			}
		}

		public virtual SearchResult FindFullRequest(string parameters, string parametersType, string reportName, FindOptions findOptions, out ExceptionDetailBase ReportError)
		{
			ReportError = null;
			try
			{
				string id;
				return Find(RenderFullRequest(parameters, parametersType, reportName, out id), findOptions);
			}
			catch (Exception e)
			{
				ReportError = HandleError(e);
				return null;
			}
		}

		public virtual List<string> GetReportsList()
		{
			List<string> names = new List<string>();
			if (ReportManager != null)
			{
				foreach (ReportSlot slot in ReportManager.Reports)
					names.Add(slot.ReportName);
			}
			return names;
		}

		public virtual List<EncodingDescriptor> GetEncodings()
		{
			List<EncodingDescriptor> encodings = new List<EncodingDescriptor>();
			foreach (EncodingInfo info in Encoding.GetEncodings())
			{
				EncodingDescriptor descriptor = new EncodingDescriptor();
				descriptor.CodePage = info.CodePage;
				descriptor.Name = info.Name;
				descriptor.DefaultDisplayName = info.DisplayName;
				descriptor.DisplayName = info.GetEncoding().EncodingName;
				encodings.Add(descriptor);
			}
			return encodings;
		}

		public virtual ThumbnailInfo GetPageThumbnail(int pageNumber, string id, out ExceptionDetailBase ReportError)
		{
			ReportError = null;
			try
			{
				return CreateThumbnail(GetCachedDocument(id), pageNumber);
			}
			catch (Exception e)
			{
				ReportError = HandleError(e);
				return null;
			}
		}

		public virtual ThumbnailInfo GetPageThumbnailFullRequest(string parameters, string parametersType, string reportName, int pageNumber, out ExceptionDetailBase ReportError)
		{
			ReportError = null;
			try
			{
				string id;
				return CreateThumbnail(RenderFullRequest(parameters, parametersType, reportName, out id), pageNumber);
			}
			catch (Exception e)
			{
				ReportError = HandleError(e);
				return null;
			}
		}

		public virtual ExportResult ExportToStream(string id, string format, Dictionary<string, object> options)
		{
			Document document;
			try
			{
				document = GetCachedDocument(id);
			}
			catch (Exception e)
			{
				// This method has no error out parameter, so a cache miss comes back inside the
				// result as Failed.
				return new ExportResult(null, ExportStatus.Failed, HandleError(e), null, null);
			}
			return ExportToResult(document, id, format, options);
		}

		public virtual ExportResult ExportToStreamFullRequest(string parameters, string parametersType, string reportName, string format, Dictionary<string, object> options, out ExceptionDetailBase reportError)
		{
			reportError = null;
			try
			{
				string id;
				Document document = RenderFullRequest(parameters, parametersType, reportName, out id);
				ExportResult result = ExportToResult(document, id, format, options);
				// Mirrors the result's error, which is null after a successful export.
				reportError = result.ExceptionDetails;
				return result;
			}
			catch (Exception e)
			{
				reportError = HandleError(e);
				return new ExportResult(null, ExportStatus.Failed, reportError, null, null);
			}
		}

		public virtual byte[] GetImageByResourceID(string id, string resourceID, out ExceptionDetailBase ReportError)
		{
			ReportError = null;
			try
			{
				Document document = GetCachedDocument(id);
				// The resource id is "page_control" in invariant digits, so "2_5" is control 5 of
				// page 2. A malformed id or an index out of range ends in the error details.
				string[] indices = resourceID.Split('_');
				ReportControl control = document.Pages[int.Parse(indices[0], CultureInfo.InvariantCulture)]
					.Controls[int.Parse(indices[1], CultureInfo.InvariantCulture)];
				return CreateImage(control);
			}
			catch (Exception e)
			{
				ReportError = HandleError(e);
				return null;
			}
		}

		public virtual List<ExportFilterDefinition> GetExportFilters(out ExceptionDetailBase ReportError)
		{
			ReportError = null;
			List<ExportFilterDefinition> filters = new List<ExportFilterDefinition>();
			foreach (string format in ExportFormats)
			{
				// Each filter is created with no id and no options, only to read its display name.
				BaseExportFilterStrategy strategy = ExportFilterCreatorStrategy.CreateExportFilter(format, null, null);
				filters.Add(new ExportFilterDefinition(format, strategy.Filter.GetFactory().GetFilterName()));
			}
			return filters;
		}

		#endregion

		#region IReportServiceResources members

		public virtual Stream Export(string id, string format)
		{
			return ExportResource(id, format, null);
		}

		public virtual Stream ExportExcel(string id, string pr, string em, string ac, string pb)
		{
			return ExportResource(id, "excel", Options("pr", pr, "em", em, "ac", ac, "pb", pb));
		}

		public virtual Stream ExportCsv(string id, string pr, string sep, string enc)
		{
			return ExportResource(id, "csv", Options("pr", pr, "sep", sep, "enc", enc));
		}

		public virtual Stream ExportXlsx(string id, string pagesRange, string resolution, string pictureQuality, string splitSettings, string exportWithoutPageDelimiters, string exportAsData)
		{
			return ExportResource(id, "xlsx", Options("pagesRange", pagesRange, "resolution", resolution, "pictureQuality", pictureQuality,
				"splitSettings", splitSettings, "exportWithoutPageDelimiters", exportWithoutPageDelimiters, "exportAsData", exportAsData));
		}

		public virtual Stream ExportPdf(string id, string pr, string ko, string cr, string iq, string co, string ef, string nlh, string apri, string acom, string acha, string acop, string dop, string cpp, string ri)
		{
			return ExportResource(id, "pdf", Options("pr", pr, "ko", ko, "cr", cr, "iq", iq, "co", co, "ef", ef, "nlh", nlh,
				"apri", apri, "acom", acom, "acha", acha, "acop", acop, "dop", dop, "cpp", cpp, "ri", ri));
		}

		/// <summary>
		/// The document as HTML that opens the browser's print dialog when it is loaded.
		/// </summary>
		public virtual Stream Print(string id)
		{
			Stream html = ExportResource(id, HtmlExportFormat, null);
			if (html == null)
				return null;
			// Read and written back as UTF-8. The script goes before every "</head>" and the
			// onload into every "<body". HTML lacking either does not print by itself.
			string content = new StreamReader(html, Encoding.UTF8).ReadToEnd();
			content = content.Replace("</head>", PrintScript + "</head>");
			content = content.Replace("<body", "<body onload='printPage()'");
			SetResponse(ContentTypeTextHtml, HttpStatusCode.OK);
			return new MemoryStream(Encoding.UTF8.GetBytes(content));
		}

		public virtual Stream GetImage(string id, int pageIndex, int controlIndex)
		{
			Document document = GetDocumentFromCache(id);
			// Indices out of range give 404 instead of an exception.
			if (document == null || pageIndex < 0 || pageIndex >= document.Pages.Count
				|| controlIndex < 0 || controlIndex >= document.Pages[pageIndex].Controls.Count)
			{
				SetResponse(null, HttpStatusCode.NotFound);
				return null;
			}
			SetResponse(ContentTypeImagePng, HttpStatusCode.OK);
			return new MemoryStream(CreateImage(document.Pages[pageIndex].Controls[controlIndex]));
		}

		/// <summary>
		/// The pages name their fonts by family (the XAML context gives fonts no URL), so there is
		/// no font file to send.
		/// </summary>
		public virtual Stream GetFont(string resourceKey)
		{
			SetResponse(null, HttpStatusCode.NotFound);
			return null;
		}

		/// <summary>
		/// The client's localization file for the culture, ClientBin/Resources/&lt;culture&gt;.xml
		/// under the application folder.
		/// </summary>
		public virtual Stream GetResource(string culture)
		{
			string folder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ClientBin/Resources/"));
			// Full paths are compared. A culture that leads out of the folder, such as one
			// containing "..", gives NotFound just like a missing file.
			string path = Path.GetFullPath(folder + culture + ".xml");
			if (!path.StartsWith(folder, StringComparison.OrdinalIgnoreCase) || !File.Exists(path))
			{
				SetResponse(null, HttpStatusCode.NotFound);
				return null;
			}
			SetResponse("application/octet-stream", HttpStatusCode.OK);
			return new MemoryStream(File.ReadAllBytes(path));
		}

		public virtual Stream GetControlFill(string documentId, int pageNumber, int controlIndex, int width, int height)
		{
			Document document = GetDocumentFromCache(documentId);
			Box box = null;
			if (document != null && pageNumber >= 0 && pageNumber < document.Pages.Count
				&& controlIndex >= 0 && controlIndex < document.Pages[pageNumber].Controls.Count)
				box = document.Pages[pageNumber].Controls[controlIndex] as Box;
			// A width or height under 1 gives 404 before the Bitmap constructor would reject it.
			if (box == null || Fill.IsNullOrEmpty(box.Fill) || width < 1 || height < 1)
			{
				SetResponse(null, HttpStatusCode.NotFound);
				return null;
			}
			using (Bitmap bitmap = new Bitmap(width, height))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					// The brush spans the whole requested size, so the fill is stretched to the
					// bitmap.
					using (Brush brush = box.Fill.CreateBrush(new VectorRectangle(0, 0, width, height)))
						graphics.FillRectangle(brush, 0, 0, width, height);
				}
				SetResponse(ContentTypeImagePng, HttpStatusCode.OK);
				// ToPng copies the bytes, so the bitmap can be disposed when the block ends.
				return new MemoryStream(ToPng(bitmap));
			}
		}

		#endregion

		#region Protected members

		/// <summary>
		/// Creates the cache of the rendered documents and pages; the ASP.NET cache unless a
		/// derived service gives another.
		/// </summary>
		protected virtual IReportCache CreateCache()
		{
			return new AspNetCache();
		}

		/// <summary>
		/// Finds the report slot of the name; an empty name gives the first slot.
		/// </summary>
		protected virtual ReportSlot GetReportSlot(string reportName)
		{
			if (ReportManager == null)
				return null;
			foreach (ReportSlot slot in ReportManager.Reports)
			{
				// An exact, case-sensitive name match wins. Only when none matches does an empty
				// or null name fall back to the first slot, and an unknown name gives null.
				if (slot.ReportName == reportName)
					return slot;
			}
			if (ReportManager.Reports.Count > 0 && string.IsNullOrEmpty(reportName))
				return ReportManager.Reports[0];
			return null;
		}

		/// <summary>
		/// Renders the report with the parameter values the client sent.
		/// </summary>
		protected virtual Document RenderCore(IDictionary<string, object> parameters, string reportName)
		{
			ReportSlot slot = GetReportSlot(reportName);
			if (slot == null)
				throw new ArgumentException(string.Format("The report '{0}' is not found.", reportName));

			// Only parameters the client sent are overwritten, and the others keep their own
			// values. A null dictionary leaves all of them unchanged.
			GetReportParameterEventHandler handler = delegate(object sender, GetReportParameterEventArgs e)
			{
				if (parameters == null)
					return;
				foreach (Parameter parameter in e.Parameters)
				{
					object value;
					if (parameters.TryGetValue(parameter.Name, out value))
						parameter.Value = value;
				}
			};
			slot.GetReportParameter += handler;
			try
			{
				return slot.RenderDocument();
			}
			finally
			{
				// Removed even when rendering throws, so later renders of the same slot do not
				// pick up this request's values.
				slot.GetReportParameter -= handler;
			}
		}

		/// <summary>
		/// Reads the parameters that the clients send as a data-contract dictionary; parametersType
		/// lists the types of the values, each as "assembly-qualified name#full name" (the full name
		/// serves when the client's assembly names are unknown here).
		/// </summary>
		protected virtual IDictionary<string, object> ParseParameters(string parameters, string parametersType)
		{
			// Null or empty text gives an empty dictionary, so every parameter keeps its own
			// value.
			if (string.IsNullOrEmpty(parameters))
				return new Dictionary<string, object>();

			List<Type> knownTypes = new List<Type>();
			if (!string.IsNullOrEmpty(parametersType))
			{
				List<string> typeNames;
				using (XmlReader reader = XmlReader.Create(new StringReader(parametersType)))
					typeNames = (List<string>)new DataContractSerializer(typeof(List<string>)).ReadObject(reader);
				foreach (string typeName in typeNames)
				{
					// The text after the last '#' is the fallback full name, and with no '#' the
					// whole text is one name. For example, "Ns.T, Asm#Ns.T" tries "Ns.T, Asm" and
					// then "Ns.T".
					int separator = typeName.LastIndexOf('#');
					Type type = Type.GetType(separator < 0 ? typeName : typeName.Substring(0, separator), false);
					if (type == null && separator >= 0)
						type = Type.GetType(typeName.Substring(separator + 1), false);
					// Types that resolve neither way are dropped, and each type is listed once. A
					// value whose type was dropped makes the dictionary read below throw.
					if (type != null && !knownTypes.Contains(type))
						knownTypes.Add(type);
				}
			}

			using (XmlReader reader = XmlReader.Create(new StringReader(parameters)))
				return (Dictionary<string, object>)new DataContractSerializer(typeof(Dictionary<string, object>), knownTypes).ReadObject(reader);
		}

		/// <summary>
		/// Puts the document into the cache under a new id and returns the id.
		/// </summary>
		protected virtual string AddDocumentToCache(Document document)
		{
			// Every call gets a new id, so two renders with the same parameters are cached as two
			// documents.
			string id = Guid.NewGuid().ToString();
			cacheProvider.AddDocumentToCache(id, document);
			return id;
		}

		/// <summary>
		/// Gets the document of the id from the cache, or null.
		/// </summary>
		protected virtual Document GetDocumentFromCache(string id)
		{
			// An empty id never reaches the cache, and a cache entry that is not a Document also
			// gives null.
			if (string.IsNullOrEmpty(id))
				return null;
			return cacheProvider.GetDocumentFromCache(id) as Document;
		}

		/// <summary>
		/// Turns an exception and its inner ones into the details sent to the client.
		/// </summary>
		protected virtual ExceptionDetailBase HandleError(Exception e)
		{
			Logger.WriteError(e.ToString());
			return CreateExceptionRecursive(e);
		}

		#endregion

		#region Private members

		private ExceptionDetailBase CreateExceptionRecursive(Exception e)
		{
			ExceptionDetailBase innerException = null;
			// Inner exceptions are converted first, so the detail chain keeps the order of the
			// exception chain.
			if (e.InnerException != null)
				innerException = CreateExceptionRecursive(e.InnerException);
			// Only NoCachedDocumentException gets its own detail type; everything else is sent as
			// the base detail.
			if (e is NoCachedDocumentException)
				return new NoCachedDocumentExceptionDetail(e, innerException);
			return new ExceptionDetailBase(e, innerException);
		}

		private Document GetCachedDocument(string id)
		{
			Document document = GetDocumentFromCache(id);
			if (document == null)
				throw ExceptionBuilder.DocumentOutOfCache();
			return document;
		}

		private Document RenderFullRequest(string parameters, string parametersType, string reportName, out string id)
		{
			Document document = RenderCore(ParseParameters(parameters, parametersType), reportName);
			id = AddDocumentToCache(document);
			return document;
		}

		private ParameterInfo CreateParameterInfo(Parameter parameter, IDictionary<string, object> values)
		{
			ParameterInfo info = new ParameterInfo();
			info.Name = parameter.Name;
			info.DisplayName = string.IsNullOrEmpty(parameter.Description) ? parameter.Name : parameter.Description;
			info.Type = GetParameterType(parameter.ParameterType);
			info.ShowOnPanel = true;
			if (parameter.Value != null)
				info.DefaultValue = Convert.ToString(parameter.Value, CultureInfo.InvariantCulture);

			object value;
			// A value the client sent wins over the parameter's own. A value missing from both
			// makes the parameter invalid.
			if (!values.TryGetValue(parameter.Name, out value))
				value = parameter.Value;
			info.IsValid = true;
			if (value == null)
			{
				info.IsValid = false;
				info.ValidationErrorMessage = string.Format("Enter a value for '{0}'.", info.DisplayName);
			}
			else
			{
				try
				{
					// Only tests that the value converts, in invariant culture; the converted
					// value is discarded.
					Convert.ChangeType(value, parameter.ParameterType, CultureInfo.InvariantCulture);
				}
				catch (Exception e)
				{
					info.IsValid = false;
					info.ValidationErrorMessage = e.Message;
				}
			}
			return info;
		}

		private static ParameterType GetParameterType(Type type)
		{
			// Char and every other type not listed, including object and string, go to the client
			// as String.
			switch (Type.GetTypeCode(type))
			{
				case TypeCode.Boolean:
					return ParameterType.Boolean;
				case TypeCode.DateTime:
					return ParameterType.DateTime;
				case TypeCode.Byte:
				case TypeCode.SByte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
					return ParameterType.Integer;
				case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
					return ParameterType.Float;
				default:
					return ParameterType.String;
			}
		}

		private DocumentInfo CreateDocumentInfo(Document document)
		{
			DocumentInfo info = new DocumentInfo();
			info.Title = document.Title;
			info.Tree = new DocumentTree().GetXMLDocument(document);
			info.ThumbnailSize = ThumbnailSize;
			SizeF[] sizes = new SizeF[document.Pages.Count];
			for (int i = 0; i < sizes.Length; i++)
			{
				// Page sizes go to the client in pixels.
				Vector size = document.Pages[i].Size.ConvertUnits(Unit.InternalUnit, Unit.Pixel);
				sizes[i] = new SizeF((float)size.Width, (float)size.Height);
			}
			info.PagesSizes = sizes;
			return info;
		}

		/// <summary>
		/// Gets the page from the page cache, or exports it to XAML and caches it.
		/// </summary>
		private PageInfo GetPageInfo(Document document, string id, int pageNumber, XamlClient client)
		{
			// Checked first, so a bad page number creates and caches nothing.
			if (pageNumber < 0 || pageNumber >= document.Pages.Count)
				throw new ArgumentOutOfRangeException("pageNumber");
			// The key is "id_page_client", such as "<id>_3_WinRT", so the Silverlight and WinRT
			// pages of one document are cached apart.
			string pageId = string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}", id, pageNumber, client);
			PageInfo pageInfo = cacheProvider.GetPageFromCache(pageId) as PageInfo;
			if (pageInfo == null)
			{
				ServiceXamlContext context = new ServiceXamlContext(this, id, client == XamlClient.WinRT ? ExportType.WinRT : ExportType.Silverlight);
				XamlExportFilter filter = new XamlExportFilter(context.ExportType);
				// The notice becomes part of the cached page, so a page cached earlier keeps the
				// licence state it had when it was made.
				if (IsTrialLicence)
					filter.PageText = "Unregistered version";

				pageInfo = new PageInfo();
				pageInfo.DocumentId = id;
				pageInfo.PageNumber = pageNumber;
				using (MemoryStream xaml = new MemoryStream())
				{
					filter.ExportPage(document.Pages[pageNumber], xaml, context);
					pageInfo.CompresedXamlPage = Zip(xaml.ToArray());
				}
				// Read after ExportPage, because the context collects these resources while the
				// page is exported.
				pageInfo.AdditionalResources = context.AdditionalResources;
				cacheProvider.AddPageToCache(pageId, pageInfo);
			}
			return pageInfo;
		}

		private static byte[] Zip(byte[] data)
		{
			using (MemoryStream result = new MemoryStream())
			{
				// leaveOpen keeps result usable after the archive is disposed. The archive has to
				// be disposed before ToArray so that its central directory is written.
				using (ZipArchive zip = new ZipArchive(result, ZipArchiveMode.Create, true))
				{
					using (Stream entry = zip.CreateEntry(XamlEntryName).Open())
						entry.Write(data, 0, data.Length);
				}
				return result.ToArray();
			}
		}

		/// <summary>
		/// Searches the controls page by page from the one after the start location (from the
		/// first or last page without one) in the direction asked for.
		/// </summary>
		private SearchResult Find(Document document, FindOptions options)
		{
			FindTextArgument argument = new FindTextArgument();
			argument.FindText = options.FindText;
			bool forward = options.Direction == SearchDirection.Forward;
			int step = forward ? 1 : -1;

			// Without a start location, a forward search begins at control 0 of the first page. A
			// backward search begins at the last control of the last page, because int.MaxValue is
			// clamped below.
			int pageIndex = forward ? 0 : document.Pages.Count - 1;
			int controlIndex = forward ? 0 : int.MaxValue;
			if (options.StartLocation != null && options.StartLocation.TextFound)
			{
				pageIndex = options.StartLocation.PageIndex;
				// Starts one control past the previous hit. Going forward from control 5 on a page
				// of 6 controls gives 6, which skips the rest of that page and goes on at the next
				// page's control 0. Going backward from control 0 gives -1, which goes on at the
				// previous page's last control.
				controlIndex = options.StartLocation.ControlIndex + step;
			}

			for (; pageIndex >= 0 && pageIndex < document.Pages.Count; pageIndex += step)
			{
				ReportControlCollection controls = document.Pages[pageIndex].Controls;
				// Clamped to Count when going forward, which skips the page, or to the last
				// control when going backward.
				if (controlIndex > controls.Count - 1)
					controlIndex = forward ? controls.Count : controls.Count - 1;
				for (; controlIndex >= 0 && controlIndex < controls.Count; controlIndex += step)
				{
					ReportControl control = controls[controlIndex];
					if (!control.FindText(argument))
						continue;

					SearchResult result = new SearchResult();
					result.TextFound = true;
					result.PageIndex = pageIndex;
					result.ControlIndex = controlIndex;
					result.X = Unit.Convert(control.Location.X, Unit.InternalUnit, Unit.Pixel);
					result.Y = Unit.Convert(control.Location.Y, Unit.InternalUnit, Unit.Pixel);
					result.Width = Unit.Convert(control.Size.Width, Unit.InternalUnit, Unit.Pixel);
					result.Height = Unit.Convert(control.Size.Height, Unit.InternalUnit, Unit.Pixel);
					// Stops at the first other hit on this page.
					for (int i = 0; i < controls.Count && !result.OtherResultsOnCurrentPage; i++)
						result.OtherResultsOnCurrentPage = i != controlIndex && controls[i].FindText(argument);
					return result;
				}
				// Every later page starts from its first control going forward, or from its last
				// control going backward.
				controlIndex = forward ? 0 : int.MaxValue;
			}
			// TextFound is false when nothing matches in that direction.
			return new SearchResult();
		}

		/// <summary>
		/// The page painted as a PNG that fits <see cref="ThumbnailSize"/>, keeping its proportions.
		/// </summary>
		private ThumbnailInfo CreateThumbnail(Document document, int pageNumber)
		{
			PngExportFilter filter = new PngExportFilter();
			filter.Resolution = 96;
			using (Bitmap page = filter.RenderPage(document.Pages[pageNumber]))
			{
				// The smaller ratio keeps the proportions inside the box. An 800 x 1000 page
				// fitted into 90 x 120 uses min(0.1125, 0.12), which gives 90 x 112.
				double ratio = Math.Min((double)ThumbnailSize.Width / page.Width, (double)ThumbnailSize.Height / page.Height);
				// At least 1, so a very narrow or very flat page still gives a valid bitmap size.
				int width = Math.Max(1, (int)(page.Width * ratio));
				int height = Math.Max(1, (int)(page.Height * ratio));
				using (Bitmap thumbnail = new Bitmap(width, height))
				{
					using (Graphics graphics = Graphics.FromImage(thumbnail))
					{
						graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
						graphics.DrawImage(page, 0, 0, width, height);
					}
					ThumbnailInfo info = new ThumbnailInfo();
					info.PageNumber = pageNumber;
					info.ThumbnailImage = ToPng(thumbnail);
					return info;
				}
			}
		}

		private byte[] CreateImage(ReportControl control)
		{
			return new XamlExportFilter().GetImage(control, ImageDPI);
		}

		internal static byte[] ToPng(Image image)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				image.Save(stream, ImageFormat.Png);
				return stream.ToArray();
			}
		}

		private ExportResult ExportToResult(Document document, string id, string format, Dictionary<string, object> options)
		{
			BaseExportFilterStrategy strategy = ExportFilterCreatorStrategy.CreateExportFilter(format, id, ToQueryOptions(options));
			// An unknown format returns Failed, while an error during the export returns
			// ErrorDuringExport.
			if (strategy == null)
				return new ExportResult(null, ExportStatus.Failed, HandleError(new ArgumentException(string.Format("The export format '{0}' is not known.", format))), null, null);
			try
			{
				object pages;
				// The page range is set on the filter after it is created, as text, for every
				// format.
				if (options != null && options.TryGetValue(PagesOption, out pages) && pages != null)
					strategy.Filter.PagesRange = pages.ToString();
				using (MemoryStream stream = strategy.ExportDocument(document))
					return new ExportResult(stream.ToArray(), ExportStatus.Succeed, null, strategy.MimeType, strategy.Filter.GetFilterFileExtension());
			}
			catch (Exception e)
			{
				return new ExportResult(null, ExportStatus.ErrorDuringExport, HandleError(e), null, null);
			}
		}

		/// <summary>
		/// Writes the document in the format to the response of a REST request, with its content
		/// type and file name.
		/// </summary>
		private Stream ExportResource(string id, string format, Dictionary<string, string> options)
		{
			Document document = GetDocumentFromCache(id);
			BaseExportFilterStrategy strategy = ExportFilterCreatorStrategy.CreateExportFilter(format, id, options);
			// An unknown id or format gives 404.
			if (document == null || strategy == null)
			{
				SetResponse(null, HttpStatusCode.NotFound);
				return null;
			}
			MemoryStream stream = new MemoryStream();
			strategy.Export(document, stream);
			return stream;
		}

		/// <summary>
		/// The options of a REST export, key after value; an option the request does not carry
		/// is left out, so the filter keeps its default.
		/// </summary>
		private static Dictionary<string, string> Options(params string[] keysAndValues)
		{
			Dictionary<string, string> options = new Dictionary<string, string>();
			// Arguments come in key and value pairs. A null value leaves its key out.
			for (int i = 0; i < keysAndValues.Length; i += 2)
			{
				if (keysAndValues[i + 1] != null)
					options.Add(keysAndValues[i], keysAndValues[i + 1]);
			}
			return options;
		}

		/// <summary>
		/// The options of ExportToStream under the REST exports' keys, flags as "1" or "0". The
		/// pages are set on the filter by <see cref="ExportToResult"/> for every format.
		/// </summary>
		private static Dictionary<string, string> ToQueryOptions(Dictionary<string, object> options)
		{
			// Null stays null instead of becoming an empty dictionary.
			if (options == null)
				return null;
			Dictionary<string, string> result = new Dictionary<string, string>();
			// One client key may appear in several rows. ImageResolution is written under both
			// "cr" and "resolution", so a filter reading either key gets it.
			for (int i = 0; i < ExportOptionKeys.GetLength(0); i++)
			{
				object value;
				if (options.TryGetValue(ExportOptionKeys[i, 0], out value) && value != null)
					result[ExportOptionKeys[i, 1]] = value is bool ? ((bool)value ? "1" : "0") : Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			return result;
		}

		private static void SetResponse(string contentType, HttpStatusCode statusCode)
		{
			// Without a web operation context, nothing is set.
			if (WebOperationContext.Current == null)
				return;
			if (contentType != null)
				WebOperationContext.Current.OutgoingResponse.ContentType = contentType;
			WebOperationContext.Current.OutgoingResponse.StatusCode = statusCode;
		}

		/// <summary>
		/// The address of the REST resources (IReportServiceResources): the ReportServiceResourcesURL
		/// of the GarteToServices section, else the "Rest" endpoint beside the service.
		/// </summary>
		internal static string GetResourcesUrl()
		{
			ServicesConfigurationSection section = ServicesConfigurationManager.ServicesConfigurationSection;
			if (section != null && section.ReportServiceResourcesURLConfigurationElement != null
				&& !string.IsNullOrEmpty(section.ReportServiceResourcesURLConfigurationElement.Value))
				return section.ReportServiceResourcesURLConfigurationElement.Value.TrimEnd('/');
			if (OperationContext.Current != null && OperationContext.Current.Host != null
				&& OperationContext.Current.Host.BaseAddresses.Count > 0)
				return OperationContext.Current.Host.BaseAddresses[0].AbsoluteUri.TrimEnd('/') + "/Rest";
			// Empty when neither is available, for example outside a service call.
			return string.Empty;
		}

		#endregion
	}
}
