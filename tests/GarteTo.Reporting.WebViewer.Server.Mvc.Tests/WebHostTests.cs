using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace GarteTo.Reporting.WebViewer.Server.Mvc.Tests
{
	/// <summary>
	/// The web host example serves its site on 127.0.0.1: the browser client's requests reach the
	/// site's controller through the MVC routes, and its page keeps the report in the page cache.
	/// </summary>
	public class WebHostTests
	{
		[Fact]
		public void HostAnswersTheClientThroughTheRoutesAndThePage()
		{
			// Asks the system for a free port and releases it for the host to listen on.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../examples/WebHost.Example/bin/Release/net48/WebHost.Example.exe");
			// The example is run under mono from its build folder, found relative to the test
			// binaries. The port is passed as its argument.
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.GetFullPath(exe) + "\" " + port);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			Process host = Process.Start(start);
			// The redirected output and error are read as they come, so full pipes never block the
			// host.
			host.BeginOutputReadLine();
			host.BeginErrorReadLine();
			try
			{
				string site = "http://127.0.0.1:" + port + "/";
				WebClient client = new WebClient();
				string info = null;
				// Retries every 500 ms while the host starts. After 120 failed tries, about a
				// minute, the WebException is let through and fails the test.
				for (int i = 0; info == null; i++)
				{
					try
					{
						client.Headers[HttpRequestHeader.ContentType] = "application/json";
						info = client.UploadString(site + "ReportService/LoadDocumentInfo", "{\"ReportName\":\"orders\"}");
					}
					catch (WebException) when (i < 120)
					{
						Thread.Sleep(500);
					}
				}
				// The document id is taken from the JSON answer; the export request needs it.
				string documentId = Regex.Match(info, "\"DocumentId\":\"([^\"]+)\"").Groups[1].Value;
				byte[] pdf = client.DownloadData(site + "ReportService/Export?documentId=" + documentId + "&format=pdf");

				Assert.Contains("\"Title\":\"Orders\"", info);
				Assert.Equal("application/pdf", client.ResponseHeaders[HttpResponseHeader.ContentType]);
				Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
				Assert.Contains("Cached under orders: Orders, 2 pages.", client.DownloadString(site + "Cache.aspx?do=put"));
			}
			finally
			{
				// Killed in finally, so the host never outlives the test.
				host.Kill();
			}
		}
	}
}
