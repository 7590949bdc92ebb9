// Stand-in for the Reporting Services report server, which can not be had here: its execution web service
// (ReportServer/ReportExecution2005.asmx), written from the SOAP calls the viewers make (LoadReport,
// SetExecutionParameters, SetExecutionCredentials, GetExecutionInfo, Render, RenderStream,
// ListRenderingExtensions, FindString, ToggleItem, Sort, LoadDrillthroughTarget2). It holds report definitions (RDL)
// by path, processes them (ReportProcessor) into the report object model stand-in and renders them through the
// XAML rendering extension (XamlRenderer), as the server does with the extension the installer registers. Its
// other rendering extensions work from the extension's page model: IMAGE draws the pages (its thumbnails at the
// page's size) as a TIFF with a frame a page, or a page as PNG; HTML4.0 writes the pages' texts, a paragraph a
// text block. Extension names match in any case. Other operations are answered with a SOAP fault.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using BitMiracle.LibTiff.Classic;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using GarteTo.ReportingServices.XamlRendering;
using Microsoft.ReportingServices.OnDemandReportRendering;

namespace ReportServer
{
	/// <summary>
	/// The report server on 127.0.0.1. <see cref="Start()"/> takes a free port; <see cref="Url"/> is the address
	/// of its execution service, which the viewers' MsReportingServer@Url setting names.
	/// </summary>
	public class ReportServerListener : IDisposable
	{
		private const string Ns = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices";

		private readonly HttpListener _listener = new HttpListener();
		/// <summary>
		/// Executions stay in this table until ExpireExecution removes them; in this stub nothing
		/// expires by itself, unlike Reporting Services, which drops an execution on its own once
		/// its session times out.
		/// </summary>
		private readonly Dictionary<string, Execution> _executions = new Dictionary<string, Execution>();

		/// <summary>
		/// Report definitions (RDL) by path; the server starts with /Sales/Summary and the report it drills
		/// through to, /Sales/Details.
		/// </summary>
		public readonly Dictionary<string, string> Reports = new Dictionary<string, string>();

		/// <summary>
		/// Every request: operation name and the SOAP envelope.
		/// </summary>
		public readonly List<KeyValuePair<string, XmlDocument>> Requests = new List<KeyValuePair<string, XmlDocument>>();

		private class Execution
		{
			public string Id;
			public string Path;
			public XmlDocument Definition;
			public Dictionary<string, string> Parameters = new Dictionary<string, string>();
			public List<string> Toggled = new List<string>();
			public Dictionary<string, SortOptions> Sorts = new Dictionary<string, SortOptions>();
		}

		private ReportServerListener(int port)
		{
			Url = string.Format("http://127.0.0.1:{0}/ReportServer/ReportExecution2005.asmx", port);
			foreach (string report in new[] { "Summary", "Details" })
			{
				using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("ReportServer.Reports." + report + ".rdl")))
				{
					Reports["/Sales/" + report] = reader.ReadToEnd();
				}
			}
			_listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/ReportServer/", port));
			_listener.Start();
			Thread thread = new Thread(Serve) { IsBackground = true };
			thread.Start();
		}

		/// <summary>
		/// Starts the server on a free port.
		/// </summary>
		public static ReportServerListener Start()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return new ReportServerListener(port);
		}

		public static ReportServerListener Start(int port)
		{
			return new ReportServerListener(port);
		}

		/// <summary>
		/// The execution service's address.
		/// </summary>
		public string Url { get; private set; }

		public int Count(string operation)
		{
			lock (Requests)
			{
				return Requests.FindAll(r => r.Key == operation).Count;
			}
		}

		private void Serve()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = _listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				string header = null;
				string body;
				int status = 200;
				try
				{
					XmlDocument request = new XmlDocument();
					request.Load(context.Request.InputStream);
					XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
					ns.AddNamespace("s", "http://schemas.xmlsoap.org/soap/envelope/");
					ns.AddNamespace("r", Ns);
					XmlElement operation = (XmlElement)request.SelectSingleNode("/s:Envelope/s:Body/*", ns);
					XmlNode executionId = request.SelectSingleNode("/s:Envelope/s:Header/r:ExecutionHeader/r:ExecutionID", ns);
					lock (Requests)
					{
						Requests.Add(new KeyValuePair<string, XmlDocument>(operation.LocalName, request));
					}
					body = Answer(operation, executionId == null ? null : executionId.InnerText, ref header);
				}
				catch (ServerException e)
				{
					status = 500;
					body = Fault(e.Code, e.Message);
				}
				catch (Exception e)
				{
					status = 500;
					body = Fault("rsInternalError", e.ToString());
				}
				byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">"
					+ (header == null ? string.Empty : "<soap:Header>" + header + "</soap:Header>") + "<soap:Body>" + body + "</soap:Body></soap:Envelope>");
				context.Response.StatusCode = status;
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.ContentLength64 = bytes.Length;
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		private class ServerException : Exception
		{
			public ServerException(string code, string message)
				: base(message)
			{
				Code = code;
			}

			public string Code { get; private set; }
		}

		private static string Fault(string code, string message)
		{
			return "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(message) + "</faultstring><detail><ErrorCode xmlns=\""
				+ Ns + "\">" + code + "</ErrorCode></detail></soap:Fault>";
		}

		private static string Element(string name, object value)
		{
			return value == null ? string.Empty : string.Format("<{0}>{1}</{0}>", name, SecurityElement.Escape(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)));
		}

		private static string Argument(XmlElement operation, string name)
		{
			foreach (XmlNode node in operation.ChildNodes)
			{
				if (node.LocalName == name)
				{
					return node.InnerText;
				}
			}
			return null;
		}

		/// <summary>
		/// Forgets an execution, as the server does once its session has timed out.
		/// </summary>
		public void ExpireExecution(string id)
		{
			lock (_executions)
			{
				_executions.Remove(id);
			}
		}

		private Execution GetExecution(string id)
		{
			lock (_executions)
			{
				Execution execution;
				if (id == null || !_executions.TryGetValue(id, out execution))
				{
					throw new ServerException("rsExecutionNotFound", "Microsoft.ReportingServices.Diagnostics.Utilities.ExecutionNotFoundException: Execution '"
						+ id + "' cannot be found");
				}
				return execution;
			}
		}

		private string Answer(XmlElement operation, string executionId, ref string header)
		{
			string name = operation.LocalName;
			switch (name)
			{
				case "LoadReport":
					return Respond(name, "executionInfo", ExecutionInfo(LoadReport(Argument(operation, "Report")), ref header));
				case "GetExecutionInfo":
					return Respond(name, "executionInfo", ExecutionInfo(GetExecution(executionId), ref header));
				case "SetExecutionCredentials":
					// SetExecutionCredentials reads no credentials from the request and only
					// answers the execution info, where Reporting Services applies the data source
					// credentials it is given to the execution.
					return Respond(name, "executionInfo", ExecutionInfo(GetExecution(executionId), ref header));
				case "SetExecutionParameters":
					Execution execution = GetExecution(executionId);
					SetParameters(execution, operation);
					return Respond(name, "executionInfo", ExecutionInfo(execution, ref header));
				case "Render":
					string format = Argument(operation, "Format");
					string extension, mimeType;
					byte[] result = Render(GetExecution(executionId), format, ReadDeviceInfo(Argument(operation, "DeviceInfo")), out extension, out mimeType);
					// The Render response here carries no Warnings and no StreamIds, whereas
					// Reporting Services also returns the rendering's warnings and the IDs of the
					// streams, such as images, that a page refers to.
					return "<RenderResponse xmlns=\"" + Ns + "\">" + Element("Result", Convert.ToBase64String(result)) + Element("Extension", extension)
						+ Element("MimeType", mimeType) + Element("Encoding", string.Empty) + "</RenderResponse>";
				case "RenderStream":
					byte[] stream = RenderStream(GetExecution(executionId), Argument(operation, "Format"), Argument(operation, "StreamID"), ReadDeviceInfo(Argument(operation, "DeviceInfo")));
					// MimeType is always image/png in this stub, whatever the stream is; Reporting
					// Services answers the MIME type of the stream that was asked for.
					return "<RenderStreamResponse xmlns=\"" + Ns + "\">" + Element("Result", Convert.ToBase64String(stream)) + Element("Encoding", string.Empty)
						+ Element("MimeType", "image/png") + "</RenderStreamResponse>";
				case "ListRenderingExtensions":
					// The list is fixed at these three extensions, whereas Reporting Services
					// lists every rendering extension installed on it, such as PDF, Excel and
					// Word.
					return "<ListRenderingExtensionsResponse xmlns=\"" + Ns + "\"><Extensions>" + Extension("XAML", false) + Extension("IMAGE", true)
						+ Extension("HTML4.0", true) + "</Extensions></ListRenderingExtensionsResponse>";
				case "FindString":
					int page = FindString(GetExecution(executionId), int.Parse(Argument(operation, "StartPage")), int.Parse(Argument(operation, "EndPage")), Argument(operation, "FindValue"));
					return Respond(name, "PageNumber", page.ToString());
				case "ToggleItem":
					return Respond(name, "Found", ToggleItem(GetExecution(executionId), Argument(operation, "ToggleID")) ? "true" : "false");
				case "Sort":
					string sortItem = Argument(operation, "SortItem");
					int numPages;
					int sortPage = Sort(GetExecution(executionId), sortItem, Argument(operation, "Direction"), Argument(operation, "Clear") == "true", out numPages);
					return "<SortResponse xmlns=\"" + Ns + "\">" + Element("PageNumber", sortPage) + Element("ReportItem", sortItem) + Element("NumPages", numPages)
						+ "</SortResponse>";
				case "LoadDrillthroughTarget2":
					return Respond(name, "ExecutionInfo", ExecutionInfo(LoadDrillthroughTarget(GetExecution(executionId), Argument(operation, "DrillthroughID")), ref header));
				default:
					throw new ServerException("rsOperationNotSupported", "The operation " + name + " is not supported by this report server.");
			}
		}

		private static string Respond(string operation, string resultName, string result)
		{
			return string.Format("<{0}Response xmlns=\"{1}\"><{2}>{3}</{2}></{0}Response>", operation, Ns, resultName, result);
		}

		private static string Extension(string name, bool visible)
		{
			return "<Extension>" + Element("ExtensionType", "Render") + Element("Name", name) + Element("LocalizedName", name) + Element("Visible", visible ? "true" : "false") + "</Extension>";
		}

		private Execution LoadReport(string path)
		{
			string definition;
			if (path == null || !Reports.TryGetValue(path, out definition))
			{
				throw new ServerException("rsItemNotFound", string.Format("The item '{0}' cannot be found.", path));
			}
			Execution execution = new Execution { Id = Guid.NewGuid().ToString("N"), Path = path, Definition = new XmlDocument() };
			execution.Definition.LoadXml(definition);
			foreach (ParameterDefinition parameter in ReportProcessor.GetParameters(execution.Definition))
			{
				execution.Parameters[parameter.Name] = parameter.DefaultValue;
			}
			lock (_executions)
			{
				_executions[execution.Id] = execution;
			}
			return execution;
		}

		/// <summary>
		/// Opens the report that a drill-through of the execution's report leads to in a new execution; a name
		/// without a folder is in the folder of the execution's report.
		/// </summary>
		private Execution LoadDrillthroughTarget(Execution execution, string drillthroughId)
		{
			ReportProcessor processor = CreateProcessor(execution);
			processor.Process();
			string target;
			if (drillthroughId == null || !processor.DrillthroughTargets.TryGetValue(drillthroughId, out target))
			{
				throw new ServerException("rsItemNotFound", string.Format("The drill-through '{0}' cannot be found in the report.", drillthroughId));
			}
			return LoadReport(target.StartsWith("/") ? target : execution.Path.Substring(0, execution.Path.LastIndexOf('/') + 1) + target);
		}

		private static void SetParameters(Execution execution, XmlElement operation)
		{
			List<ParameterDefinition> definitions = ReportProcessor.GetParameters(execution.Definition);
			foreach (XmlNode node in operation.GetElementsByTagName("ParameterValue", Ns))
			{
				string name = Argument((XmlElement)node, "Name");
				string value = Argument((XmlElement)node, "Value");
				ParameterDefinition definition = definitions.Find(p => p.Name == name);
				if (definition == null)
				{
					throw new ServerException("rsUnknownReportParameter", string.Format("The report parameter '{0}' is not declared in the report.", name));
				}
				int number;
				// Only Integer parameters are checked against their type here; Reporting Services
				// also rejects values that do not fit the parameter's other types, such as
				// DateTime, Float or Boolean.
				if (definition.DataType == "Integer" && !int.TryParse(value, out number))
				{
					throw new ServerException("rsReportParameterTypeMismatch", string.Format("Microsoft.ReportingServices.Diagnostics.Utilities.ReportParameterTypeMismatchException: "
						+ "The value provided for the report parameter '{0}' is not valid for its type. --- ", name));
				}
				execution.Parameters[name] = value;
			}
		}

		private string ExecutionInfo(Execution execution, ref string header)
		{
			header = "<ExecutionHeader xmlns=\"" + Ns + "\">" + Element("ExecutionID", execution.Id) + "</ExecutionHeader>";
			StringBuilder parameters = new StringBuilder();
			bool required = false;
			foreach (ParameterDefinition parameter in ReportProcessor.GetParameters(execution.Definition))
			{
				string value = execution.Parameters[parameter.Name];
				required |= value == null;
				// Nullable, AllowBlank, MultiValue, QueryParameter and PromptUser are written as
				// fixed values in this stub, not taken from the report definition as Reporting
				// Services does.
				parameters.Append("<ReportParameter>" + Element("Name", parameter.Name) + Element("Type", parameter.DataType) + Element("Nullable", "false")
					+ Element("AllowBlank", "false") + Element("MultiValue", "false") + Element("QueryParameter", "false") + Element("Prompt", parameter.Prompt)
					+ Element("PromptUser", "true") + Element("ValidValuesQueryBased", "false") + Element("DefaultValuesQueryBased", "false")
					+ (value == null ? string.Empty : "<DefaultValues>" + Element("Value", value) + "</DefaultValues>")
					+ Element("State", value == null ? "MissingValidValue" : "HasValidValue") + "</ReportParameter>");
			}
			// ExpirationDateTime is the same instant as ExecutionDateTime here, and NumPages is
			// always 0; Reporting Services gives the time the session will time out and, once the
			// report has been rendered, its page count.
			string now = XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Local);
			return Element("HasSnapshot", "false") + Element("NeedsProcessing", "true") + Element("AllowQueryExecution", "true") + Element("CredentialsRequired", "false")
				+ Element("ParametersRequired", required ? "true" : "false") + Element("ExpirationDateTime", now) + Element("ExecutionDateTime", now) + Element("NumPages", 0)
				+ "<Parameters>" + parameters + "</Parameters>" + Element("HasDocumentMap", execution.Definition.GetElementsByTagName("DocumentMapLabel").Count > 0 ? "true" : "false") + Element("ExecutionID", execution.Id) + Element("ReportPath", execution.Path);
		}

		/// <summary>
		/// The DeviceInfo element of a request as the server hands it to an extension.
		/// </summary>
		private static NameValueCollection ReadDeviceInfo(string deviceInfo)
		{
			NameValueCollection result = new NameValueCollection();
			if (!string.IsNullOrEmpty(deviceInfo))
			{
				XmlDocument document = new XmlDocument();
				document.LoadXml(deviceInfo);
				foreach (XmlNode node in document.DocumentElement.ChildNodes)
				{
					if (node is XmlElement)
					{
						result[node.LocalName] = node.InnerText;
					}
				}
			}
			return result;
		}

		private static ReportProcessor CreateProcessor(Execution execution)
		{
			string name = execution.Path.Substring(execution.Path.LastIndexOf('/') + 1);
			return new ReportProcessor(execution.Definition, name, execution.Parameters, execution.Toggled, execution.Sorts);
		}

		/// <summary>
		/// The processed report, laid out on the page size and margins the device info gives (the report's by default).
		/// </summary>
		private static Report Process(Execution execution, NameValueCollection deviceInfo)
		{
			Report report = CreateProcessor(execution).Process();
			report.Page.PageWidth = PageSetting(deviceInfo, "PageWidth", report.Page.PageWidth);
			report.Page.PageHeight = PageSetting(deviceInfo, "PageHeight", report.Page.PageHeight);
			report.Page.LeftMargin = PageSetting(deviceInfo, "MarginLeft", report.Page.LeftMargin);
			report.Page.TopMargin = PageSetting(deviceInfo, "MarginTop", report.Page.TopMargin);
			report.Page.RightMargin = PageSetting(deviceInfo, "MarginRight", report.Page.RightMargin);
			report.Page.BottomMargin = PageSetting(deviceInfo, "MarginBottom", report.Page.BottomMargin);
			return report;
		}

		private static ReportSize PageSetting(NameValueCollection deviceInfo, string name, ReportSize value)
		{
			return string.IsNullOrEmpty(deviceInfo[name]) ? value : new ReportSize(deviceInfo[name]);
		}

		private static byte[] Render(Execution execution, string format, NameValueCollection deviceInfo, out string extension, out string mimeType)
		{
			if (string.Equals(format, "XAML", StringComparison.OrdinalIgnoreCase))
			{
				extension = "zip";
				mimeType = "application/zip";
				return RenderXaml(execution, deviceInfo);
			}
			if (string.Equals(format, "IMAGE", StringComparison.OrdinalIgnoreCase))
			{
				return RenderImage(execution, deviceInfo, out extension, out mimeType);
			}
			if (string.Equals(format, "HTML4.0", StringComparison.OrdinalIgnoreCase))
			{
				extension = "htm";
				mimeType = "text/html";
				return RenderHtml(execution, deviceInfo);
			}
			throw new ServerException("rsRenderingExtensionNotFound", string.Format("The rendering extension '{0}' is not installed.", format));
		}

		private static byte[] RenderXaml(Execution execution, NameValueCollection deviceInfo)
		{
			MemoryStream result = new MemoryStream();
			Hashtable properties = new Hashtable();
			new XamlRenderer().Render(Process(execution, deviceInfo), new NameValueCollection(), deviceInfo, new NameValueCollection(), ref properties,
				(name, extension, encoding, mimeType, willSeek, operation) => result);
			return result.ToArray();
		}

		/// <summary>
		/// The document the extension renders for the server's own use, on the page the device info gives: without
		/// the trial mark, with thumbnails of the given size.
		/// </summary>
		private static DocumentEx RenderDocument(Execution execution, NameValueCollection pageSettings, int thumbnailWidth, int thumbnailHeight)
		{
			NameValueCollection deviceInfo = new NameValueCollection(pageSettings);
			deviceInfo["IsTrialLicense"] = "False";
			deviceInfo["GenerateThumbnails"] = "true";
			deviceInfo["ThumbnailWidth"] = thumbnailWidth.ToString();
			deviceInfo["ThumbnailHeight"] = thumbnailHeight.ToString();
			using (GZipStream zip = new GZipStream(new MemoryStream(RenderXaml(execution, deviceInfo)), CompressionMode.Decompress))
			{
				return (DocumentEx)new XmlSerializer(typeof(DocumentEx)).Deserialize(zip);
			}
		}

		/// <summary>
		/// The pages from StartPage to EndPage (from 1; every page without StartPage) in the resolution asked for
		/// (96 dpi by default): a TIFF with a frame a page, the server's default, or the first as PNG when the
		/// OutputFormat names another format.
		/// </summary>
		private static byte[] RenderImage(Execution execution, NameValueCollection deviceInfo, out string extension, out string mimeType)
		{
			Report report = Process(execution, deviceInfo);
			int dpiX, dpiY;
			if (!int.TryParse(deviceInfo["DpiX"], out dpiX))
			{
				dpiX = 96;
			}
			if (!int.TryParse(deviceInfo["DpiY"], out dpiY))
			{
				dpiY = 96;
			}
			DocumentEx document = RenderDocument(execution, deviceInfo, (int)Math.Round(report.Page.PageWidth.ToMillimeters() / 25.4 * dpiX),
				(int)Math.Round(report.Page.PageHeight.ToMillimeters() / 25.4 * dpiY));
			if (document.DocumentType == DocumentExTypeEnum.Error)
			{
				throw new ServerException("rsProcessingAborted", Encoding.UTF8.GetString(document.Pages[0].XamlPage));
			}
			int first, last;
			if (!int.TryParse(deviceInfo["StartPage"], out first) || first < 1)
			{
				first = 1;
				last = document.Pages.Count;
			}
			else if (!int.TryParse(deviceInfo["EndPage"], out last) || last < first)
			{
				last = first;
			}
			if (last > document.Pages.Count)
			{
				throw new ServerException("rsInvalidPageNumber", string.Format("The page {0} is not in the report.", last));
			}
			if (!string.IsNullOrEmpty(deviceInfo["OutputFormat"]) && !string.Equals(deviceInfo["OutputFormat"], "TIFF", StringComparison.OrdinalIgnoreCase))
			{
				extension = "png";
				mimeType = "image/png";
				return document.Pages[first - 1].Thumbnail;
			}

			extension = "tif";
			mimeType = "image/tiff";
			MemoryStream result = new MemoryStream();
			using (Tiff tiff = Tiff.ClientOpen("pages", "w", result, new TiffStream()))
			{
				for (int page = first; page <= last; page++)
				{
					using (Bitmap image = new Bitmap(new MemoryStream(document.Pages[page - 1].Thumbnail)))
					{
						WriteTiffPage(tiff, image, page - first, last - first + 1, dpiX, dpiY);
					}
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// A page as a frame of the TIFF: RGB, deflated, at its resolution.
		/// </summary>
		private static void WriteTiffPage(Tiff tiff, Bitmap image, int page, int pages, int dpiX, int dpiY)
		{
			tiff.SetField(TiffTag.IMAGEWIDTH, image.Width);
			tiff.SetField(TiffTag.IMAGELENGTH, image.Height);
			tiff.SetField(TiffTag.SAMPLESPERPIXEL, 3);
			tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
			tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
			tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
			tiff.SetField(TiffTag.COMPRESSION, Compression.DEFLATE);
			tiff.SetField(TiffTag.ROWSPERSTRIP, image.Height);
			tiff.SetField(TiffTag.XRESOLUTION, (double)dpiX);
			tiff.SetField(TiffTag.YRESOLUTION, (double)dpiY);
			tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
			tiff.SetField(TiffTag.SUBFILETYPE, FileType.PAGE);
			tiff.SetField(TiffTag.PAGENUMBER, page, pages);
			BitmapData data = image.LockBits(new System.Drawing.Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
			try
			{
				byte[] row = new byte[image.Width * 3];
				for (int y = 0; y < image.Height; y++)
				{
					Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, row.Length);
					for (int x = 0; x < row.Length; x += 3)
					{
						// GDI+ keeps blue first.
						byte blue = row[x];
						row[x] = row[x + 2];
						row[x + 2] = blue;
					}
					tiff.WriteScanline(row, y);
				}
			}
			finally
			{
				image.UnlockBits(data);
			}
			tiff.WriteDirectory();
		}

		private static byte[] RenderStream(Execution execution, string format, string streamId, NameValueCollection deviceInfo)
		{
			if (!string.Equals(format, "XAML", StringComparison.OrdinalIgnoreCase))
			{
				throw new ServerException("rsRenderingExtensionNotFound", string.Format("The rendering extension '{0}' has no streams.", format));
			}
			MemoryStream result = new MemoryStream();
			Hashtable properties = new Hashtable();
			new XamlRenderer().RenderStream(streamId, Process(execution, deviceInfo), new NameValueCollection(), deviceInfo, new NameValueCollection(), ref properties,
				(name, extension, encoding, mimeType, willSeek, operation) => result);
			return result.ToArray();
		}

		/// <summary>
		/// The first page from StartPage to EndPage (from 1) whose text holds the value, ignoring case; 0 when none does.
		/// </summary>
		private static int FindString(Execution execution, int startPage, int endPage, string value)
		{
			DocumentEx document = RenderDocument(execution, new NameValueCollection(), 1, 1);
			for (int page = Math.Max(startPage, 1); page <= Math.Min(endPage, document.Pages.Count); page++)
			{
				if (LoadPage(document, page).DocumentElement.InnerText.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					return page;
				}
			}
			return 0;
		}

		/// <summary>
		/// The XAML of a page (from 1) under one element that declares the prefix of its attached properties.
		/// </summary>
		private static XmlDocument LoadPage(DocumentEx document, int page)
		{
			XmlDocument xaml = new XmlDocument();
			xaml.LoadXml("<Page xmlns:local=\"clr-namespace:Extenders\">" + Encoding.UTF8.GetString(document.Pages[page - 1].XamlPage) + "</Page>");
			return xaml;
		}

		/// <summary>
		/// The report as a whole HTML page: each page's text blocks as paragraphs, a page break after each page.
		/// </summary>
		private static byte[] RenderHtml(Execution execution, NameValueCollection deviceInfo)
		{
			DocumentEx document = RenderDocument(execution, deviceInfo, 1, 1);
			StringBuilder html = new StringBuilder("<html><head><title>" + SecurityElement.Escape(document.DocumentInfo.Title) + "</title></head><body>");
			for (int page = 1; page <= document.Pages.Count; page++)
			{
				html.Append("<div style=\"page-break-after: always\">");
				foreach (XmlElement textBlock in LoadPage(document, page).GetElementsByTagName("TextBlock"))
				{
					html.Append("<p>" + SecurityElement.Escape(textBlock.InnerText) + "</p>");
				}
				html.Append("</div>");
			}
			return Encoding.UTF8.GetBytes(html.Append("</body></html>").ToString());
		}

		/// <summary>
		/// Sorts by a text box's interactive sort: the server keeps the direction (None turns the last one round)
		/// and answers the page that shows the text box and the page count. Clear drops the other sorts.
		/// </summary>
		private static int Sort(Execution execution, string sortItem, string direction, bool clear, out int numPages)
		{
			bool found = false;
			foreach (XmlElement textBox in execution.Definition.GetElementsByTagName("Textbox"))
			{
				found |= textBox.GetAttribute("Name") == sortItem && textBox.GetElementsByTagName("UserSort").Count > 0;
			}
			if (!found)
			{
				throw new ServerException("rsInvalidSortItemID", string.Format("The sort item '{0}' is not in the report.", sortItem));
			}
			SortOptions current;
			execution.Sorts.TryGetValue(sortItem, out current);
			if (clear)
			{
				execution.Sorts.Clear();
			}
			execution.Sorts[sortItem] = direction == "Ascending" ? SortOptions.Ascending : direction == "Descending" ? SortOptions.Descending
				: current == SortOptions.Ascending ? SortOptions.Descending : SortOptions.Ascending;
			DocumentEx document = RenderDocument(execution, new NameValueCollection(), 1, 1);
			numPages = document.Pages.Count;
			for (int page = 1; page <= numPages; page++)
			{
				if (Encoding.UTF8.GetString(document.Pages[page - 1].XamlPage).Contains("\"sort:" + sortItem + ";"))
				{
					return page;
				}
			}
			return 1;
		}

		/// <summary>
		/// Shows or hides the items of a text box that is a toggle item.
		/// </summary>
		private static bool ToggleItem(Execution execution, string toggleId)
		{
			bool found = false;
			foreach (XmlElement item in execution.Definition.GetElementsByTagName("ToggleItem"))
			{
				found |= item.InnerText.Trim() == toggleId;
			}
			if (found && !execution.Toggled.Remove(toggleId))
			{
				execution.Toggled.Add(toggleId);
			}
			return found;
		}

		public void Dispose()
		{
			_listener.Close();
		}
	}
}
