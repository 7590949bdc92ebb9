using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using GarteTo.ReportingServices.Viewer.Core;
using Xunit;

namespace GarteTo.ReportingServices.Viewer.Server.Tests
{
	public class ReportServiceRemoteTests : IClassFixture<ServiceFixture>
	{
		private readonly ServiceFixture _fixture;
		private readonly IReportService _service;

		public ReportServiceRemoteTests(ServiceFixture fixture)
		{
			_fixture = fixture;
			_service = fixture.Client;
		}

		/// <summary>
		/// Loads the sales report and gives back its execution id; any error fails the test.
		/// </summary>
		private string Load()
		{
			ExceptionDetailBase error;
			ReportExecutionInfo info = _service.LoadReport("/Sales/Summary", null, "en-US", out error);
			Assert.Null(error);
			return info.ExecutionID;
		}

		private string Page(string id, int page)
		{
			ExceptionDetailBase error;
			PageInfo info = _service.GetPageInfo(id, "en-US", page, out error);
			Assert.Null(error);
			Assert.Equal(page, info.PageNumber);
			// Pages travel packed, so the XAML is unpacked to text for the asserts.
			return Packaging.UnpackErrorPackage(new MemoryStream(info.CompresedXamlPage));
		}

		[Fact]
		public void ReportIsRenderedWithTheParameterSetAndServedByPage()
		{
			ExceptionDetailBase error;
			ReportExecutionInfo info = _service.LoadReport("/Sales/Summary", null, "en-US", out error);
			Assert.Null(error);
			Assert.Equal(new[] { "Title", "Year" }, info.Parameters.Select(p => p.Name).ToArray());
			Assert.Equal(ParameterTypeEnum.Integer, info.Parameters[1].Type);
			string id = info.ExecutionID;

			// The value that was set comes back as the parameter's default value.
			info = _service.SetParameters(id, "en-US", new[] { new ReportParameterValue { Name = "Title", Value = "Quarterly figures" } }, "en-US", out error);
			Assert.Null(error);
			Assert.Equal("Quarterly figures", info.Parameters[0].DefaultValues[0]);
			// Render answers with the same execution id.
			Assert.Equal(id, _service.Render(id, "en-US", out error));

			DocumentInfo document = _service.GetDocumentInfo(id, "en-US", out error);
			Assert.Null(error);
			Assert.Equal("Summary", document.Title);
			Assert.Equal(2, document.PagesSizes.Length);
			// Sizes are in 1/96 inch: 816 x 1056 is 8.5 x 11 inches, and a margin of 96 is one
			// inch.
			Assert.Equal(new SizeF(816, 1056), document.PagesSizes[0]);
			Assert.Equal(96, document.MarginLeft, 3);

			// Page numbers count from zero.
			string first = Page(id, 0);
			Assert.Contains(">Quarterly figures 2024</Run>", first);
			Assert.Contains("local:ActionInfo.Value=\"toggle:DetailsToggle\"", first);
			// Without a licence key the service runs as a trial: the extension marks every page.
			Assert.Contains(">Unregistered</TextBlock>", first);
			Assert.Contains(">Regional notes: new stores opened in the North.</Run>", Page(id, 1));
			Assert.DoesNotContain("North grew", first);

			// A toggle shows the hidden text box on the next render.
			Assert.True(_service.ToggleItem(id, "DetailsToggle", out error));
			Assert.Contains(">North grew by 12 percent, South by 4 percent.</Run>", Page(id, 0));
			// The toggle item lies on the first page, numbered 0.
			Assert.Equal(0, _service.ToggleItemPageNumber(id, "en-US", "DetailsToggle", out error));
		}

		[Fact]
		public void PageImagesComeFromTheRestAddressTheXamlNames()
		{
			string id = Load();
			// The XAML escapes the ampersands of the address, so they are restored before
			// comparing and downloading.
			string source = Regex.Match(Page(id, 0), "<Image [^>]*Source=\"([^\"]+)\"").Groups[1].Value.Replace("&amp;", "&");

			// The guid part differs from render to render, so only the prefix is compared.
			Assert.StartsWith(_fixture.ServiceUrl + "/Rest/GetImageStream?id=" + id + "&resourceId=Logo&guid=", source);
			using (Image logo = Image.FromStream(new MemoryStream(new WebClient().DownloadData(source))))
			{
				Assert.Equal(new Size(24, 24), logo.Size);
			}
		}

		/// <summary>
		/// Whether the thumbnail has a pixel of the report's steel blue (the title and the logo are on the first page only).
		/// </summary>
		private static bool HasBlue(byte[] png, Size size)
		{
			using (Bitmap image = new Bitmap(new MemoryStream(png)))
			{
				Assert.Equal(size, image.Size);
				for (int x = 0; x < image.Width; x++)
				{
					// Only the top quarter of the thumbnail is searched.
					for (int y = 0; y < image.Height / 4; y++)
					{
						Color color = image.GetPixel(x, y);
						if (color.B > 150 && color.R < 120)
						{
							return true;
						}
					}
				}
				return false;
			}
		}

		[Fact]
		public void ThumbnailIsThePageTheReportServerDrawsAtTheThumbnailSize()
		{
			string id = Load();
			ExceptionDetailBase error;
			// Here the page number comes first, before the language and the execution id.
			ThumbnailInfo first = _service.GetPageThumbnail(0, "en-US", id, out error);
			Assert.Null(error);
			Assert.Equal(0, first.PageNumber);
			Assert.True(HasBlue(first.ThumbnailImage, new Size(360, 480)));

			ThumbnailInfo second = _service.GetPageThumbnail(1, "en-US", id, out error);
			Assert.Null(error);
			Assert.False(HasBlue(second.ThumbnailImage, new Size(360, 480)));
		}

		[Fact]
		public void SearchGivesTheZeroBasedPageOfTheText()
		{
			string id = Load();
			ExceptionDetailBase error;
			SearchResult result = _service.Find(id, "en-US", new FindOptions { FindText = "regional notes", FromBegining = true }, out error);

			Assert.Null(error);
			Assert.True(result.TextFound);
			// The notes are on the second page, which has index 1.
			Assert.Equal(1, result.PageIndex);
			Assert.False(_service.Find(id, "en-US", new FindOptions { FindText = "not in the report", FromBegining = true }, out error).TextFound);
			// A backward step searches the start location's page alone.
			Assert.False(_service.Find(id, "en-US", new FindOptions { FindText = "regional notes", StartLocation = new SearchResult { PageIndex = 0, EndPageIndex = 0 } }, out error).TextFound);
		}

		[Fact]
		public void ExportIsRenderedByTheReportServerThroughSoapAndRest()
		{
			string id = Load();
			ExceptionDetailBase error;
			Assert.Equal(new[] { ExportsEnum.Image, ExportsEnum.Html }, _service.ListExportsFormats(out error));

			// The viewers' buttons send the format in lower case; IMAGE gives every page, as a TIFF by default.
			string fileName, mimeType;
			byte[] result = _service.ExportToStream(id, "/Sales/Summary", "image", out error, out fileName, out mimeType);
			Assert.Null(error);
			Assert.Equal("Summary.tif", fileName);
			Assert.Equal("image/tiff", mimeType);
			using (Image pages = Image.FromStream(new MemoryStream(result)))
			{
				Assert.Equal(new Size(816, 1056), pages.Size);
				Assert.Equal(2, pages.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page));
			}
			byte[] rest = new WebClient().DownloadData(_fixture.ServiceUrl + "/Rest/Export?id=" + id + "&documentName=%2FSales%2FSummary&format=image");
			// The REST export gives a file of the same length as the SOAP call.
			Assert.Equal(result.Length, rest.Length);
		}

		[Fact]
		public void PrintGivesTheReportAsTheReportServersHtmlThatPrintsItself()
		{
			string id = Load();

			string html = new WebClient().DownloadString(_fixture.ServiceUrl + "/Rest/Print?id=" + id + "&documentName=%2FSales%2FSummary");

			Assert.Contains("<p>Sales Summary 2024</p>", html);
			Assert.Contains("<p>Regional notes: new stores opened in the North.</p>", html);
			Assert.Contains("onload='printPage()'", html);
			// For printing, the report server is asked to render HTML4.0, as read from the last
			// Render request it received.
			Assert.Equal("HTML4.0", _fixture.Server.Requests.Last(r => r.Key == "Render").Value.GetElementsByTagName("Format")[0].InnerText);
		}

		[Fact]
		public void ReportServerErrorsComeBackAsTheServicesErrorDetails()
		{
			ExceptionDetailBase error;
			// A failing call returns null and passes the report server's message back in the error
			// detail.
			Assert.Null(_service.LoadReport("/Sales/Missing", null, "en-US", out error));
			Assert.Equal("The item '/Sales/Missing' cannot be found.", error.Message);

			// The service reads the message of a processing error out of the report server's fault.
			string id = Load();
			Assert.Null(_service.SetParameters(id, "en-US", new[] { new ReportParameterValue { Name = "Year", Value = "soon" } }, "en-US", out error));
			Assert.Equal("The value provided for the report parameter 'Year' is not valid for its type", error.Message);
		}

		[Fact]
		public void UnknownAndExpiredExecutionsComeBackAsErrorDetails()
		{
			// Over SOAP: the details travel as known types of ExceptionDetailBase.
			ExceptionDetailBase error;
			Assert.Null(_service.GetDocumentInfo("nobody", "en-US", out error));
			Assert.IsType<ExecutionOutOfCacheExceptionDetail>(error);

			string id = Load();
			// An execution that the report server has dropped gives ExecutionNotFound, while an id
			// that was never issued gives ExecutionOutOfCache.
			_fixture.Server.ExpireExecution(id);
			Assert.Null(_service.SetParameters(id, "en-US", new ReportParameterValue[0], "en-US", out error));
			Assert.IsType<ExecutionNotFoundExceptionDetail>(error);
		}

		[Fact]
		public void APooledConnectionTakesTheNextCallersCredentials()
		{
			// The pool group is internal, so it is reached by reflection.
			Type group = typeof(ReportServiceRemote).Assembly.GetType("GarteTo.ReportingServices.Viewer.Server.ServiceConnectionPoolGroup");
			object pool = Activator.CreateInstance(group, _fixture.Server.Url);
			NetworkCredential bob = new NetworkCredential("bob", "b");
			// A connection popped for one user and pushed back is the one popped for the next
			// user.
			group.GetMethod("Push").Invoke(pool, new[] { group.GetMethod("Pop").Invoke(pool, new object[] { new NetworkCredential("ann", "a") }) });
			object connection = group.GetMethod("Pop").Invoke(pool, new object[] { bob });
			// The connection carries the very credential object of its latest caller.
			Assert.Same(bob, connection.GetType().GetProperty("Credentials").GetValue(connection, null));
		}
	}
}
