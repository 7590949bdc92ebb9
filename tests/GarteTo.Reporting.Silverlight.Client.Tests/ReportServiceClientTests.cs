using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using System.Threading;
using GarteTo.Reporting.Silverlight.Client.Export;
using GarteTo.Reporting.Silverlight.Client.ReportService;
using Xunit;

namespace GarteTo.Reporting.Silverlight.Client.Tests
{
	/// <summary>
	/// The report service example, started as its users start it, on a free port on 127.0.0.1.
	/// </summary>
	public class ServiceFixture : IDisposable
	{
		public readonly string ServiceUrl;
		private readonly Process _service;

		public ServiceFixture()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			ServiceUrl = string.Format("http://127.0.0.1:{0}/ReportService.svc", ((IPEndPoint)probe.LocalEndpoint).Port);
			probe.Stop();
			_service = Process.Start(new ProcessStartInfo("mono", "SilverlightServer.Example.exe " + ServiceUrl)
			{
				WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
				UseShellExecute = false,
				RedirectStandardOutput = true
			});
			Assert.Equal("Report service listening at " + ServiceUrl, _service.StandardOutput.ReadLine());
		}

		public void Dispose()
		{
			_service.Kill();
			_service.WaitForExit();
		}
	}

	/// <summary>
	/// The Silverlight viewer's service client, called as its document manager calls it, against the report
	/// service example (the orders report, whose title is the parameter "Title").
	/// </summary>
	public class ReportServiceClientTests : IClassFixture<ServiceFixture>, IDisposable
	{
		private readonly ReportServiceClient _client;

		public ReportServiceClientTests(ServiceFixture fixture)
		{
			_client = new ReportServiceClient(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(fixture.ServiceUrl + "/soap"));
		}

		public void Dispose()
		{
			_client.Abort();
		}

		/// <summary>
		/// Starts an asynchronous call and waits for its Completed event; the call itself must not fail.
		/// </summary>
		private static T Call<T>(Action<EventHandler<T>> subscribe, Action start) where T : AsyncCompletedEventArgs
		{
			T result = null;
			ManualResetEvent done = new ManualResetEvent(false);
			subscribe((sender, e) =>
			{
				result = e;
				done.Set();
			});
			start();
			Assert.True(done.WaitOne(60000), "no answer");
			Assert.Null(result.Error);
			return result;
		}

		/// <summary>
		/// The parameters as the document manager sends them (ParametersToString, ParamTypeToString): the
		/// dictionary and the list of its value types as "assembly#type", each by the data contract serializer.
		/// </summary>
		private static string Serialize<T>(T value, IEnumerable<Type> knownTypes)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new DataContractSerializer(typeof(T), knownTypes).WriteObject(stream, value);
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		private static void Parameters(string title, out string parameters, out string types)
		{
			parameters = Serialize(new Dictionary<string, object> { { "Title", title } }, new[] { typeof(string) });
			types = Serialize(new List<string> { typeof(string).Assembly.FullName + "#" + typeof(string).FullName }, new Type[0]);
		}

		private string Render(string title)
		{
			string parameters, types;
			Parameters(title, out parameters, out types);
			RenderStringParametersCompletedEventArgs render = Call<RenderStringParametersCompletedEventArgs>(h => _client.RenderStringParametersCompleted += h,
				() => _client.RenderStringParametersAsync(parameters, types, "orders"));
			Assert.Null(render.ReportError);
			return render.Result;
		}

		/// <summary>
		/// The page's XAML out of its zip (the entry "Data"), as the document manager reads it.
		/// </summary>
		private static string Xaml(PageInfo page)
		{
			using (ZipArchive zip = new ZipArchive(new MemoryStream(page.CompresedXamlPage)))
			using (StreamReader reader = new StreamReader(zip.GetEntry("Data").Open()))
			{
				return reader.ReadToEnd();
			}
		}

		[Fact]
		public void ReportIsListedRenderedWithItsParameterPagedSearchedAndExported()
		{
			Assert.Equal(new[] { "orders" }, Call<GetReportsListCompletedEventArgs>(h => _client.GetReportsListCompleted += h, () => _client.GetReportsListAsync()).Result);
			// Each document manager asks for the service's text encodings, the CSV export's list.
			Assert.Contains(Call<GetEncodingsCompletedEventArgs>(h => _client.GetEncodingsCompleted += h, () => _client.GetEncodingsAsync()).Result,
				encoding => encoding.CodePage == 65001 && encoding.Name == "utf-8");
			string id = Render("Sales");

			GetDocumentInfoCompletedEventArgs info = Call<GetDocumentInfoCompletedEventArgs>(h => _client.GetDocumentInfoCompleted += h, () => _client.GetDocumentInfoAsync(id));
			Assert.Null(info.ReportError);
			Assert.Equal("Orders", info.Result.Title);
			Assert.Equal(2, info.Result.PagesSizes.Count);
			Assert.Equal(1122.52f, info.Result.PagesSizes[1].height, 2);
			Assert.Equal(120, info.Result.ThumbnailSize.Height);

			// The page number travels as the user state, as the document manager sends it; the page is Silverlight XAML.
			GetPageInfoCompletedEventArgs page = Call<GetPageInfoCompletedEventArgs>(h => _client.GetPageInfoCompleted += h, () => _client.GetPageInfoAsync(id, 1, 1));
			Assert.Null(page.ReportError);
			Assert.Equal(1, page.Result.PageNumber);
			Assert.Equal(1, page.UserState);
			string xaml = Xaml(page.Result);
			Assert.StartsWith("<Canvas ", xaml);
			Assert.Contains("xmlns=\"http://schemas.microsoft.com/client/2007\"", xaml);
			Assert.Contains("Text=\"{}Sales - page 2\"", xaml);

			// A search from the beginning, as DocumentManager.Search starts it.
			FindOptions options = new FindOptions { Direction = SearchDirection.Forward, FindText = "Customer Z", StartLocation = new SearchResult { ControlIndex = 0, PageIndex = 0 } };
			FindCompletedEventArgs find = Call<FindCompletedEventArgs>(h => _client.FindCompleted += h, () => _client.FindAsync(id, options, options));
			Assert.Null(find.ReportError);
			Assert.True(find.Result.TextFound);
			Assert.Equal(0, find.Result.PageIndex);
			Assert.Equal(288, find.Result.Width);

			GetPageThumbnailCompletedEventArgs thumbnail = Call<GetPageThumbnailCompletedEventArgs>(h => _client.GetPageThumbnailCompleted += h, () => _client.GetPageThumbnailAsync(1, id, 1));
			Assert.Null(thumbnail.ReportError);
			Assert.Equal(1, thumbnail.Result.PageNumber);
			using (Bitmap image = new Bitmap(new MemoryStream(thumbnail.Result.ThumbnailImage)))
				Assert.Equal(120, image.Height);

			// The export options go as their dictionary: the second page alone.
			ExportToStreamCompletedEventArgs export = Call<ExportToStreamCompletedEventArgs>(h => _client.ExportToStreamCompleted += h,
				() => _client.ExportToStreamAsync(id, "pdf", new PdfExportOptions { PagesRange = "2" }.GetOptionsDictionary(), null));
			Assert.Equal(ExportStatus.Succeed, export.Result.ExportStatus);
			Assert.Equal("application/pdf", export.Result.MimeType);
			string pdf = Encoding.GetEncoding("iso-8859-1").GetString(export.Result.ExportBytes);
			Assert.StartsWith("%PDF", pdf);
			Assert.Contains("/Count 1", pdf);
		}

		[Fact]
		public void DocumentLostByTheServiceComesBackAsNoCachedDocumentAndTheFullRequestRendersItAgain()
		{
			// The document manager repeats the call as a full request only on this typed detail.
			GetPageInfoCompletedEventArgs lost = Call<GetPageInfoCompletedEventArgs>(h => _client.GetPageInfoCompleted += h, () => _client.GetPageInfoAsync(Guid.NewGuid().ToString(), 0, 0));
			Assert.IsType<NoCachedDocumentExceptionDetail>(lost.ReportError);

			string parameters, types;
			Parameters("Returns", out parameters, out types);
			GetPageInfoFullRequestCompletedEventArgs page = Call<GetPageInfoFullRequestCompletedEventArgs>(h => _client.GetPageInfoFullRequestCompleted += h,
				() => _client.GetPageInfoFullRequestAsync(parameters, types, "orders", (int)lost.UserState, lost.UserState));
			Assert.Null(page.ReportError);
			Assert.Equal(0, page.Result.PageNumber);
			Assert.Contains("Text=\"{}Returns - page 1\"", Xaml(page.Result));
		}

		[Fact]
		public void ExportToStreamThatCannotReachTheServiceCallsBackWithFailedAndTheError()
		{
			// A port where nothing listens.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			string url = string.Format("http://127.0.0.1:{0}/ReportService.svc/soap", ((IPEndPoint)probe.LocalEndpoint).Port);
			probe.Stop();
			ReportServiceClient client = new ReportServiceClient(new BasicHttpBinding(), new EndpointAddress(url));

			// A document manager as RenderDocument leaves it for a rendered document: its client, with the export handler, and the
			// document's id. Neither is constructed: the view manager and the pages hold WPF types, which Mono lacks.
			Type type = typeof(ReportServiceClient).Assembly.GetType("GarteTo.Reporting.Silverlight.Client.DocumentManager");
			object manager = FormatterServices.GetUninitializedObject(type);
			type.GetProperty("Client", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, client);
			Document document = (Document)FormatterServices.GetUninitializedObject(typeof(Document));
			document.Id = Guid.NewGuid().ToString();
			type.GetProperty("Document").SetValue(manager, document);
			EventHandler<ExportToStreamCompletedEventArgs> handler = (EventHandler<ExportToStreamCompletedEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<ExportToStreamCompletedEventArgs>), manager, "Client_ExportToStreamCompleted");
			ManualResetEvent done = new ManualResetEvent(false);
			// The handler runs on a pool thread here, where what it throws would end the runner: it is caught.
			client.ExportToStreamCompleted += (sender, e) =>
			{
				try
				{
					handler(sender, e);
				}
				catch (Exception)
				{
				}
				done.Set();
			};

			ExportResult result = null;
			type.GetMethod("ExportToStream").Invoke(manager, new object[] { "pdf", new PdfExportOptions(), (Action<ExportResult>)(r => result = r) });
			Assert.True(done.WaitOne(60000), "no answer");
			client.Abort();
			Assert.NotNull(result);
			Assert.Equal(ExportStatus.Failed, result.ExportStatus);
			Assert.NotEmpty(result.ExceptionDetails.Message);
			Assert.Null(result.ExportBytes);
		}
	}

	/// <summary>
	/// The viewer's texts as its localization manager reads them from the resource file it downloads.
	/// </summary>
	public class LocalizationManagerTests
	{
		[Fact]
		public void EntryWithAnEmptyValueLeavesTheNextEntryUnderItsOwnKey()
		{
			string xml = "<resources><entry key=\"Tooltip.Print\"></entry><entry key=\"Tooltip.Search\">Suchen</entry></resources>";
			MethodInfo load = typeof(GarteTo.Reporting.Silverlight.Client.Localization.LocalizationManager).GetMethod("LoadDictionary", BindingFlags.NonPublic | BindingFlags.Static);
			Dictionary<string, string> texts = (Dictionary<string, string>)load.Invoke(null, new object[] { new MemoryStream(Encoding.UTF8.GetBytes(xml)) });
			Assert.False(texts.ContainsKey("Tooltip.Print"));
			Assert.Equal("Suchen", texts["Tooltip.Search"]);
		}
	}
}
