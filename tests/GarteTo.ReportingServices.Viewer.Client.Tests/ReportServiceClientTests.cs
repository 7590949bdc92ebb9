using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.IO.Packaging;
using System.ServiceModel;
using System.Threading;
using GarteTo.ReportingServices.Viewer.Client.ReportService;
using GarteTo.ReportingServices.Viewer.Server.Tests;
using Xunit;

namespace GarteTo.ReportingServices.Viewer.Client.Tests
{
	/// <summary>
	/// The Silverlight viewer's service client, as its document manager calls it, against the viewers' service
	/// example on 127.0.0.1 over the stand-in report server.
	/// </summary>
	public class ReportServiceClientTests : IClassFixture<ServiceFixture>, IDisposable
	{
		private readonly ServiceFixture _fixture;
		private readonly ReportServiceClient _client;

		public ReportServiceClientTests(ServiceFixture fixture)
		{
			_fixture = fixture;
			_client = new ReportServiceClient(new BasicHttpBinding { MaxReceivedMessageSize = 1 << 24 }, new EndpointAddress(fixture.ServiceUrl + "/soap"));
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
			Assert.True(done.WaitOne(30000), "no answer");
			Assert.Null(result.Error);
			return result;
		}

		/// <summary>
		/// The page's XAML out of its zip package, as ReceivePageInfo reads it (the part "Data").
		/// </summary>
		private static string Xaml(PageInfo page)
		{
			using (Package package = Package.Open(new MemoryStream(page.CompresedXamlPage)))
			using (StreamReader xaml = new StreamReader(package.GetPart(new Uri("/Data", UriKind.Relative)).GetStream()))
			{
				return xaml.ReadToEnd();
			}
		}

		[Fact]
		public void ReportIsLoadedRenderedPagedAndSearched()
		{
			LoadReportCompletedEventArgs load = Call<LoadReportCompletedEventArgs>(h => _client.LoadReportCompleted += h, () => _client.LoadReportAsync("/Sales/Summary", null, "en-US"));
			Assert.Null(load.ReportError);
			string id = load.Result.ExecutionID;

			// The document manager renders for the Silverlight target, then asks for the document and its pages.
			RenderWithCultureInfoCompletedEventArgs render = Call<RenderWithCultureInfoCompletedEventArgs>(h => _client.RenderWithCultureInfoCompleted += h,
				() => _client.RenderWithCultureInfoAsync(id, "en-US", "en-US", "Silverlight", 96, 96));
			Assert.Null(render.ReportError);
			DocumentInfo info = Call<GetDocumentInfoCompletedEventArgs>(h => _client.GetDocumentInfoCompleted += h, () => _client.GetDocumentInfoAsync(id, "en-US")).Result;
			Assert.Equal("Summary", info.Title);
			Assert.Equal(2, info.PagesSizes.Count);
			Assert.Equal(1056f, info.PagesSizes[1].height);

			GetPageInfoCompletedEventArgs page = Call<GetPageInfoCompletedEventArgs>(h => _client.GetPageInfoCompleted += h, () => _client.GetPageInfoAsync(id, "en-US", 0));
			Assert.Null(page.ReportError);
			Assert.Equal(0, page.Result.PageNumber);
			Assert.Contains(">Sales Summary 2024</Run>", Xaml(page.Result));

			// The service finds the page (the report server counts pages from 1, the viewer from 0).
			FindCompletedEventArgs find = Call<FindCompletedEventArgs>(h => _client.FindCompleted += h,
				() => _client.FindAsync(id, "en-US", new FindOptions { FindText = "regional notes", Direction = SearchDirectionEnum.Forward, FromBegining = true }));
			Assert.Null(find.ReportError);
			Assert.True(find.Result.TextFound);
			Assert.Equal(1, find.Result.PageIndex);
		}

		[Fact]
		public void LostExecutionsComeBackAsTheirErrorDetailsAndAFullRequestLoadsTheReportAnew()
		{
			// The report server has forgotten the execution: the document manager shows the document as expired.
			string id = Call<LoadReportCompletedEventArgs>(h => _client.LoadReportCompleted += h, () => _client.LoadReportAsync("/Sales/Summary", null, "en-US")).Result.ExecutionID;
			_fixture.Server.ExpireExecution(id);
			RenderWithCultureInfoCompletedEventArgs render = Call<RenderWithCultureInfoCompletedEventArgs>(h => _client.RenderWithCultureInfoCompleted += h,
				() => _client.RenderWithCultureInfoAsync(id, "en-US", "en-US", "Silverlight", 96, 96));
			Assert.IsType<ExecutionNotFoundExceptionDetail>(render.ReportError);

			// The service has lost the execution (its cache, as when its host restarts): the document manager asks
			// for the page again as a full request.
			GetPageInfoCompletedEventArgs lost = Call<GetPageInfoCompletedEventArgs>(h => _client.GetPageInfoCompleted += h, () => _client.GetPageInfoAsync("lost", "en-US", 0));
			Assert.IsType<ExecutionOutOfCacheExceptionDetail>(lost.ReportError);
			int loads = _fixture.Server.Count("LoadReport");
			FullRequestParameters request = new FullRequestParameters
			{
				ReportName = "/Sales/Summary",
				UserLanguage = "en-US",
				ReportParameterValues = new ObservableCollection<ReportParameterValue> { new ReportParameterValue { Name = "Year", Value = "2025" } },
				ParametersLanguage = "en-US",
				Culture = "en-US",
				XamlTargetClient = "Silverlight",
				XDpi = 96,
				YDpi = 96
			};
			GetPageInfoFullRequestCompletedEventArgs page = Call<GetPageInfoFullRequestCompletedEventArgs>(h => _client.GetPageInfoFullRequestCompleted += h,
				() => _client.GetPageInfoFullRequestAsync(request, lost.Result.PageNumber));
			Assert.Null(page.ReportError);
			Assert.Equal(0, page.Result.PageNumber);
			Assert.Contains(">Sales Summary 2025</Run>", Xaml(page.Result));
			Assert.Equal(loads + 1, _fixture.Server.Count("LoadReport"));
		}
	}
}
