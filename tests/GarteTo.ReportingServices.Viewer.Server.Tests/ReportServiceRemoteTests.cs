using System;
using System.Linq;
using System.ServiceModel;
using System.Xml;
using GarteTo.ReportingServices.Viewer.Core;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using Xunit;

namespace GarteTo.ReportingServices.Viewer.Server.Tests
{
	/// <summary>
	/// Shared for the class: the stand-in report server and the report service self-hosted on 127.0.0.1.
	/// </summary>
	public class ServiceFixture : IDisposable
	{
		public const string ServiceUrl = "http://127.0.0.1:18766/ReportService";

		public readonly ReportServerListener Server = new ReportServerListener();
		public readonly ServiceHost Host;
		public readonly IReportService Client;

		public ServiceFixture()
		{
			DocumentEx document = new DocumentEx("Sales", 816f, 1056f);
			document.Pages[1] = new PageInfoEx { DocumentId = document.DocumentId, PageNumber = 1, XamlPage = new byte[] { 60, 47, 62 } };
			document.Pages[2] = new PageInfoEx { DocumentId = document.DocumentId, PageNumber = 2, XamlPage = new byte[] { 60, 47, 62 } };
			document.ToggleDictionary["toggle1"] = 2;
			Server.Document = document;

			// Without a licence key the service's constructor leaves the thumbnail size unset: the host sets it.
			SelfHostedReportService service = new SelfHostedReportService();
			service.ThumbnailSize = new ThumbnailSize(90, 120);
			Host = new ServiceHost(service, new Uri(ServiceUrl));
			Host.AddServiceEndpoint(typeof(IReportService), new BasicHttpBinding { MaxReceivedMessageSize = 1 << 24 }, "");
			ChannelFactory<IReportService> factory = new ChannelFactory<IReportService>(new BasicHttpBinding { MaxReceivedMessageSize = 1 << 24 }, ServiceUrl);
			Host.Open();
			Client = factory.CreateChannel();
		}

		public void Dispose()
		{
			Host.Close();
			Server.Dispose();
		}
	}

	public class ReportServiceRemoteTests : IClassFixture<ServiceFixture>
	{
		private readonly ReportServerListener _server;
		private readonly IReportService _service;

		public ReportServiceRemoteTests(ServiceFixture fixture)
		{
			_server = fixture.Server;
			_service = fixture.Client;
			lock (_server.Requests)
			{
				_server.Requests.Clear();
			}
			_server.ExpiredExecutions.Clear();
		}

		[Fact]
		public void LoadReportStartsAnExecutionOnTheReportServer()
		{
			ExceptionDetailBase error;
			ReportExecutionInfo info = _service.LoadReport("/Sales/Summary", null, "en-US", out error);

			Assert.Null(error);
			Assert.StartsWith("exec-", info.ExecutionID);
			Assert.Equal("/Sales/Summary", info.ReportName);
			Assert.Equal(1, _server.Count("LoadReport"));
		}

		[Fact]
		public void DocumentIsRenderedOnceThroughTheViewerExtensionAndServedByPage()
		{
			ExceptionDetailBase error;
			string id = _service.LoadReport("/Sales/Summary", null, "en-US", out error).ExecutionID;

			DocumentInfo info = _service.GetDocumentInfo(id, "en-US", out error);
			Assert.Null(error);
			Assert.Equal("Sales", info.Title);
			Assert.Equal(2, info.PagesSizes.Length);
			Assert.Equal(1056f, info.PagesSizes[1].Height);

			PageInfo page = _service.GetPageInfo(id, "en-US", 2, out error);
			Assert.Null(error);
			Assert.Equal(2, page.PageNumber);
			Assert.NotEmpty(page.CompresedXamlPage);
			Assert.Equal(2, _service.ToggleItemPageNumber(id, "en-US", "toggle1", out error));

			// Pages and the document info come from the cached document: one render for all.
			Assert.Equal(1, _server.Count("Render"));
			XmlDocument render = _server.Requests.First(r => r.Key == "Render").Value;
			Assert.Equal("XAML", render.GetElementsByTagName("Format")[0].InnerText);
			Assert.Equal(id, render.GetElementsByTagName("ExecutionID")[0].InnerText);
		}

		[Fact]
		public void ThumbnailIsThePageImageScaledToTheThumbnailSize()
		{
			ExceptionDetailBase error;
			string id = _service.LoadReport("/Sales/Summary", null, "en-US", out error).ExecutionID;
			ThumbnailInfo thumbnail = _service.GetPageThumbnail(2, "en-US", id, out error);

			Assert.Null(error);
			Assert.Equal(2, thumbnail.PageNumber);
			using (System.Drawing.Image image = System.Drawing.Image.FromStream(new System.IO.MemoryStream(thumbnail.ThumbnailImage)))
			{
				Assert.Equal(90, image.Width);
				Assert.Equal(120, image.Height);
			}
			XmlDocument deviceInfo = new XmlDocument();
			deviceInfo.LoadXml(_server.Requests.First(r => r.Key == "Render").Value.GetElementsByTagName("DeviceInfo")[0].InnerText);
			// The viewers index pages from 0, the report server counts them from 1.
			Assert.Equal("3", deviceInfo.DocumentElement["StartPage"].InnerText);
		}

		[Fact]
		public void ExportIsRenderedByTheServerAndNamedAfterTheReport()
		{
			ExceptionDetailBase error;
			string id = _service.LoadReport("/Sales/Summary", null, "en-US", out error).ExecutionID;
			string fileName, mimeType;
			byte[] result = _service.ExportToStream(id, "/Sales/Summary", "PDF", out error, out fileName, out mimeType);

			Assert.Null(error);
			Assert.Equal("PDF", System.Text.Encoding.ASCII.GetString(result));
			Assert.Equal("Summary.pdf", fileName);
			Assert.Equal("application/pdf", mimeType);
		}

		[Fact]
		public void RenderingWithoutALicenceKeyAsksForTheTrialMark()
		{
			ExceptionDetailBase error;
			string id = _service.LoadReport("/Sales/Summary", null, "en-US", out error).ExecutionID;
			_service.GetDocumentInfo(id, "en-US", out error);

			XmlDocument deviceInfo = new XmlDocument();
			deviceInfo.LoadXml(_server.Requests.First(r => r.Key == "Render").Value.GetElementsByTagName("DeviceInfo")[0].InnerText);
			Assert.Equal("True", deviceInfo.DocumentElement["IsTrialLicense"].InnerText);
			Assert.Equal(ServiceFixture.ServiceUrl, deviceInfo.DocumentElement["WCFServiceUrl"].InnerText);
		}

		[Fact]
		public void UnknownAndExpiredExecutionsComeBackAsErrorDetails()
		{
			// Over SOAP: the details travel as known types of ExceptionDetailBase.
			IReportService service = _service;
			ExceptionDetailBase error;
			Assert.Null(service.GetDocumentInfo("nobody", "en-US", out error));
			Assert.IsType<ExecutionOutOfCacheExceptionDetail>(error);

			string id = service.LoadReport("/Sales/Summary", null, "en-US", out error).ExecutionID;
			_server.ExpiredExecutions.Add(id);
			Assert.Null(service.SetParameters(id, "en-US", new ReportParameterValue[0], "en-US", out error));
			Assert.IsType<ExecutionNotFoundExceptionDetail>(error);
		}

		[Fact]
		public void ExportFormatsAreTheServersExtensionsTheViewerKnows()
		{
			ExceptionDetailBase error;
			ExportsEnum[] formats = _service.ListExportsFormats(out error);

			Assert.Null(error);
			Assert.Equal(new[] { ExportsEnum.Pdf, ExportsEnum.Excel, ExportsEnum.Html }, formats);
		}
	}
}
