using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using UglyToad.PdfPig;
using welsania.report.server;
using Xunit;

namespace welsania.report.Tests
{
	/// <summary>
	/// Starts the report server on the configured port of 127.0.0.1 (App.config) and sends it
	/// requests as a client does.
	/// </summary>
	public class ReportServerTests : IDisposable
	{
		private const string Folder = "/tmp/welsania.report.Tests";
		private static readonly object gate = new object();
		private ReportServer server;

		public ReportServerTests()
		{
			System.Threading.Monitor.Enter(gate);
			Directory.CreateDirectory(Folder + "/templates");
			Directory.CreateDirectory(Folder + "/export");
			foreach (string file in Directory.GetFiles(Folder + "/export"))
				File.Delete(file);
			server = new ReportServer();
			server.Start();
		}

		public void Dispose()
		{
			server.Stop();
			System.Threading.Monitor.Exit(gate);
		}

		/// <summary>
		/// A page header with the company from the configured PARAM and a data band over DATA;
		/// the detail shows each row's name and amount. A page holds 31 rows.
		/// </summary>
		private static void SaveTemplate(string name, string dataSource, string tag)
		{
			Document template = new Document();
			template.Name = name;
			Page page = new Page();
			page.Name = "page1";
			page.Tag = tag;
			template.Pages.Add(page);

			PageHeader header = Band<PageHeader>("header", 0, 100);
			header.Controls.Add(Text("company", 0, 1200, "GetData(\"PARAM.company\")"));
			page.Controls.Add(header);

			DataBand band = Band<DataBand>("rows", 200, 2000);
			band.DataSource = dataSource;
			Detail detail = Band<Detail>("detail", 0, 100);
			detail.Controls.Add(Text("name", 0, 900, "GetData(\"" + dataSource + ".name\")"));
			detail.Controls.Add(Text("amount", 900, 500, "GetData(\"" + dataSource + ".amount\")"));
			band.Controls.Add(detail);
			page.Controls.Add(band);

			FileReportSlot slot = new FileReportSlot();
			slot.FilePath = Folder + "/templates/" + name + ".rst";
			slot.SaveReport(template);
		}

		private static T Band<T>(string name, double y, double height) where T : BandBase, new()
		{
			T band = new T();
			band.Name = name;
			band.Location = new Vector(0, y);
			band.Size = new Vector(2200, height);
			return band;
		}

		private static TextBox Text(string name, double x, double width, string expression)
		{
			TextBox box = new TextBox();
			box.Name = name;
			box.Location = new Vector(x, 0);
			box.Size = new Vector(width, 100);
			box.Font = new FontDescriptor("Arial", 10);
			box.DataBindings.Add(new ReportDataBinding("Value", expression));
			return box;
		}

		/// <summary>
		/// A request as a client writes it: the row structure under metadata, the rows under data.
		/// </summary>
		private static string Request(string template, int gentype, int rows)
		{
			StringBuilder xml = new StringBuilder();
			xml.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?><template>");
			xml.Append("<templateid>" + template + "</templateid><printername></printername><copies>1</copies>");
			xml.Append("<templateaction>2</templateaction><gentype>" + gentype + "</gentype>");
			xml.Append("<metadata><templatedata><row type=\"struct\"><name type=\"string\"/><amount type=\"number\"/></row></templatedata></metadata>");
			xml.Append("<data><templatedata>");
			for (int i = 1; i <= rows; i++)
				xml.Append("<row><name>Customer " + i + "</name><amount>" + (i * 10) + "</amount></row>");
			xml.Append("</templatedata></data></template>");
			return xml.ToString();
		}

		private static XmlDocument Send(string request)
		{
			using (TcpClient client = new TcpClient("127.0.0.1", 18911))
			{
				NetworkStream stream = client.GetStream();
				byte[] bytes = Encoding.UTF8.GetBytes(request);
				stream.Write(bytes, 0, bytes.Length);
				client.Client.Shutdown(SocketShutdown.Send);
				string answer = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(answer);
				return doc;
			}
		}

		[Fact]
		public void ARequestIsRenderedToPdfWithItsDataAndTheDocumentSentBack()
		{
			SaveTemplate("orders", "DATA.Items", null);

			XmlDocument answer = Send(Request("orders", 1, 40));

			Assert.Null(answer.SelectSingleNode("/envelope/exception"));
			string document = answer.SelectSingleNode("/envelope/reportdocument").InnerText;
			Assert.Contains("Customer 40", document);
			string[] pdfs = Directory.GetFiles(Folder + "/export", "orders#*.pdf");
			Assert.Equal(1, pdfs.Length);
			using (PdfDocument pdf = PdfDocument.Open(File.ReadAllBytes(pdfs[0])))
			{
				Assert.Equal(2, pdf.NumberOfPages);
				string first = pdf.GetPage(1).Text;
				Assert.Contains("Welsania Ltd", first);
				Assert.Contains("Customer 1", first);
				Assert.Contains("10", first);
				Assert.Contains("Customer 31", first);
				Assert.DoesNotContain("Customer 32", first);
				Assert.Contains("Customer 40", pdf.GetPage(2).Text);
				Assert.Contains("Welsania Ltd", pdf.GetPage(2).Text);
			}
		}

		[Fact]
		public void ASingleTemplateRendersEachItemAsItsOwnDocumentAndJoinsThePages()
		{
			SaveTemplate("invoice", "DATA", "<Single>");

			XmlDocument answer = Send(Request("invoice", 1, 3));

			Assert.Null(answer.SelectSingleNode("/envelope/exception"));
			string[] pdfs = Directory.GetFiles(Folder + "/export", "invoice#*.pdf");
			using (PdfDocument pdf = PdfDocument.Open(File.ReadAllBytes(pdfs[0])))
			{
				Assert.Equal(3, pdf.NumberOfPages);
				Assert.Contains("Customer 1", pdf.GetPage(1).Text);
				Assert.DoesNotContain("Customer 2", pdf.GetPage(1).Text);
				Assert.Contains("Customer 3", pdf.GetPage(3).Text);
			}
		}

		[Fact]
		public void ErrorsComeBackAsAnExceptionInTheEnvelope()
		{
			// A template that does not exist.
			XmlDocument answer = Send(Request("missing", 1, 1));
			Assert.Equal("1", answer.SelectSingleNode("/envelope/exception/code").InnerText);
			Assert.Contains("missing.rst", answer.SelectSingleNode("/envelope/exception/message").InnerText);

			// The XtraReports engine (gentype 2) is not available: its refusal reaches the client.
			SaveTemplate("orders", "DATA.Items", null);
			File.WriteAllText(Folder + "/templates/orders.repx", "");
			answer = Send(Request("orders", 2, 1));
			Assert.Contains("XtraReports", answer.SelectSingleNode("/envelope/exception/message").InnerText);

			// A request whose root is not "template": the reader ran on past its end and never answered.
			answer = Send("<?xml version=\"1.0\"?><request><templateid>orders</templateid></request>");
			Assert.Contains("no template element", answer.SelectSingleNode("/envelope/exception/message").InnerText);
		}

		[Fact]
		public void AnErrorStillComesBackWhenTheEventLogCannotBeWritten()
		{
			// Mono keeps the event log in the folder that MONO_EVENTLOG_TYPE names; one under a file
			// cannot be created, as the event source cannot be without administrator rights.
			File.WriteAllText(Folder + "/notafolder", "");
			Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Folder + "/notafolder/eventlog");
			try
			{
				XmlDocument answer = Send(Request("missing", 1, 1));
				Assert.Contains("missing.rst", answer.SelectSingleNode("/envelope/exception/message").InnerText);
			}
			finally
			{
				Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
			}

			// The server is still there for the next request.
			SaveTemplate("orders", "DATA.Items", null);
			Assert.Null(Send(Request("orders", 1, 1)).SelectSingleNode("/envelope/exception"));
		}
	}
}
