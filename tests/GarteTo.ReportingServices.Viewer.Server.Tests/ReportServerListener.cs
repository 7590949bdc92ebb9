// Stand-in for the report server's execution web service (ReportExecution2005) in the tests: an
// HttpListener on 127.0.0.1 that answers the SOAP operations the viewer's server calls and records
// each request it gets.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using GarteTo.ReportingServices.Viewer.ExtensionLink;

namespace GarteTo.ReportingServices.Viewer.Server.Tests
{
	public class ReportServerListener : IDisposable
	{
		public const string Prefix = "http://127.0.0.1:18765/ReportServer/";
		private const string Ns = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices";

		private readonly HttpListener _listener = new HttpListener();
		private readonly Thread _thread;
		private int _executions;

		/// <summary>Every request: operation name and the SOAP envelope.</summary>
		public readonly List<KeyValuePair<string, XmlDocument>> Requests = new List<KeyValuePair<string, XmlDocument>>();

		/// <summary>The document the XAML rendering extension returns.</summary>
		public DocumentEx Document;

		/// <summary>Execution ids the server has forgotten.</summary>
		public readonly List<string> ExpiredExecutions = new List<string>();

		/// <summary>The report each drill-through item of the document leads to.</summary>
		public readonly Dictionary<string, string> DrillthroughTargets = new Dictionary<string, string>();

		public ReportServerListener()
			: this(Prefix)
		{
		}

		public ReportServerListener(string prefix)
		{
			_listener.Prefixes.Add(prefix);
			_listener.Start();
			_thread = new Thread(Serve) { IsBackground = true };
			_thread.Start();
		}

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
				XmlDocument request = new XmlDocument();
				request.Load(context.Request.InputStream);
				XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
				ns.AddNamespace("s", "http://schemas.xmlsoap.org/soap/envelope/");
				ns.AddNamespace("r", Ns);
				XmlElement operation = (XmlElement)request.SelectSingleNode("/s:Envelope/s:Body/*", ns);
				XmlNode header = request.SelectSingleNode("/s:Envelope/s:Header/r:ExecutionHeader/r:ExecutionID", ns);
				lock (Requests)
				{
					Requests.Add(new KeyValuePair<string, XmlDocument>(operation.LocalName, request));
				}

				int status = 200;
				string body;
				if (header != null && ExpiredExecutions.Contains(header.InnerText))
				{
					status = 500;
					body = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>Microsoft.ReportingServices.Diagnostics.Utilities.ExecutionNotFoundException: Execution '"
						+ header.InnerText + "' cannot be found</faultstring><detail><ErrorCode xmlns=\"" + Ns + "\">rsExecutionNotFound</ErrorCode></detail></soap:Fault>";
				}
				else
				{
					body = Answer(operation, ns, header == null ? null : header.InnerText);
				}

				byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
				context.Response.StatusCode = status;
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.ContentLength64 = bytes.Length;
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		private string Answer(XmlElement operation, XmlNamespaceManager ns, string executionId)
		{
			switch (operation.LocalName)
			{
				case "SetExecutionParameters":
					return "<SetExecutionParametersResponse xmlns=\"" + Ns + "\"><executionInfo><NumPages>0</NumPages><ExecutionID>" + executionId
						+ "</ExecutionID></executionInfo></SetExecutionParametersResponse>";
				case "FindString":
					// The first page from StartPage to EndPage (numbered from 1) whose words hold the text.
					string text = operation.SelectSingleNode("r:FindValue", ns).InnerText.ToUpper();
					int found = 0;
					int end = int.Parse(operation.SelectSingleNode("r:EndPage", ns).InnerText);
					for (int page = int.Parse(operation.SelectSingleNode("r:StartPage", ns).InnerText); found == 0 && page <= end; page++)
					{
						if (Array.IndexOf(Document.FindDictionary.Keys, page - 1) >= 0 && Array.Exists(Document.FindDictionary[page - 1].Keys, word => word.Contains(text)))
						{
							found = page;
						}
					}
					return "<FindStringResponse xmlns=\"" + Ns + "\"><PageNumber>" + found + "</PageNumber></FindStringResponse>";
				case "LoadDrillthroughTarget2":
					string target = DrillthroughTargets[operation.SelectSingleNode("r:DrillthroughID", ns).InnerText];
					return "<LoadDrillthroughTarget2Response xmlns=\"" + Ns + "\"><ExecutionInfo><NumPages>0</NumPages><ExecutionID>exec-" + Interlocked.Increment(ref _executions)
						+ "</ExecutionID><ReportPath>" + target + "</ReportPath></ExecutionInfo></LoadDrillthroughTarget2Response>";
				case "LoadReport":
					string id = "exec-" + Interlocked.Increment(ref _executions);
					string report = operation.SelectSingleNode("r:Report", ns).InnerText;
					return "<LoadReportResponse xmlns=\"" + Ns + "\"><executionInfo><NumPages>0</NumPages><ExecutionID>" + id + "</ExecutionID><ReportPath>"
						+ report + "</ReportPath></executionInfo></LoadReportResponse>";
				case "Render":
					string format = operation.SelectSingleNode("r:Format", ns).InnerText;
					byte[] result;
					string mimeType;
					if (format == "XAML")
					{
						result = Pack(Document);
						mimeType = "application/xaml+xml";
					}
					else if (format == "IMAGE")
					{
						MemoryStream png = new MemoryStream();
						using (Bitmap page = new Bitmap(816, 1056))
						{
							page.Save(png, ImageFormat.Png);
						}
						result = png.ToArray();
						mimeType = "image/png";
					}
					else
					{
						result = Encoding.ASCII.GetBytes(format);
						mimeType = "application/" + format.ToLower();
					}
					return "<RenderResponse xmlns=\"" + Ns + "\"><Result>" + Convert.ToBase64String(result)
						+ "</Result><Extension>" + format.ToLower() + "</Extension><MimeType>" + mimeType + "</MimeType></RenderResponse>";
				case "ToggleItem":
					return "<ToggleItemResponse xmlns=\"" + Ns + "\"><Found>true</Found></ToggleItemResponse>";
				case "ListRenderingExtensions":
					StringBuilder extensions = new StringBuilder();
					foreach (string name in new[] { "PDF", "EXCEL", "HTML4.0", "HTML5", "XAML" })
					{
						extensions.Append("<Extension><ExtensionType>Render</ExtensionType><Name>" + name + "</Name><Visible>true</Visible></Extension>");
					}
					return "<ListRenderingExtensionsResponse xmlns=\"" + Ns + "\"><Extensions>" + extensions + "</Extensions></ListRenderingExtensionsResponse>";
				default:
					return "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>Unknown operation " + operation.LocalName + "</faultstring></soap:Fault>";
			}
		}

		private static byte[] Pack(DocumentEx document)
		{
			MemoryStream result = new MemoryStream();
			using (GZipStream zip = new GZipStream(result, CompressionMode.Compress, true))
			{
				new XmlSerializer(typeof(DocumentEx)).Serialize(zip, document);
			}
			return result.ToArray();
		}

		public void Dispose()
		{
			_listener.Close();
		}
	}
}
