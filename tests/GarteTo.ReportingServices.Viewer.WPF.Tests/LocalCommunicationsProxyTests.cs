using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using GarteTo.ReportingServices.Viewer.Core;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using GarteTo.ReportingServices.Viewer.WPF.Communications;
using GarteTo.ReportingServices.Viewer.WPF.Utils;
using ReportServer;
using Xunit;

namespace GarteTo.ReportingServices.Viewer.WPF.Tests
{
	/// <summary>
	/// The viewer's requests as its document manager makes them, through the proxy to the stand-in report server
	/// and its report /Sales/Summary.
	/// </summary>
	public class LocalCommunicationsProxyTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets its own server, which
		/// Dispose stops.
		/// </summary>
		private readonly ReportServerListener _server = ReportServerListener.Start();
		private readonly LocalCommunicationsProxy _proxy;

		public LocalCommunicationsProxyTests()
		{
			// WPF does not load under Mono, and the proxy's constructor reads the licence state from the WPF
			// viewer control's class: the proxy gets the processor that constructor makes, unlicensed.
			LocalServiceProcessor processor = new LocalServiceProcessor(true);
			processor.ConnectionSettings.SerivceUrl = _server.Url;
			processor.ConnectionSettings.Timeout = 20000;
			processor.ThumbnailSize = new ThumbnailSize(90, 120);
			// No constructor runs: only the two fields set below are filled, and every other field
			// stays at its default.
			_proxy = (LocalCommunicationsProxy)FormatterServices.GetUninitializedObject(typeof(LocalCommunicationsProxy));
			SetField("_serviceProcessor", processor);
			SetField("_logger", new LoggerProxy());
		}

		private void SetField(string name, object value)
		{
			typeof(LocalCommunicationsProxy).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_proxy, value);
		}

		public void Dispose()
		{
			_server.Dispose();
		}

		/// <summary>
		/// Starts the request and waits for its callback; the request must succeed.
		/// </summary>
		private static T Call<T>(Action<Action<T, Exception>> request)
		{
			T result = default(T);
			Exception error = null;
			ManualResetEvent done = new ManualResetEvent(false);
			request((value, exception) =>
			{
				result = value;
				error = exception;
				done.Set();
			});
			// The callback may arrive on another thread; the 30-second bound makes a lost callback
			// fail the test instead of hanging it.
			Assert.True(done.WaitOne(30000));
			Assert.Null(error);
			return result;
		}

		/// <summary>
		/// Loads the report, renders it once at 96 DPI and returns the request details that later
		/// calls share.
		/// </summary>
		private RequestCommonInfo Open()
		{
			ReportExecutionInfo execution = Call<ReportExecutionInfo>(callBack => _proxy.LoadReportAsync("/Sales/Summary", null, "en-US", null, callBack));
			RequestCommonInfo info = new RequestCommonInfo { ExecutionID = execution.ExecutionID, ReportName = "/Sales/Summary", UserLanguage = "en-US", Culture = "en-US", XDpi = 96, YDpi = 96 };
			// The render callback takes only an exception, so it is adapted to the two-argument
			// callback of Call.
			Call<object>(callBack => _proxy.RenderWithCultureInfoAsync(info, exception => callBack(null, exception)));
			return info;
		}

		private string DeviceInfo(string element)
		{
			XmlDocument deviceInfo = new XmlDocument();
			// The Render request carries its device info as escaped XML text, which is parsed a
			// second time here.
			deviceInfo.LoadXml(_server.Requests.Last(r => r.Key == "Render").Value.GetElementsByTagName("DeviceInfo")[0].InnerText);
			return deviceInfo.DocumentElement[element].InnerText;
		}

		[Fact]
		public void ReportIsLoadedGivenItsParametersRenderedOnceAndServedByUnzippedPages()
		{
			ReportExecutionInfo execution = Call<ReportExecutionInfo>(callBack => _proxy.LoadReportAsync("/Sales/Summary", null, "en-US", null, callBack));
			RequestCommonInfo info = new RequestCommonInfo
			{
				ExecutionID = execution.ExecutionID,
				ReportName = "/Sales/Summary",
				UserLanguage = "en-US",
				Culture = "de-DE",
				XDpi = 120,
				YDpi = 120,
				Parameters = new ObservableCollection<ReportParameterValue> { new ReportParameterValue { Name = "Year", Value = "2023" } }
			};
			// Setting parameters keeps the same execution.
			Assert.Equal(execution.ExecutionID, Call<ReportExecutionInfo>(callBack => _proxy.SetParametersAsync(info, callBack)).ExecutionID);
			Call<object>(callBack => _proxy.RenderWithCultureInfoAsync(info, exception => callBack(null, exception)));
			DocumentInfo document = Call<DocumentInfo>(callBack => _proxy.GetDocumentInfoAsync(info, callBack));
			PageInfo page = Call<PageInfo>(callBack => _proxy.GetPageInfoAsync(info, 0, callBack));

			XmlDocument parameters = _server.Requests.Single(r => r.Key == "SetExecutionParameters").Value;
			Assert.Equal("2023", parameters.GetElementsByTagName("Value")[0].InnerText);
			// The XAML type and the DPI of the request reach the report server's device info.
			Assert.Equal("WPF", DeviceInfo("XamlExportType"));
			Assert.Equal("120", DeviceInfo("XDpi"));
			// There is only one Render: the document info and the page both come from what that
			// render produced.
			Assert.Equal(1, _server.Count("Render"));
			Assert.Equal("Summary", document.Title);
			Assert.Equal(2, document.PagesSizes.Length);
			Assert.Contains(">Sales Summary 2023</Run>", page.UncompressedXamlPage);
		}

		[Fact]
		public void FindCountsPagesFromZeroAndStopsAtTheStartLocationsEndPage()
		{
			RequestCommonInfo info = Open();
			// An EndPageIndex of -1 together with FromBegining searches the whole report.
			FindOptions fromStart = new FindOptions { FindText = "regional notes", Direction = SearchDirectionEnum.Forward, FromBegining = true, StartLocation = new SearchResult { EndPageIndex = -1 } };
			// Searching backward from page 0 to page 0 covers the first page only, and the notes
			// are on the second.
			FindOptions firstPageOnly = new FindOptions { FindText = "regional notes", Direction = SearchDirectionEnum.Backward, StartLocation = new SearchResult { PageIndex = 0, EndPageIndex = 0 } };

			ExtendedSearchResult found = Call<ExtendedSearchResult>(callBack => _proxy.FindAsync(info, fromStart, callBack));
			ExtendedSearchResult missed = Call<ExtendedSearchResult>(callBack => _proxy.FindAsync(info, firstPageOnly, callBack));

			Assert.True(found.TextFound);
			Assert.Equal(1, found.PageIndex);
			Assert.Equal(SearchTypeEnum.SearchTextComplete, found.SearchType);
			Assert.False(missed.TextFound);
		}

		/// <summary>
		/// The drill-through that the first page's XAML gives the viewer's click.
		/// </summary>
		private string DrillthroughId(RequestCommonInfo info)
		{
			PageInfo page = Call<PageInfo>(callBack => _proxy.GetPageInfoAsync(info, 0, callBack));
			// Drill-through actions are written as "report:" followed by the drill-through id.
			return Regex.Match(page.UncompressedXamlPage, "local:ActionInfo.Value=\"report:([^\"]+)\"").Groups[1].Value;
		}

		[Fact]
		public void DrillthroughOpensTheTargetReportInANewExecution()
		{
			RequestCommonInfo info = Open();
			string drillthroughId = DrillthroughId(info);

			ReportExecutionInfo target = Call<ReportExecutionInfo>(callBack => _proxy.LoadDrillthroughTargetAsync(info, drillthroughId, callBack));

			Assert.Equal("/Sales/Details", target.ReportName);
			Assert.NotEqual(info.ExecutionID, target.ExecutionID);
			// The drill-through is requested from the source execution.
			Assert.Equal(info.ExecutionID, _server.Requests.Last(r => r.Key == "LoadDrillthroughTarget2").Value.GetElementsByTagName("ExecutionID")[0].InnerText);
		}

		[Fact]
		public void ALostExecutionIsRebuiltFromTheFullRequestAndTheNewOneAnnounced()
		{
			RequestCommonInfo info = Open();
			string drillthroughId = DrillthroughId(info);
			// The drill-through now reaches an execution the report server no longer has.
			_server.ExpireExecution(info.ExecutionID);
			ExecutinChangedEventArgs changed = null;
			_proxy.ExecutionChanged += (sender, e) => changed = e;

			ReportExecutionInfo target = Call<ReportExecutionInfo>(callBack => _proxy.LoadDrillthroughTargetAsync(info, drillthroughId, callBack));

			Assert.Equal("/Sales/Details", target.ReportName);
			Assert.Equal(info.ExecutionID, changed.OldExecution);
			Assert.NotEqual(info.ExecutionID, changed.NewExecution);
			// One LoadReport and one Render come from Open; one more of each rebuilds the lost
			// execution.
			Assert.Equal(2, _server.Count("LoadReport"));
			Assert.Equal(2, _server.Count("Render"));
		}

		[Fact]
		public void ExportGivesTheFileTheReportServerRendered()
		{
			RequestCommonInfo info = Open();
			ExportResult result = null;
			ManualResetEvent done = new ManualResetEvent(false);

			// Export reports its error inside the result, so its callback takes one argument and
			// Call does not fit.
			_proxy.ExportToStreamAsync(info, "image", exported =>
			{
				result = exported;
				done.Set();
			});

			Assert.True(done.WaitOne(30000));
			Assert.Null(result.Error);
			Assert.Equal("Summary.tif", result.FileName);
			using (Image pages = Image.FromStream(new MemoryStream(result.Data)))
			{
				Assert.Equal(2, pages.GetFrameCount(FrameDimension.Page));
			}
		}

		[Fact]
		public void DocumentMapHoldsTheLabelledItemsNestedAsTheirContainersOnTheirPages()
		{
			RequestCommonInfo info = Open();

			DocumentInfo document = Call<DocumentInfo>(callBack => _proxy.GetDocumentInfoAsync(info, callBack));
			PageInfo first = Call<PageInfo>(callBack => _proxy.GetPageInfoAsync(info, 0, callBack));

			XmlDocument tree = new XmlDocument();
			tree.LoadXml(document.Tree);
			XmlElement root = (XmlElement)tree.DocumentElement.FirstChild;
			// The first element of the tree is the report's root node; Totals is on page 0 and the
			// notes are on page 1.
			Assert.Equal(new[] { "Totals:0", "Notes 2024:1" }, root.ChildNodes.Cast<XmlElement>().Select(p => p.GetAttribute("Text") + ":" + p.GetAttribute("PageNumber")).ToArray());
			Assert.Equal(new[] { "North", "South" }, root.FirstChild.ChildNodes.Cast<XmlElement>().Select(p => p.GetAttribute("UniqueId")).ToArray());
			// The viewer navigates to the panel that carries the node's id, sized as its parent: the item's element.
			XmlDocument page = new XmlDocument();
			// The page is a fragment that uses the local prefix without declaring it; the wrapper
			// declares the prefix so the fragment parses.
			page.LoadXml("<Grid xmlns:local=\"local\">" + first.UncompressedXamlPage + "</Grid>");
			// Selects every element with an attribute named ActionInfo.Id, whatever the
			// attribute's prefix.
			XmlElement[] panels = page.SelectNodes("//*[@*[local-name()='ActionInfo.Id']]").Cast<XmlElement>().ToArray();
			Assert.Equal(new[] { "Grid in Border at 0", "StackPanel in Border at 48", "StackPanel in Border at 48" },
				panels.Select(p => p.Name + " in " + p.ParentNode.Name + " at " + ((XmlElement)p.ParentNode).GetAttribute("Canvas.Left")).ToArray());
			Assert.Equal("South: 900 units", panels[2].InnerText);
		}

		[Fact]
		public void BookmarkLinkFindsItsPageInTheDocumentInfoAndThePanelOfItsBookmarkThere()
		{
			RequestCommonInfo info = Open();

			DocumentInfo document = Call<DocumentInfo>(callBack => _proxy.GetDocumentInfoAsync(info, callBack));
			string link = Regex.Match(Call<PageInfo>(callBack => _proxy.GetPageInfoAsync(info, 0, callBack)).UncompressedXamlPage,
				"local:ActionInfo.Value=\"bookmark:([^\"]+)\"").Groups[1].Value;
			PageInfo second = Call<PageInfo>(callBack => _proxy.GetPageInfoAsync(info, 1, callBack));

			// The document manager goes to the page kept under the upper-cased link, the page to the panel of the bookmark.
			Assert.Equal("RegionalNotes", link);
			// Bookmark keys are upper-cased in the document info.
			Assert.Equal(1, document.Bookmark["REGIONALNOTES"]);
			Assert.Contains("<StackPanel local:ActionInfo.Bookmark=\"RegionalNotes\"", second.UncompressedXamlPage);
		}

		[Fact]
		public void SortOfATextBoxIsAnsweredAndTheNextRenderSortsTheOtherWay()
		{
			RequestCommonInfo info = Open();
			string sort = Regex.Match(Call<PageInfo>(callBack => _proxy.GetPageInfoAsync(info, 0, callBack)).UncompressedXamlPage,
				"local:ActionInfo.Value=\"sort:([^\"]+)\"").Groups[1].Value;
			// A sort action names the text box and the direction to apply, separated by a
			// semicolon.
			Assert.Equal("South;Ascending", sort);

			Call<object>(callBack => _proxy.SortAsync(info, "South", SortDirectionEnum.Ascending, exception => callBack(null, exception)));
			Call<object>(callBack => _proxy.RenderWithCultureInfoAsync(info, exception => callBack(null, exception)));

			Assert.Equal("Ascending", _server.Requests.Last(r => r.Key == "Sort").Value.GetElementsByTagName("Direction")[0].InnerText);
			// After an ascending sort, the next render offers the descending one.
			Assert.Contains("\"sort:South;Descending\"", Call<PageInfo>(callBack => _proxy.GetPageInfoAsync(info, 0, callBack)).UncompressedXamlPage);
		}

		[Fact]
		public void PrintingRendersTheReportAsTiffOnThePrintableAreaOfTheSheet()
		{
			RequestCommonInfo info = Open();
			PrintSettings settings = new PrintSettings { PageWidth = 816, PageHeight = 1056, PageLeftMargin = 24, PageRightMargin = 24, PageTopMargin = 48, PageBottomMargin = 48, Dpi = 300 };
			// The sheet is 816 x 1056 at 96 per inch, or 8.5 x 11 in; with these margins the
			// render asks for 8 x 10 in, which at 300 DPI is 2400 x 3000 pixels.
			settings.FixMarginsSettings(96, 96, 96, 24);

			byte[] image = Call<byte[]>(callBack => _proxy.GetPrintableImageSetAsync(info, settings, callBack));

			using (Image pages = Image.FromStream(new MemoryStream(image)))
			{
				Assert.Equal(ImageFormat.Tiff, pages.RawFormat);
				Assert.Equal(2, pages.GetFrameCount(FrameDimension.Page));
				Assert.Equal(new Size(2400, 3000), pages.Size);
			}
			Assert.Equal("TIFF", DeviceInfo("OutputFormat"));
			Assert.Equal("300", DeviceInfo("DpiX"));
			Assert.Equal("8in", DeviceInfo("PageWidth"));
			Assert.Equal("10in", DeviceInfo("PageHeight"));
			Assert.Equal("0.75in", DeviceInfo("MarginLeft"));
			Assert.Equal("0.5in", DeviceInfo("MarginTop"));
			Assert.Equal("0in", DeviceInfo("MarginBottom"));
		}
	}
}
