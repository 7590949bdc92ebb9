using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.Runtime.Serialization;
using System.Xml;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Silverlight.Server;
using GarteTo.Reporting.Silverlight.Server.Cache;
using NPOI.HSSF.UserModel;
using Xunit;

namespace GarteTo.Reporting.Silverlight.Server.Tests
{
	/// <summary>
	/// A report service over a 60-row orders template (two pages) built with the DOM, with its
	/// documents cached in files, called as the clients call it.
	/// </summary>
	public class ReportServiceTests
	{
		/// <summary>
		/// Every instance builds its own manager, data and template, but all of them share one
		/// cache folder. A document rendered by one instance is therefore found by another.
		/// </summary>
		public class OrdersService : ReportService
		{
			public OrdersService()
			{
				ReportManager = ReportManager.CreateUnlicensedReportManager();
				DataTable table = new DataTable("Orders");
				table.Columns.Add("Id", typeof(int));
				// Sixty rows fill the two pages the tests expect.
				for (int i = 1; i <= 60; i++)
					table.Rows.Add(i);
				ReportManager.DataSources.Add("Orders", table);
				InlineReportSlot slot = new InlineReportSlot();
				slot.ReportName = "orders";
				ReportManager.Reports.Add(slot);
				slot.SaveReport(CreateTemplate());
			}

			protected override IReportCache CreateCache()
			{
				return new FileSystemCache(CacheFolder);
			}
		}

		/// <summary>
		/// One folder per test run, unique by GUID and shared by every service instance.
		/// </summary>
		private static readonly string CacheFolder = CreateCacheFolder();

		private static string CreateCacheFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "slserver_tests_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		private static TextBox Text(string name, double y, string expression)
		{
			TextBox box = new TextBox();
			box.Name = name;
			box.Location = new Vector(0, y);
			box.Size = new Vector(1200, 100);
			box.Font = new FontDescriptor("Arial", 20);
			box.DataBindings.Add(new ReportDataBinding("Value", expression));
			return box;
		}

		private static T Band<T>(string name, double y, double height) where T : BandBase, new()
		{
			T band = new T();
			band.Name = name;
			band.Location = new Vector(0, y);
			band.Size = new Vector(2000, height);
			return band;
		}

		private static Document CreateTemplate()
		{
			Document template = new Document();
			template.Name = "orders";
			template.Title = "Orders";
			// The parameter starts without a value, so it is invalid until a client sends one.
			template.Parameters.Add("Customer", null);
			Page page = new Page();
			page.Name = "page1";
			template.Pages.Add(page);
			PageHeader header = Band<PageHeader>("header", 0, 120);
			TextBox title = Text("title", 0, "\"Customer \" + (string)GetParameter(\"Customer\")");
			// The bookmark puts "Customer" into the document tree.
			title.Bookmark = "Customer";
			header.Controls.Add(title);
			page.Controls.Add(header);
			DataBand rows = Band<DataBand>("rows", 150, 1000);
			rows.DataSource = "Orders";
			Detail detail = Band<Detail>("detail", 0, 100);
			detail.Controls.Add(Text("row", 0, "\"Row \" + GetData(\"Orders.Id\")"));
			TextBox id = Text("id", 0, "GetData(\"Orders.Id\")");
			// Placed to the right of the 1200-wide row text so the two do not overlap.
			id.Location = new Vector(1300, 0);
			id.Size = new Vector(400, 100);
			detail.Controls.Add(id);
			rows.Controls.Add(detail);
			page.Controls.Add(rows);
			return template;
		}

		/// <summary>
		/// The parameters as the clients send them: a data-contract dictionary and the list of the
		/// value types as "assembly-qualified name#full name" (a .NET 9 client's names).
		/// </summary>
		private static void ClientParameters(string customer, out string parameters, out string parametersType)
		{
			Dictionary<string, object> values = new Dictionary<string, object>();
			values.Add("Customer", customer);
			parameters = Serialize(new DataContractSerializer(typeof(Dictionary<string, object>)), values);
			List<string> types = new List<string>();
			types.Add("System.String, System.Private.CoreLib, Version=9.0.0.0, Culture=neutral, PublicKeyToken=7cec85d7bea7798e#System.String");
			parametersType = Serialize(new DataContractSerializer(typeof(List<string>)), types);
		}

		private static string Serialize(DataContractSerializer serializer, object value)
		{
			StringWriter writer = new StringWriter();
			// The writer is disposed before the text is read, so everything it buffered has been
			// flushed.
			using (XmlWriter xml = XmlWriter.Create(writer))
				serializer.WriteObject(xml, value);
			return writer.ToString();
		}

		private static string Render(ReportService service, string customer)
		{
			string parameters, parametersType;
			ClientParameters(customer, out parameters, out parametersType);
			ExceptionDetailBase error;
			// Returns the id the rendered document is cached under; later calls pass it back.
			string id = service.RenderStringParameters(parameters, parametersType, "orders", out error);
			Assert.Null(error);
			return id;
		}

		/// <summary>
		/// What the client reads: the object as its data contract serializes it.
		/// </summary>
		private static string Wire(object value)
		{
			// Serialized with its runtime type, so members of a derived type are written too.
			return Serialize(new DataContractSerializer(value.GetType()), value);
		}

		private static string PageXaml(PageInfo page)
		{
			// Each page is a zip archive holding the XAML in an entry named "Data"; without that
			// entry GetEntry gives null.
			using (ZipArchive zip = new ZipArchive(new MemoryStream(page.CompresedXamlPage)))
			using (StreamReader reader = new StreamReader(zip.GetEntry("Data").Open()))
				return reader.ReadToEnd();
		}

		[Fact]
		public void RenderedReportGivesDocumentInfoFromTheCache()
		{
			string id = Render(new OrdersService(), "ACME");

			ExceptionDetailBase error;
			// Rendered by one instance and read by another, so the info comes from the cache
			// folder.
			DocumentInfo info = new OrdersService().GetDocumentInfo(id, out error);
			Assert.Null(error);
			Assert.Equal("Orders", info.Title);
			string wire = Wire(info);
			// One width element for each of the two pages.
			Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(wire, ":width>793.7008<").Count);
			Assert.Contains("Text=\"Customer\"", info.Tree);
			Assert.Equal(90, info.ThumbnailSize.Width);
		}

		[Fact]
		public void PageComesAsZippedXamlWithItsRowsAndTheUnregisteredNotice()
		{
			OrdersService service = new OrdersService();
			string id = Render(service, "ACME");
			ExceptionDetailBase error;
			// Page number 1 is the second page.
			PageInfo page = service.GetPageInfoForSpecificClient(id, 1, XamlClient.WinRT, out error);
			Assert.Null(error);
			Assert.Equal(id, page.DocumentId);
			string xaml = PageXaml(page);
			Assert.Contains("Row 60", xaml);
			// The closing quote stops "Row 10" to "Row 19" from matching; row 1 is on the first
			// page.
			Assert.DoesNotContain("Row 1\"", xaml);
			// The unlicensed manager adds this notice.
			Assert.Contains("Unregistered version", xaml);
		}

		[Fact]
		public void LostDocumentIsReportedAsOutOfCacheAndTheFullRequestRendersAgain()
		{
			OrdersService service = new OrdersService();
			ExceptionDetailBase error;
			// A random id is in no cache, so the call returns null and sets the error instead of
			// throwing.
			Assert.Null(service.GetPageThumbnail(0, Guid.NewGuid().ToString(), out error));
			Assert.IsType<NoCachedDocumentExceptionDetail>(error);
			// The detail is a known type of its base, as Mono's WCF (which skips ServiceKnownType) sends it.
			Assert.Contains("NoCachedDocumentExceptionDetail", Serialize(new DataContractSerializer(typeof(ExceptionDetailBase)), error));

			string parameters, parametersType;
			ClientParameters("ACME", out parameters, out parametersType);
			// The full request carries the parameters and the report name, so the document can be
			// rendered again.
			ThumbnailInfo thumbnail = service.GetPageThumbnailFullRequest(parameters, parametersType, "orders", 1, out error);
			Assert.Null(error);
			using (Bitmap image = new Bitmap(new MemoryStream(thumbnail.ThumbnailImage)))
			{
				Assert.Equal(120, image.Height);
				Assert.Equal(84, image.Width);
			}

			// Export reports a lost document in its result, not through an exception.
			ExportResult export = service.ExportToStream("missing", "pdf", null);
			Assert.Equal(ExportStatus.Failed, export.ExportStatus);
			Assert.IsType<NoCachedDocumentExceptionDetail>(export.ExceptionDetails);
		}

		[Fact]
		public void SearchGoesOnFromTheLastHitInEitherDirection()
		{
			OrdersService service = new OrdersService();
			string id = Render(service, "ACME");
			ExceptionDetailBase error;
			FindOptions options = new FindOptions();
			// The lower-case text still matches "Customer ACME", and the header repeats it on both
			// pages.
			options.FindText = "customer acme";
			SearchResult first = service.Find(id, options, out error);
			Assert.True(first.TextFound);
			Assert.Equal(0, first.PageIndex);
			Assert.False(first.OtherResultsOnCurrentPage);

			// Passing the last hit as the start location continues past it.
			options.StartLocation = first;
			SearchResult second = service.Find(id, options, out error);
			Assert.True(second.TextFound);
			Assert.Equal(1, second.PageIndex);

			options.StartLocation = second;
			// The search stops after the last page rather than wrapping to the first.
			Assert.False(service.Find(id, options, out error).TextFound);

			options.Direction = SearchDirection.Backward;
			SearchResult back = service.Find(id, options, out error);
			Assert.True(back.TextFound);
			Assert.Equal(0, back.PageIndex);
			// Searching backward from the second page's hit lands on the same header control on
			// page 0.
			Assert.Equal(first.ControlIndex, back.ControlIndex);
			Assert.True(back.Y > 0);
		}

		[Fact]
		public void ExportGivesTheFormatOfTheListForThePagesAsked()
		{
			OrdersService service = new OrdersService();
			string id = Render(service, "ACME");
			ExceptionDetailBase error;
			Assert.Contains(service.GetExportFilters(out error), f => f.FilterName == "pdf");

			Dictionary<string, object> options = new Dictionary<string, object>();
			// "2" asks for the second page only, so the PDF holds a single page object.
			options.Add("Pages", "2");
			ExportResult result = service.ExportToStream(id, "pdf", options);
			Assert.Equal(ExportStatus.Succeed, result.ExportStatus);
			Assert.Equal("pdf", result.FileExtension);
			Assert.Equal("application/pdf", result.MimeType);
			string pdf = System.Text.Encoding.ASCII.GetString(result.ExportBytes);
			Assert.StartsWith("%PDF", pdf);
			// The lookahead skips the "/Type /Pages" node and counts only page objects.
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(pdf, @"/Type\s*/Page\b(?!s)"));

			ExportResult unknown = service.ExportToStream(id, "nope", null);
			Assert.Equal(ExportStatus.Failed, unknown.ExportStatus);
			Assert.NotNull(unknown.ExceptionDetails);
		}

		/// <summary>
		/// Latin-1 maps each byte to one character, so binary PDF content can be searched as text.
		/// </summary>
		private static string Latin1(byte[] bytes)
		{
			return System.Text.Encoding.GetEncoding("iso-8859-1").GetString(bytes);
		}

		[Fact]
		public void RestExportsTakeTheOptionsOfTheDialogs()
		{
			string id = Render(new OrdersService(), "ACME");
			// Binding to port 0 lets the system pick a free port, which is then released and used
			// for the host.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			using (WebServiceHost host = new WebServiceHost(typeof(OrdersService), new Uri("http://127.0.0.1:" + port + "/ReportService.svc")))
			{
				host.AddServiceEndpoint(typeof(IReportServiceResources), new WebHttpBinding(), "").Behaviors.Add(new WebHttpBehavior());
				host.Open();
				WebClient client = new WebClient();
				string rest = "http://127.0.0.1:" + port + "/ReportService.svc/";

				// The PDF dialog's encryption levels: 1 is 40 bits, 2 is 128 bits.
				string pdf = Latin1(client.DownloadData(rest + "ExportPdf?id=" + id + "&pr=&ko=0&cr=96&iq=80&co=1&ef=0&nlh=1&apri=1&acom=0&acha=0&acop=0&dop=secret&cpp=&ri=1"));
				Assert.Contains("/V 1 /R 2", pdf);
				Assert.Contains("/P " + unchecked((int)0xFFFFFFC0 | 4), pdf);
				// Options left out of the query take their defaults; only the level and the
				// password are given here.
				pdf = Latin1(client.DownloadData(rest + "ExportPdf?id=" + id + "&nlh=2&dop=secret"));
				Assert.Contains("/V 2 /R 3 /Length 128", pdf);

				// The CSV dialog's separator and code page (1200, UTF-16).
				string csv = System.Text.Encoding.Unicode.GetString(client.DownloadData(rest + "ExportCsv?id=" + id + "&pr=1&sep=;&enc=1200"));
				// " *" allows padding after the text of a field.
				Assert.Matches("\nRow 1 *;;1 *\n", csv);

				using (ZipArchive xlsx = new ZipArchive(new MemoryStream(client.DownloadData(rest + "ExportXlsx?id=" + id + "&pagesRange=&resolution=96&pictureQuality=80&splitSettings=1&exportWithoutPageDelimiters=0&exportAsData=0"))))
					Assert.Equal(2, xlsx.Entries.Count(entry => entry.FullName.StartsWith("xl/worksheets/")));

				// The Excel dialog's em: 0 puts each page on a sheet of its own, 1 the document on one.
				Assert.Equal(2, new HSSFWorkbook(new MemoryStream(client.DownloadData(rest + "ExportExcel?id=" + id + "&pr=&em=0&ac=10&pb=False"))).NumberOfSheets);
				Assert.Equal(1, new HSSFWorkbook(new MemoryStream(client.DownloadData(rest + "ExportExcel?id=" + id + "&pr=&em=1&ac=10&pb=False"))).NumberOfSheets);
			}
		}

		[Fact]
		public void ExportToStreamTakesTheOptionsOfTheClientsDictionaries()
		{
			OrdersService service = new OrdersService();
			string id = Render(service, "ACME");
			Dictionary<string, object> options = new Dictionary<string, object>();
			options.Add("Pages", "1");
			// 2 is the 128-bit level, as in the REST call above.
			options.Add("SecurityLevel", 2);
			options.Add("Password", "secret");
			options.Add("PermissionPrint", true);
			string pdf = Latin1(service.ExportToStream(id, "pdf", options).ExportBytes);
			Assert.Contains("/V 2 /R 3 /Length 128", pdf);
			Assert.Contains("/P " + unchecked((int)0xFFFFF0C0 | 4 | 2048), pdf);

			options.Clear();
			// SplittingOption 1 gives one sheet per page, like splitSettings=1 in the REST call.
			options.Add("SplittingOption", 1);
			using (ZipArchive xlsx = new ZipArchive(new MemoryStream(service.ExportToStream(id, "xlsx", options).ExportBytes)))
				Assert.Equal(2, xlsx.Entries.Count(entry => entry.FullName.StartsWith("xl/worksheets/")));
		}

		[Fact]
		public void ParameterWithoutValueIsInvalidUntilTheClientSendsOne()
		{
			OrdersService service = new OrdersService();
			ExceptionDetailBase error;
			// No parameters are sent at all, which leaves Customer without a value.
			ReportParametersInfo missing = service.GetReportParametersInfo("orders", null, null, out error);
			Assert.Null(error);
			Assert.False(missing.AllParametersValidatedSuccessfully);
			Assert.Equal("Customer", missing.Parameters[0].Name);
			Assert.False(missing.Parameters[0].IsValid);

			string parameters, parametersType;
			ClientParameters("ACME", out parameters, out parametersType);
			ReportParametersInfo given = service.GetReportParametersInfo("orders", parameters, parametersType, out error);
			Assert.True(given.AllParametersValidatedSuccessfully);

			// An unknown report name gives no id and an error, without throwing.
			Assert.Null(service.RenderStringParameters(parameters, parametersType, "unknown", out error));
			Assert.NotNull(error);
		}
	}
}
