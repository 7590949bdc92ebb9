using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace GarteTo.Charts.Web.Tests
{
	/// <summary>
	/// Charts.aspx of the web host example holds a WebChartViewer (PNG) and a WebDashboardViewer
	/// (SVG, 480 by 320 pixels) with the chart of Instruments/Sales.xml.
	/// </summary>
	public class ChartPagesTests
	{
		[Fact]
		public void ViewersServeTheirPicturesFromThePageCache()
		{
			// Port 0 lets the system pick a free port; the listener is stopped so that the host
			// can bind that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../examples/WebHost.Example/bin/Release/net48/WebHost.Example.exe");
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.GetFullPath(exe) + "\" " + port);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			Process host = Process.Start(start);
			host.BeginOutputReadLine();
			try
			{
				WebClient client = new WebClient();
				string page = null;
				// Up to 121 attempts at 500 ms apart, about a minute, while the host starts; after
				// that the WebException is thrown.
				for (int i = 0; page == null; i++)
				{
					try
					{
						page = client.DownloadString("http://127.0.0.1:" + port + "/Charts.aspx");
					}
					catch (WebException) when (i < 120)
					{
						Thread.Sleep(500);
					}
				}
				MatchCollection urls = Regex.Matches(page, "http://127\\.0\\.0\\.1:" + port + "/Charts\\.aspx\\?image_guid=[0-9a-f-]+");
				// There is one image URL per viewer: the PNG viewer first, then the SVG one, in
				// page order.
				Assert.Equal(2, urls.Count);

				byte[] png = client.DownloadData(urls[0].Value);
				Assert.Equal("image/png", client.ResponseHeaders[HttpResponseHeader.ContentType]);
				using (Bitmap image = new Bitmap(new MemoryStream(png)))
				{
					Assert.Equal(new Size(288, 192), image.Size);
					// The first bar, steel blue, 120 units wide around x 150, up from the axis at 550.
					Assert.Equal(Color.SteelBlue.ToArgb(), image.GetPixel(48, 165).ToArgb());
				}
				string svg = Encoding.UTF8.GetString(client.DownloadData(urls[1].Value));
				Assert.Equal("image/svg+xml", client.ResponseHeaders[HttpResponseHeader.ContentType]);
				Assert.Contains("width=\"480\" height=\"320\"", svg);
				// #4682b4 is steel blue, the same bar colour as in the PNG.
				Assert.Contains("fill=\"#4682b4\"", svg);
			}
			finally
			{
				// The host is killed even when an assertion fails, so no process keeps the port.
				host.Kill();
			}
		}
	}
}
