using System;
using System.ComponentModel;
using System.IO;
using System.IO.Packaging;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using GarteTo.ReportingServices.Viewer.Client.ReportService;
using ReportingServicesConnectionSettings = GarteTo.ReportingServices.Viewer.Core.ReportingServicesConnectionSettings;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using GarteTo.ReportingServices.Viewer.Server.Tests;
using Xunit;
using ReportServiceHost = GarteTo.ReportingServices.Viewer.Server.Tests.SelfHostedReportService;

namespace GarteTo.ReportingServices.Viewer.Client.Tests
{
	/// <summary>
	/// The Silverlight viewer's service client, as its document manager calls it, against the report service
	/// (067) self-hosted on 127.0.0.1 over the stand-in report server.
	/// </summary>
	public class ReportServiceClientTests : IDisposable
	{
		private readonly ReportServerListener _server;
		private readonly ServiceHost _host;
		private readonly ReportServiceClient _client;

		/// <summary>
		/// The report service with the stand-in report server's address in place of its configuration.
		/// </summary>
		[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
		private class LocalReportService : ReportServiceHost
		{
			public string ReportServerUrl;

			protected override ReportingServicesConnectionSettings GetReportingServicesConnectionSettings()
			{
				return new ReportingServicesConnectionSettings { SerivceUrl = ReportServerUrl, Timeout = 20000, Credentials = CredentialCache.DefaultCredentials };
			}
		}

		private static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		public ReportServiceClientTests()
		{
			string reportServer = "http://127.0.0.1:" + FreePort() + "/ReportServer/";
			_server = new ReportServerListener(reportServer);
			DocumentEx document = new DocumentEx("Sales", 816f, 1056f);
			document.Pages[0] = new PageInfoEx { DocumentId = document.DocumentId, PageNumber = 0, XamlPage = Encoding.UTF8.GetBytes("<TextBlock Text='Sales' />") };
			document.Pages[1] = new PageInfoEx { DocumentId = document.DocumentId, PageNumber = 1, XamlPage = Encoding.UTF8.GetBytes("<TextBlock Text='Total' />") };
			document.FindDictionary[0] = new SerializeableDictionary<string, int>();
			document.FindDictionary[0]["SALES"] = 1;
			document.FindDictionary[1] = new SerializeableDictionary<string, int>();
			document.FindDictionary[1]["TOTAL"] = 1;
			_server.Document = document;

			// Without a licence key the service's constructor leaves the thumbnail size unset: the host sets it.
			LocalReportService service = new LocalReportService { ReportServerUrl = reportServer + "ReportExecution2005.asmx" };
			service.ThumbnailSize = new GarteTo.ReportingServices.Viewer.Core.ThumbnailSize(90, 120);
			string address = "http://127.0.0.1:" + FreePort() + "/ReportService";
			_host = new ServiceHost(service, new Uri(address));
			_host.AddServiceEndpoint(typeof(GarteTo.ReportingServices.Viewer.Server.IReportService), new BasicHttpBinding { MaxReceivedMessageSize = 1 << 24 }, "");
			_host.Open();
			_client = new ReportServiceClient(new BasicHttpBinding { MaxReceivedMessageSize = 1 << 24 }, new EndpointAddress(address));
		}

		public void Dispose()
		{
			_client.Abort();
			_host.Close();
			_server.Dispose();
		}

		/// <summary>
		/// Starts an asynchronous call and waits for its Completed event; the call must not fail.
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
			Assert.True(done.WaitOne(30000), "no answer");
			Assert.Null(result.Error);
			return result;
		}

		[Fact]
		public void ReportIsLoadedRenderedPagedAndSearched()
		{
			LoadReportCompletedEventArgs load = Call<LoadReportCompletedEventArgs>(h => _client.LoadReportCompleted += h, () => _client.LoadReportAsync("/Sales", null, "en-US"));
			Assert.Null(load.ReportError);
			string id = load.Result.ExecutionID;
			Assert.StartsWith("exec-", id);
			Assert.Equal("/Sales", load.Result.ReportName);

			// The document manager renders for the Silverlight target, then asks for the document and its pages.
			RenderWithCultureInfoCompletedEventArgs render = Call<RenderWithCultureInfoCompletedEventArgs>(h => _client.RenderWithCultureInfoCompleted += h,
				() => _client.RenderWithCultureInfoAsync(id, "en-US", "en-US", "Silverlight", 96, 96));
			Assert.Null(render.ReportError);
			DocumentInfo info = Call<GetDocumentInfoCompletedEventArgs>(h => _client.GetDocumentInfoCompleted += h, () => _client.GetDocumentInfoAsync(id, "en-US")).Result;
			Assert.Equal("Sales", info.Title);
			Assert.Equal(2, info.PagesSizes.Count);
			Assert.Equal(1056f, info.PagesSizes[1].height);

			// The page comes zipped, its XAML in the part "Data", as ReceivePageInfo reads it.
			GetPageInfoCompletedEventArgs page = Call<GetPageInfoCompletedEventArgs>(h => _client.GetPageInfoCompleted += h, () => _client.GetPageInfoAsync(id, "en-US", 1));
			Assert.Null(page.ReportError);
			Assert.Equal(1, page.Result.PageNumber);
			using (Package package = Package.Open(new MemoryStream(page.Result.CompresedXamlPage)))
			using (StreamReader xaml = new StreamReader(package.GetPart(new Uri("/Data", UriKind.Relative)).GetStream()))
			{
				Assert.Equal("<TextBlock Text='Total' />", xaml.ReadToEnd());
			}

			// The report server finds the page (it counts pages from 1, the viewer from 0).
			FindCompletedEventArgs find = Call<FindCompletedEventArgs>(h => _client.FindCompleted += h,
				() => _client.FindAsync(id, "en-US", new FindOptions { FindText = "total", Direction = SearchDirectionEnum.Forward, FromBegining = true }));
			Assert.Null(find.ReportError);
			Assert.True(find.Result.TextFound);
			Assert.Equal(1, find.Result.PageIndex);
			Assert.Equal(1, _server.Count("Render"));
		}
	
		[Fact]
		public void FullRequestLoadsTheReportAnewForAPage()
		{
			// What the document manager asks when the service has lost its execution (Mono's WCF does not send the
			// service's ExecutionOutOfCacheExceptionDetail, which tells the client so: see the README).
			FullRequestParameters request = new FullRequestParameters { ReportName = "/Sales", UserLanguage = "en-US", Culture = "en-US", XamlTargetClient = "Silverlight" };
			GetPageInfoFullRequestCompletedEventArgs page = Call<GetPageInfoFullRequestCompletedEventArgs>(h => _client.GetPageInfoFullRequestCompleted += h,
				() => _client.GetPageInfoFullRequestAsync(request, 0));
			Assert.Null(page.ReportError);
			Assert.Equal(0, page.Result.PageNumber);
			Assert.Equal(1, _server.Count("LoadReport"));
			Assert.Equal(1, _server.Count("Render"));
		}
	}
}
