using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.Text;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.WebViewer.Model;
using NPOI.HSSF.UserModel;
using Xunit;

namespace GarteTo.Reporting.WebViewer.Server.Tests
{
	/// <summary>
	/// The service renders a template built with the DOM (a data band of 60 rows over two pages)
	/// and keeps the documents in its file system cache, as a host that derives from it does.
	/// </summary>
	public class ReportServiceTests
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets a fresh service. All of them
		/// share the same cache folder.
		/// </summary>
		private readonly ReportServiceBase service;

		public class FileCachedReportService : ReportServiceBase
		{
			protected override Cache.IReportCache CreateCache()
			{
				string path = Path.Combine(Path.GetTempPath(), "webviewer-tests");
				Directory.CreateDirectory(path);
				return new Cache.FileSystemCache(path);
			}

			/// <summary>
			/// A fixed service address; image and thumbnail links in the served pages begin with
			/// it.
			/// </summary>
			protected override string GetReportServiceUrl()
			{
				return "http://127.0.0.1/ReportService";
			}
		}

		public ReportServiceTests()
		{
			service = new FileCachedReportService();
			service.ReportManager = NewManager();
		}

		/// <summary>
		/// Sixty rows, each "Prefix" + Id in a text box bookmarked "Row n", with a shape at X 1300
		/// to the right of the text (text spans 0..1200). The parameter Prefix defaults to "Row ".
		/// </summary>
		internal static ReportManager NewManager()
		{
			Document template = new Document();
			template.Name = "rows";
			template.Title = "Rows";
			template.Parameters.Add("Prefix", "Row ");
			Page page = new Page();
			template.Pages.Add(page);
			DataBand band = new DataBand();
			band.Name = "rows";
			band.Size = new Vector(2000, 1000);
			band.DataSource = "Rows";
			Detail detail = new Detail();
			detail.Name = "detail";
			detail.Size = new Vector(2000, 100);
			TextBox text = new TextBox();
			text.Name = "name";
			text.Size = new Vector(1200, 100);
			text.Font = new FontDescriptor("Arial", 10);
			text.Bookmark = "B";
			text.DataBindings.Add(new ReportDataBinding("Value", "(string)GetParameter(\"Prefix\") + GetData(\"Rows.Id\")"));
			text.DataBindings.Add(new ReportDataBinding("Bookmark", "\"Row \" + GetData(\"Rows.Id\")"));
			detail.Controls.Add(text);
			Shape shape = new Shape();
			shape.Name = "mark";
			shape.Location = new Vector(1300, 0);
			shape.Size = new Vector(100, 100);
			detail.Controls.Add(shape);
			band.Controls.Add(detail);
			page.Controls.Add(band);

			DataTable rows = new DataTable("Rows");
			rows.Columns.Add("Id", typeof(int));
			for (int i = 1; i <= 60; i++)
				rows.Rows.Add(i);
			ReportManager manager = new ReportManager();
			manager.DataSources.Add("Rows", rows);
			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "rows";
			manager.Reports.Add(slot);
			slot.SaveReport(template);
			return manager;
		}

		/// <summary>
		/// With a null prefix the report keeps its default. Otherwise the value is sent as a JSON
		/// string, so "Line " goes as "\"Line \"".
		/// </summary>
		private DocumentInfoModel Load(string prefix)
		{
			LoadDocumentInfoRequest request = new LoadDocumentInfoRequest() { ReportName = "rows" };
			if (prefix != null)
				request.Parameters = new List<ParameterModel>() { new ParameterModel() { Name = "Prefix", Type = "System.String", Value = "\"" + prefix + "\"" } };
			LoadDocumentInfoResponse response = service.LoadDocumentInfo(request);
			Assert.Null(response.Error);
			return response.Result;
		}

		/// <summary>
		/// Counts the pixels that are not transparent and not near white. White sums to 765 and is
		/// skipped; black sums to 0 and counts.
		/// </summary>
		private static int DrawnPixels(Bitmap bitmap)
		{
			int count = 0;
			for (int x = 0; x < bitmap.Width; x++)
				for (int y = 0; y < bitmap.Height; y++)
				{
					Color color = bitmap.GetPixel(x, y);
					if (color.A > 0 && color.R + color.G + color.B < 600)
						count++;
				}
			return count;
		}

		private static string ReadAll(Stream stream)
		{
			return new StreamReader(stream, Encoding.UTF8).ReadToEnd();
		}

		[Fact]
		public void ReportParametersAreListedWithTypeAndJsonValue()
		{
			LoadReportParametersResponse response = service.LoadReportParameters(new LoadReportParametersRequest() { ReportName = "rows" });

			ParameterModel parameter = Assert.Single(response.Result.ReportParameters);
			Assert.Equal("Prefix", parameter.Name);
			Assert.Equal("System.String", parameter.Type);
			Assert.Equal("\"Row \"", parameter.Value);
			Assert.Equal(ExceptionType.ReportNotFound, service.LoadReportParameters(new LoadReportParametersRequest() { ReportName = "none" }).Error.ErrorType);
		}

		[Fact]
		public void DocumentInfoGivesThePagesInPixels()
		{
			DocumentInfoModel info = Load(null);

			Assert.False(string.IsNullOrEmpty(info.DocumentId));
			Assert.Equal("Rows", info.Title);
			Assert.Equal(2, info.Pages.Count);
			Assert.True(info.HasDocumentMap);
			Page page = new Page();
			// The default page width in pixels: units × 96 / 300, with both sides rounded so
			// fractions do not matter.
			Assert.Equal((float)Math.Round(page.Size.Width * 96 / 300), (float)Math.Round(info.Pages[0].Width));
		}

		[Fact]
		public void PageIsRenderedAsHtmlWithTheParameterAndTheTrialMark()
		{
			DocumentInfoModel info = Load("Line ");

			LoadPageInfoResponse response = service.LoadPageInfo(new LoadPageInfoRequest()
			{
				DocumentId = info.DocumentId, PageNumber = 2, CompartabilitySettings = new HtmlRenderingCompartabilitySettings()
			});

			string html = response.Result.PageContent;
			Assert.Null(response.Error);
			// Page 2 holds row 40 but not row 10, and the parameter's value replaces the default
			// prefix.
			Assert.Contains(">Line 40<", html);
			Assert.DoesNotContain(">Line 10<", html);
			Assert.Contains("Unregistered version", html);
			// Shapes are served as images by URL from this service.
			Assert.Contains("http://127.0.0.1/ReportService/GetImage?documentId=" + info.DocumentId + "&pageNumber=2&controlIndex=", html);
		}

		[Fact]
		public void PageRequestsOutsideTheDocumentOrCacheGiveTheirErrors()
		{
			DocumentInfoModel info = Load(null);
			HtmlRenderingCompartabilitySettings settings = new HtmlRenderingCompartabilitySettings();

			// The document has two pages, so 3 and 0 are both out of range.
			Assert.Equal(ExceptionType.PageNumberOutOfRange, service.LoadPageInfo(new LoadPageInfoRequest() { DocumentId = info.DocumentId, PageNumber = 3, CompartabilitySettings = settings }).Error.ErrorType);
			Assert.Equal(ExceptionType.PageNumberOutOfRange, service.LoadPageInfo(new LoadPageInfoRequest() { DocumentId = info.DocumentId, PageNumber = 0, CompartabilitySettings = settings }).Error.ErrorType);
			Assert.Equal(ExceptionType.OutOfCache, service.LoadPageInfo(new LoadPageInfoRequest() { DocumentId = "lost", PageNumber = 1, CompartabilitySettings = settings }).Error.ErrorType);
			// No document id is a different error from an id that is missing from the cache.
			Assert.Equal(ExceptionType.InvalidDocumentId, service.LoadPageInfo(new LoadPageInfoRequest() { PageNumber = 1 }).Error.ErrorType);
			Assert.Equal(ExceptionType.EmptyRequest, service.LoadPageInfo(null).Error.ErrorType);
		}

		[Fact]
		public void FullPageRequestRendersTheReportAgain()
		{
			// No document id is given: the report is rendered from the document request, and the
			// result is cached under a new id.
			LoadPageInfoResponse response = service.LoadPageInfoFull(new LoadPageInfoFullRequest()
			{
				DocumentInfoRequest = new LoadDocumentInfoRequest() { ReportName = "rows" },
				PageInfoRequest = new LoadPageInfoRequest() { PageNumber = 2, CompartabilitySettings = new HtmlRenderingCompartabilitySettings() }
			});

			Assert.Contains(">Row 60<", response.Result.PageContent);
			Assert.NotNull(service.ReportCache.GetDocumentFromCache(response.Result.DocumentId));
		}

		[Fact]
		public void FindTextGoesOnFromThePageAfterTheLastOne()
		{
			DocumentInfoModel info = Load(null);
			LoadPageInfoResponse page = service.LoadPageInfo(new LoadPageInfoRequest() { DocumentId = info.DocumentId, PageNumber = 2, CompartabilitySettings = new HtmlRenderingCompartabilitySettings() });

			// The lowercase text matches "Row 4x", so the search ignores case. It starts on the
			// page after LastPageIndex, which skips "Row 4" on the first page.
			FindTextResponse found = service.FindText(new FindTextRequest() { DocumentId = info.DocumentId, Text = "row 4", LastPageIndex = 0, DirectSearch = true });

			Assert.True(found.Found);
			Assert.Equal(1, found.PageIndex);
			// "Row 40" .. "Row 49" lie on the second page, top to bottom; each match is tagged in the page's HTML.
			Assert.Equal(10, found.FoundItems.Count);
			Assert.True(found.FoundItems[0].PositionY < found.FoundItems[1].PositionY);
			// A match's unique id is the id attribute of its element in the page's HTML.
			Assert.Contains("id=\"" + found.FoundItems[0].ElementsUniqueId + "\"", page.Result.PageContent);
			Assert.False(service.FindText(new FindTextRequest() { DocumentId = info.DocumentId, Text = "absent", DirectSearch = true }).Found);
		}

		[Fact]
		public void ThumbnailsAndImagesAreServedAsPng()
		{
			DocumentInfoModel info = Load(null);
			LoadThumbnailsInfoResponse thumbnails = service.LoadThumbnailsInfo(new LoadThumbnailsInfoRequest() { DocumentId = info.DocumentId, ThumbnailSize = new ThumbnailSizeModel(90, 120) });

			Assert.Equal(2, thumbnails.Result.ThumbnailsLink.Count);
			// The page number in a link counts from 1, so the second link is for page 2.
			Assert.Equal("http://127.0.0.1/ReportService/GetThumbnailImage?documentId=" + info.DocumentId + "&pageNumber=2&width=90&height=120", thumbnails.Result.ThumbnailsLink[1]);
			using (Bitmap thumbnail = new Bitmap(service.GetThumbnailImage(info.DocumentId, 1, 90, 120)))
			{
				// The thumbnail fills the requested height and keeps the page's proportions within
				// the width.
				Assert.True(thumbnail.Width <= 90 && thumbnail.Height == 120);
				Assert.True(DrawnPixels(thumbnail) > 0);
				// The rows' text, left of their shapes (44 pixels in), shows too.
				using (Bitmap text = thumbnail.Clone(new Rectangle(0, 0, 40, thumbnail.Height), thumbnail.PixelFormat))
					Assert.True(DrawnPixels(text) > 20);
			}
			// Control 1 of the first page is the first row's shape, 100 units (32 pixels) wide.
			using (Bitmap image = new Bitmap(service.GetImage(info.DocumentId, 1, 1)))
			{
				Assert.Equal(33, image.Width);
				Assert.True(DrawnPixels(image) > 0);
			}
			// A control index past the page's controls gives no image.
			Assert.Null(service.GetImage(info.DocumentId, 1, 1000));
			// A zero height is refused with SizePositiveError.
			Assert.Equal(ExceptionType.SizePositiveError, service.LoadThumbnailsInfo(new LoadThumbnailsInfoRequest() { DocumentId = info.DocumentId, ThumbnailSize = new ThumbnailSizeModel(90, 0) }).Error.ErrorType);
		}

		[Fact]
		public void DocumentMapListsTheBookmarksWithTheirPages()
		{
			DocumentInfoModel info = Load(null);

			LoadDocumentMapInfoResponse response = service.LoadDocumentMapInfo(new LoadDocumentMapInfoRequest() { DocumentId = info.DocumentId });

			Assert.Contains("Bookmark=\"Row 60\"", response.Result.DocumentMap);
			Assert.Contains("PageNumber=\"2\"", response.Result.DocumentMap);
		}

		[Fact]
		public void ExportGoesThroughTheExportFilters()
		{
			DocumentInfoModel info = Load(null);

			string html = ReadAll(service.Export(info.DocumentId, "html"));
			// The format names "html" and "PNG" differ in case and are both accepted.
			byte[] png = ((MemoryStream)service.Export(info.DocumentId, "PNG")).ToArray();

			Assert.Contains("<title>Rows</title>", html);
			Assert.Contains(">Row 1<", html);
			Assert.Contains(">Row 60<", html);
			// The PNG signature: byte 0x89 followed by "PNG".
			Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new byte[] { png[0], png[1], png[2], png[3] });
			// An unknown format and an unknown document are both answered with a text message in
			// the stream, not an exception.
			Assert.Contains("Impossible to get document in the doc format.", ReadAll(service.Export(info.DocumentId, "doc")));
			Assert.Contains("The report is out of cache.", ReadAll(service.Export("lost", "html")));
		}

		[Fact]
		public void PrintPageCallsThePrintDialogWhenLoaded()
		{
			DocumentInfoModel info = Load(null);

			string html = ReadAll(service.Print(info.DocumentId));

			Assert.Contains("<body onload='printPage()'", html);
			Assert.Contains(">Row 1<", html);
		}

		/// <summary>
		/// The service as the web viewer example hosts it: each request gets a new instance.
		/// </summary>
		public class HostedReportService : FileCachedReportService
		{
			/// <summary>
			/// The WCF host makes its instances with this parameterless constructor, so the report
			/// manager is set here.
			/// </summary>
			public HostedReportService()
			{
				ReportManager = NewManager();
			}
		}

		[Fact]
		public void ExportTakesTheOptionsOfTheClientsQueryString()
		{
			DocumentInfoModel info = Load(null);
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			// The document loaded through the test's own service is found by the hosted instances
			// through the shared cache folder.
			using (WebServiceHost host = new WebServiceHost(typeof(HostedReportService), new Uri("http://127.0.0.1:" + port + "/ReportService")))
			{
				ServiceEndpoint endpoint = host.AddServiceEndpoint(typeof(IReportService), new WebHttpBinding(), "");
				// Wrapped requests and JSON answers, as the web client expects them.
				endpoint.Behaviors.Add(new WebHttpBehavior() { DefaultBodyStyle = WebMessageBodyStyle.WrappedRequest, DefaultOutgoingResponseFormat = WebMessageFormat.Json });
				host.Open();
				WebClient client = new WebClient();
				string export = "http://127.0.0.1:" + port + "/ReportService/Export?documentId=" + info.DocumentId;

				// The PDF options as the clients send them: the web client names the level, the
				// Silverlight client gives its value (1 is 40 bits, 2 is 128 bits).
				byte[] pdf = client.DownloadData(export + "&format=pdf&pr=&ko=1&cr=96&iq=75&co=1&ef=1&nlh=High128RC4&apri=1&acom=0&acha=0&acop=0&dop=secret&cpp=&ri=1");
				Assert.Equal("application/pdf", client.ResponseHeaders["Content-Type"]);
				Assert.Equal("inline; filename=Rows.pdf", client.ResponseHeaders["Content-Disposition"]);
				string raw = Encoding.GetEncoding("iso-8859-1").GetString(pdf);
				Assert.Contains("/V 2 /R 3 /Length 128", raw);
				// Printing allowed (apri=1) adds 4 and full-quality printing 2048 to the
				// permission bits of revision 3.
				Assert.Contains("/P " + unchecked((int)0xFFFFF0C0 | 4 | 2048), raw);
				// The numeric level 1 gives 40-bit encryption (/V 1 /R 2). forprint=1 still allows
				// printing with apri=0 and adds a JavaScript action to the PDF.
				raw = Encoding.GetEncoding("iso-8859-1").GetString(client.DownloadData(export + "&format=pdf&nlh=1&apri=0&dop=secret&forprint=1"));
				Assert.Contains("/V 1 /R 2", raw);
				Assert.Contains("/P " + unchecked((int)0xFFFFFFC0 | 4), raw);
				Assert.Contains("/S /JavaScript", raw);

				// The two pages go to two sheets, and the first sheet has no row breaks.
				HSSFWorkbook book = new HSSFWorkbook(new MemoryStream(client.DownloadData(export + "&format=excel&pr=&em=1&ac=10&pb=True")));
				Assert.Equal(2, book.NumberOfSheets);
				Assert.Empty(book.GetSheetAt(0).RowBreaks);

				// Pages range "2" gives one worksheet; an empty range gives one for each of the
				// two pages.
				using (ZipArchive xlsx = new ZipArchive(new MemoryStream(client.DownloadData(export + "&format=xlsx&pagesRange=2&resolution=96&pictureQuality=80&splitSettings=1&exportWithoutPageDelimiters=0&exportAsData=0"))))
					Assert.Single(xlsx.Entries, entry => entry.FullName.StartsWith("xl/worksheets/"));
				using (ZipArchive xlsx = new ZipArchive(new MemoryStream(client.DownloadData(export + "&format=xlsx&pagesRange=&resolution=96&pictureQuality=80&splitSettings=1&exportWithoutPageDelimiters=0&exportAsData=0"))))
					Assert.Equal(2, xlsx.Entries.Count(entry => entry.FullName.StartsWith("xl/worksheets/")));
			}
		}
	}
}
