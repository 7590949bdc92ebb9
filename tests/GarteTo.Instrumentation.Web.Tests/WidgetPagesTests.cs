/*
 * Starts the web host example under mono on a free loopback port for each test instance and drives
 * its pages over HTTP with one shared WebClient. Get retries while the host process is still
 * coming up, so each test makes its first request through it. Later requests go straight to the
 * client, and content-type checks read the headers of the latest response. Render turns a
 * WidgetHolder into markup in process, without the host.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.UI;
using Xunit;

namespace GarteTo.Instrumentation.Web.Tests
{
	/// <summary>
	/// The pages of the web host example: Widget.aspx holds a WidgetProducer with the gauge of
	/// Instruments/Gauge.xml, Gauge.aspx a WidgetHolder that shows it.
	/// </summary>
	public class WidgetPagesTests : IDisposable
	{
		/// <summary>
		/// The host process is killed in Dispose, after each test.
		/// </summary>
		private readonly Process host;
		private readonly string site;
		private readonly WebClient client = new WebClient();

		public WidgetPagesTests()
		{
			// Binding to port 0 lets the system pick a free port. The listener is stopped at once
			// so the host can bind the same port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			// The path climbs from the test output folder to the example's Release build.
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../examples/WebHost.Example/bin/Release/net48/WebHost.Example.exe");
			// The quoted path survives spaces; the port goes to the host as its argument.
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.GetFullPath(exe) + "\" " + port);
			start.UseShellExecute = false;
			// Standard output is redirected and then drained by BeginOutputReadLine, so a full
			// pipe never blocks the host.
			start.RedirectStandardOutput = true;
			host = Process.Start(start);
			host.BeginOutputReadLine();
			site = "http://127.0.0.1:" + port + "/";
		}

		public void Dispose()
		{
			host.Kill();
		}

		private string Get(string page)
		{
			// Each WebException is retried after 500 ms while i < 120. That is about 60 seconds;
			// at i = 120 the filter fails and the exception reaches the test.
			for (int i = 0; ; i++)
			{
				try
				{
					return client.DownloadString(site + page);
				}
				catch (WebException) when (i < 120)
				{
					Thread.Sleep(500);
				}
			}
		}

		[Fact]
		public void ProducerAnswersTheQueryStringWithThePicture()
		{
			// This request only waits for the host to answer; its text is unused.
			Get("Widget.aspx?format=xml");
			// "Value.SweepAngle" names an element and one of its properties, overriding that
			// property for this picture.
			byte[] data = client.DownloadData(site + "Widget.aspx?format=png&Value.SweepAngle=270");

			Assert.Equal("image/png", client.ResponseHeaders[HttpResponseHeader.ContentType]);
			using (Bitmap image = new Bitmap(new MemoryStream(data)))
			{
				Assert.Equal(new Size(192, 192), image.Size);
				// The value sector starts at 135 degrees: at 270 degrees it reaches the right side.
				Assert.Equal(Color.OrangeRed.ToArgb(), image.GetPixel(150, 96).ToArgb());
				// Without a licence the picture carries the magenta "Trial" mark in its middle.
				int marked = 0;
				// The scan covers an 80 by 32 pixel box around the center (96, 96). It counts
				// pixels with strong red and blue and weaker green, and needs more than 20.
				for (int x = 56; x < 136; x++)
					for (int y = 80; y < 112; y++)
					{
						Color color = image.GetPixel(x, y);
						if (color.R > 200 && color.B > 200 && color.G < 180)
							marked++;
					}
				Assert.True(marked > 20);
			}
			// At 90 degrees the sector ends short of the right side, so the same pixel falls on
			// the white dial.
			using (Bitmap image = new Bitmap(new MemoryStream(client.DownloadData(site + "Widget.aspx?format=png&Value.SweepAngle=90"))))
				Assert.Equal(Color.White.ToArgb(), image.GetPixel(150, 96).ToArgb());
			// The SVG answer is checked as an XML document by its declaration.
			Assert.StartsWith("<?xml", Encoding.UTF8.GetString(client.DownloadData(site + "Widget.aspx?format=svg")));
			Assert.Equal("image/svg+xml", client.ResponseHeaders[HttpResponseHeader.ContentType]);
		}

		[Fact]
		public void HolderShowsTheProducerAndNamesTheClickedElement()
		{
			// The page's value 120 becomes the producer's Value.SweepAngle in the picture's URL.
			string page = Get("Gauge.aspx?value=120");
			// The postback carries the page's view state back. If the regex finds no field,
			// Groups[1].Value is an empty string.
			string viewState = Regex.Match(page, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value;
			NameValueCollection click = new NameValueCollection();
			click["__VIEWSTATE"] = viewState;
			// The holder is the event target; __EVENTARGUMENT, set below, carries the clicked
			// "x:y" pixel.
			click["__EVENTTARGET"] = "Holder";

			// The ampersands are HTML-encoded inside the attribute.
			Assert.Contains("src=\"/Widget.aspx?format=Png&amp;quality=75&amp;Value.SweepAngle=120\"", page);
			// Ten clicks in a row, on the gauge shown: at 120 degrees the value sector covers the left
			// side (96 pixels down, 30 in), not the top (40 pixels down in the middle).
			for (int i = 0; i < 5; i++)
			{
				// Pixel (30, 96) is on the left side, inside the sector.
				click["__EVENTARGUMENT"] = "30:96";
				Assert.Contains("Clicked Value", Encoding.UTF8.GetString(client.UploadValues(site + "Gauge.aspx?value=120", click)));
				// Pixel (96, 40) is near the top middle, in the dial but outside the sector.
				click["__EVENTARGUMENT"] = "96:40";
				Assert.Contains("Clicked Dial", Encoding.UTF8.GetString(client.UploadValues(site + "Gauge.aspx?value=120", click)));
			}
		}

		/// <summary>
		/// Turns off postback and sets the producer URL so the holder renders alone. Its markup
		/// goes through an HtmlTextWriter into a string.
		/// </summary>
		private static string Render(WidgetHolder holder)
		{
			StringWriter text = new StringWriter();
			holder.EnablePostBack = false;
			holder.ProducerUrl = "/Widget.aspx";
			holder.RenderControl(new HtmlTextWriter(text));
			return text.ToString();
		}

		[Fact]
		public void HolderShowsAFlashMovieInAWellFormedObject()
		{
			WidgetHolder holder = new WidgetHolder();
			holder.PictureFormat = GarteTo.Framework.Drawing.PictureFormat.Flash;

			// The Flash markup is expected exactly, with single-quoted attributes and an unencoded
			// '&' in the movie URL.
			Assert.Contains("<object classid=clsid:D27CDB6E-AE6D-11cf-96B8-444553540000 codebase='http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=6,0,0,0' width='100%' height='100%'>"
				+ "<param name='movie' value='/Widget.aspx?format=Flash&quality=75' /></object>", Render(holder));
		}

		[Fact]
		public void HolderPassesParameterValuesToTheProducerAsTheyAre()
		{
			WidgetHolder holder = new WidgetHolder();
			holder.PictureFormat = GarteTo.Framework.Drawing.PictureFormat.Png;
			// "&" and "#" would break the query string unless the holder encodes them.
			holder.Parameters["Dial", "Name"] = "Hub & Dial #1";
			holder.Parameters["Value", "SweepAngle"] = "120";

			// The src attribute is HTML-decoded first. ParseQueryString then URL-decodes the part
			// after '?', so equal values prove the round trip.
			string src = HttpUtility.HtmlDecode(Regex.Match(Render(holder), "src=\"([^\"]*)\"").Groups[1].Value);
			NameValueCollection query = HttpUtility.ParseQueryString(src.Substring(src.IndexOf('?') + 1));
			Assert.Equal("Hub & Dial #1", query["Dial.Name"]);
			Assert.Equal("120", query["Value.SweepAngle"]);
		}
	}
}
