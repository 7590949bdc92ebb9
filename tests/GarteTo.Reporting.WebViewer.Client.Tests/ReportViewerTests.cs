using System;
using System.Collections.Generic;
using System.Html;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GarteTo.Reporting.WebViewer.Client.Export;
using jQueryApi;
using Xunit;

namespace GarteTo.Reporting.WebViewer.Client.Tests
{
	/// <summary>
	/// The client's ReportViewer in the DOM stand-in, against the web viewer example serving the
	/// report "orders" (50 orders on two pages). Each test does the host page's part: the client's
	/// stylesheet, a 600 px high element for the viewer, and the event loop.
	/// </summary>
	public class ReportViewerTests : IClassFixture<WebViewerService>
	{
		/// <summary>
		/// Milliseconds allowed for the event loop to run idle: two minutes.
		/// </summary>
		private const int Timeout = 120000;
		/// <summary>
		/// Shared by all tests in the class, so each viewer gets an element id no other test has
		/// used.
		/// </summary>
		private static int viewerCount;
		private readonly WebViewerService service;
		private readonly List<ErrorModel> errors = new List<ErrorModel>();
		private Element container;

		/// <summary>
		/// Runs once per test class, so the client's stylesheet is added to the head only once.
		/// </summary>
		static ReportViewerTests()
		{
			string css = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportViewer.css"));
			jQuery.FromHtml("<style>" + css + "</style>").AppendTo("head");
		}

		public ReportViewerTests(WebViewerService service)
		{
			this.service = service;
		}

		private ReportViewer RenderDocument(string serviceUrl, string reportName)
		{
			string id = "viewer" + ++viewerCount;
			jQuery.FromHtml("<div id='" + id + "' style='height:600px'></div>").AppendTo("body");
			container = jQuery.Select("#" + id)[0];
			ReportViewer viewer = new ReportViewer("#" + id);
			viewer.SetServiceUrl(serviceUrl);
			viewer.ReportName = reportName;
			// Errors are collected per test instance, and most tests expect none.
			viewer.ErrorEvent = errors.Add;
			viewer.RenderDocument();
			// True means the event loop ran out of work before the timeout, so the report and its
			// first page have arrived.
			Assert.True(Window.RunUntilIdle(Timeout));
			return viewer;
		}

		private string Page(int pageNumber)
		{
			// Page numbers start at 1; the page divs are counted from 0.
			return jQuery.Select(".ssr_pageDiv", container)[pageNumber - 1].InnerHTML;
		}

		[Fact]
		public void RenderDocument_ShowsPage1()
		{
			ReportViewer viewer = RenderDocument(service.Url, "orders");

			Assert.Empty(errors);
			Assert.Equal(2, jQuery.Select(".ssr_pageDiv", container).Length);
			Assert.Contains("Orders of region North, page 1", Page(1));
			Assert.Contains("Order 31", Page(1));
			// Only the current page is fetched; page 2 shows a placeholder until the viewer moves
			// to it.
			Assert.Contains("Loading page...", Page(2));
			Assert.Equal(1, viewer.GetCurrentPage());
		}

		[Fact]
		public void NextPage_ShowsPage2()
		{
			ReportViewer viewer = RenderDocument(service.Url, "orders");
			List<int> currentPages = new List<int>();
			viewer.CurrentPageChangedEvent = currentPages.Add;

			viewer.NextPage();
			Assert.True(Window.RunUntilIdle(Timeout));

			Assert.Empty(errors);
			Assert.Equal(new[] { 2 }, currentPages);
			Assert.True(viewer.IsLastPage());
			Assert.Contains("Orders of region North, page 2", Page(2));
			Assert.Contains("Order 50", Page(2));
		}

		[Fact]
		public void FindText_ShowsTheHitOnItsPage()
		{
			ReportViewer viewer = RenderDocument(service.Url, "orders");
			List<bool> searches = new List<bool>();
			viewer.SearchCompletedEvent = searches.Add;

			viewer.FindText("Order 40");
			Assert.True(Window.RunUntilIdle(Timeout));
			// Data row 39, counted from 0, is the text box of "Order 40" on the second page.
			jQueryObject hit = jQuery.Select("div[data-uid='Document:orders|Page:|DataBand:orders[39]|TextBox:id']", container);
			Assert.Equal(2, viewer.GetCurrentPage());
			// The hit is shown while it is found and hidden again after the search that fails.
			Assert.Equal("block", hit[0].Style.Display);

			viewer.FindText("no such text");
			Assert.True(Window.RunUntilIdle(Timeout));

			Assert.Empty(errors);
			// Each search reports whether it found the text: the first one did, the second did
			// not.
			Assert.Equal(new[] { true, false }, searches);
			Assert.Equal("none", hit[0].Style.Display);
		}

		[Fact]
		public void Export_OpensTheLinkWithTheOptions()
		{
			ReportViewer viewer = RenderDocument(service.Url, "orders");
			PdfExportOptions options = new PdfExportOptions();
			options.SetPagesRange("2");
			options.SetSecurityLevel("low");
			options.SetAllowPrinting(true);
			string html = null;

			viewer.ExportToPdf(options);
			// The HTML export comes back through the ajax callback instead of an opened window.
			viewer.ExportToHtmlAjax(delegate(object data, string textStatus, jQueryXmlHttpRequest request) { html = (string)data; });
			Assert.True(Window.RunUntilIdle(Timeout));

			Assert.Empty(errors);
			string link = Window.OpenedLocations[Window.OpenedLocations.Count - 1];
			Assert.StartsWith(service.Url + "/Export?documentId=", link);
			// The options travel in the link's query string: pages range "2" as pr=2, printing
			// allowed as apri=1, and the level "low" as nlh=Low40RC4.
			Assert.EndsWith("&format=pdf&pr=2&ko=1&cr=96&iq=75&co=1&ef=1&nlh=Low40RC4&apri=1&acom=0&acha=0&acop=0&dop=&cpp=&ri=1", link);
			// /V 1 /R 2 is the 40-bit RC4 encryption of the PDF standard, matching the level
			// "low".
			Assert.Contains("/V 1 /R 2", System.Text.Encoding.GetEncoding("iso-8859-1").GetString(new WebClient().DownloadData(link)));
			Assert.Contains("Order 50", html);
		}

		[Fact]
		public void ExportWithoutSecurity_GivesAnUnencryptedPdf()
		{
			ReportViewer viewer = RenderDocument(service.Url, "orders");
			PdfExportOptions options = new PdfExportOptions();
			options.SetAllowPrinting(true);

			viewer.ExportToPdf(options);
			Assert.True(Window.RunUntilIdle(Timeout));

			string link = Window.OpenedLocations[Window.OpenedLocations.Count - 1];
			string pdf = System.Text.Encoding.GetEncoding("iso-8859-1").GetString(new WebClient().DownloadData(link));
			Assert.StartsWith("%PDF", pdf);
			Assert.DoesNotContain("/Encrypt", pdf);
		}

		[Fact]
		public void ExportWithAPasswordHoldingAnAmpersand_SendsTheWholePassword()
		{
			ReportViewer viewer = RenderDocument(service.Url, "orders");
			PdfExportOptions options = new PdfExportOptions();
			options.SetSecurityLevel("low");
			options.SetUserPassword("open&read");

			viewer.ExportToPdf(options);
			Assert.True(Window.RunUntilIdle(Timeout));

			Assert.Empty(errors);
			// The ampersand is escaped as %26, so the password does not end at it and split the
			// query string.
			Assert.Contains("&dop=open%26read&", Window.OpenedLocations[Window.OpenedLocations.Count - 1]);
		}

		[Fact]
		public void UnknownReport_ShowsTheServersError()
		{
			RenderDocument(service.Url, "nosuch");

			ErrorModel error = Assert.Single(errors);
			Assert.Equal(ErrorType.ServerError, error.ErrorType);
			Assert.StartsWith("Server error: Report slot with 'nosuch' name not found.", error.Error.GetErrorDescription());
			// After an error the report area stays empty.
			Assert.Empty(jQuery.Select(".ssr_reportArea", container)[0].ChildNodes);
		}

		[Fact]
		public void PageGoneFromTheServersCache_IsLoadedWithTheReportAgain()
		{
			ReportViewer viewer = RenderDocument(service.Url, "orders");
			// The cached pages are deleted, so the next page request must be answered by rendering
			// the report again.
			foreach (string file in Directory.GetFiles(service.CacheFolder))
				File.Delete(file);

			viewer.NextPage();
			Assert.True(Window.RunUntilIdle(Timeout));

			Assert.Empty(errors);
			Assert.Contains("Orders of region North, page 2", Page(2));
		}

		[Fact]
		public void ServiceThatDoesNotAnswer_ShowsACommunicationError()
		{
			// The probe takes a port the system hands out and then frees it, so nothing listens
			// there when the viewer connects.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			RenderDocument("http://127.0.0.1:" + port + "/ReportService", "orders");

			Assert.Equal(ErrorType.CommunicationError, Assert.Single(errors).ErrorType);
			Assert.Empty(jQuery.Select(".ssr_reportArea", container)[0].ChildNodes);
		}
	}
}
