using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using GarteTo.ReportingServices.Viewer.Core;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using GarteTo.ReportingServices.Viewer.WPF.Communications;
using Xunit;

namespace GarteTo.ReportingServices.Viewer.WPF.Tests
{
	public class LocalServiceProcessorTests
	{
		// The viewer's processor asks the report server (a listener on 127.0.0.1) to render the
		// execution as a WPF document, and serves the second request from its local cache.
		[Fact]
		public void RendersWpfDocumentOnceAndCachesIt()
		{
			int port;
			// Binding port 0 lets the system pick a free port, which is then released for the
			// HttpListener to take.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			string body = null;
			int requests = 0;
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			// Every request gets the same render answer; GetContext throws once the listener
			// stops, and that ends the loop.
			Thread server = new Thread(() =>
			{
				try
				{
					while (true)
					{
						HttpListenerContext context = listener.GetContext();
						Interlocked.Increment(ref requests);
						body = new StreamReader(context.Request.InputStream).ReadToEnd();
						byte[] answer = Encoding.UTF8.GetBytes(RenderResponse(new DocumentEx("Sales", 816f, 1056f)));
						context.Response.ContentType = "text/xml; charset=utf-8";
						context.Response.OutputStream.Write(answer, 0, answer.Length);
						context.Response.Close();
					}
				}
				catch (Exception)
				{
				}
			});
			// A background thread does not keep the test process alive.
			server.IsBackground = true;
			server.Start();
			try
			{
				LocalServiceProcessor processor = new LocalServiceProcessor();
				processor.ConnectionSettings.SerivceUrl = "http://127.0.0.1:" + port + "/ReportExecution2005.asmx";
				ExecutionCacheObject execution = new ExecutionCacheObject("exec-1", "/Sales", null);

				DocumentInfo first = processor.GetDocumentInfo("exec-1", "en-US", execution);
				DocumentInfo second = processor.GetDocumentInfo("exec-1", "en-US", execution);

				Assert.Equal("Sales", first.Title);
				// The second call is served from the cache: it returns the same object and sends
				// no second request.
				Assert.Same(first, second);
				Assert.Equal(1, requests);
				Assert.Contains("exec-1", body);
				// The device info is XML inside the SOAP body, hence the escaped brackets.
				Assert.Contains("XamlExportType&gt;WPF&lt;", body);
			}
			finally
			{
				listener.Stop();
			}
		}

		/// <summary>
		/// The answer is a SOAP RenderResponse whose Result holds the document serialized, gzipped
		/// and Base64-encoded.
		/// </summary>
		private static string RenderResponse(DocumentEx document)
		{
			MemoryStream packed = new MemoryStream();
			using (GZipStream zip = new GZipStream(packed, CompressionMode.Compress))
			{
				new XmlSerializer(typeof(DocumentEx)).Serialize(zip, document);
			}
			// The zip stream is closed before ToArray so that its final block is in the buffer.
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
				+ "<RenderResponse xmlns=\"http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices\"><Result>"
				+ Convert.ToBase64String(packed.ToArray())
				+ "</Result><Extension>xaml</Extension><MimeType>text/xml</MimeType><Encoding /><StreamIds /></RenderResponse></soap:Body></soap:Envelope>";
		}
	}
}
