using System.Data;
using System.IO;
using System.Web;
using System.Web.Mvc;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.WebViewer.Model;
using GarteTo.Reporting.WebViewer.Model.Exceptions;
using GarteTo.Reporting.WebViewer.Server.Cache;
using Xunit;

namespace GarteTo.Reporting.WebViewer.Server.Mvc.Tests
{
	/// <summary>
	/// A controller of the host derives from the base controller and hands it a report service
	/// over a template built with the DOM; the actions answer as the browser client asks.
	/// </summary>
	public class ReportServiceBaseControllerTests
	{
		/// <summary>
		/// Caches the documents in a fixed folder under the temporary path and creates the folder
		/// if it is missing.
		/// </summary>
		private class RowsService : ReportServiceBase
		{
			protected override IReportCache CreateCache()
			{
				string path = Path.Combine(Path.GetTempPath(), "webviewer-mvc-tests");
				Directory.CreateDirectory(path);
				return new FileSystemCache(path);
			}
		}

		private class RowsController : ReportServiceBaseController
		{
			protected override ReportServiceBase CreateReportService()
			{
				RowsService service = new RowsService();
				service.ReportManager = NewManager();
				return service;
			}
		}

		/// <summary>
		/// Overrides nothing, so the controller has no report service to call.
		/// </summary>
		private class EmptyController : ReportServiceBaseController
		{
		}

		/// <summary>
		/// Forty rows of "Row n" in one band, which render on two pages.
		/// </summary>
		private static ReportManager NewManager()
		{
			Document template = new Document();
			template.Name = "rows";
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
			text.DataBindings.Add(new ReportDataBinding("Value", "\"Row \" + GetData(\"Rows.Id\")"));
			detail.Controls.Add(text);
			band.Controls.Add(detail);
			page.Controls.Add(band);

			DataTable rows = new DataTable("Rows");
			rows.Columns.Add("Id", typeof(int));
			for (int i = 1; i <= 40; i++)
				rows.Rows.Add(i);
			ReportManager manager = new ReportManager();
			manager.DataSources.Add("Rows", rows);
			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "rows";
			manager.Reports.Add(slot);
			slot.SaveReport(template);
			return manager;
		}

		[Fact]
		public void ActionsAnswerDocumentInfoPagesAndExports()
		{
			RowsController controller = new RowsController();

			// LoadDocumentInfo renders the report and caches it. Its document id is what the other
			// actions take.
			LoadDocumentInfoResponse info = (LoadDocumentInfoResponse)controller.LoadDocumentInfo(new LoadDocumentInfoRequest() { ReportName = "rows" }).Data;
			string documentId = info.Result.DocumentId;
			LoadPageInfoResponse page = (LoadPageInfoResponse)controller.LoadPageInfo(new LoadPageInfoRequest()
			{
				DocumentId = documentId, PageNumber = 2, CompartabilitySettings = new HtmlRenderingCompartabilitySettings()
			}).Data;
			FileStreamResult export = controller.Export(documentId, "html");

			Assert.Equal(2, info.Result.Pages.Count);
			Assert.Contains(">Row 40<", page.Result.PageContent);
			Assert.Equal("text/html", export.ContentType);
			Assert.Contains(">Row 1<", new StreamReader(export.FileStream).ReadToEnd());
			Assert.Equal("image/png", controller.GetThumbnailImage(documentId, 1, 90, 120).ContentType);
			Assert.Equal("image/png", controller.Export(documentId, "png").ContentType);
			// A format with no export filter still answers, with the generic binary content type.
			Assert.Equal("application/octet-stream", controller.Export(documentId, "doc").ContentType);
		}

		[Fact]
		public void ImageOfAnUnknownDocumentIsNotFound()
		{
			// An image of a document that is not in the cache is answered with HTTP 404.
			HttpException exception = Assert.Throws<HttpException>(() => new RowsController().GetImage("lost", 1, 0));

			Assert.Equal(404, exception.GetHttpCode());
		}

		[Fact]
		public void ControllerWithoutServiceFailsWithReportServiceNull()
		{
			// With no report service, the action throws, typed as ReportServiceNull.
			NullReportServiceException exception = Assert.Throws<NullReportServiceException>(() => new EmptyController().FindText(new FindTextRequest()));

			Assert.Equal(ExceptionType.ReportServiceNull, exception.ExceptionType);
		}
	}
}
