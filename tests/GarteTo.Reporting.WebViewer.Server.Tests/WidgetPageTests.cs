using System.Drawing;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.WebViewer.Model;
using Xunit;

namespace GarteTo.Reporting.WebViewer.Server.Tests
{
	/// <summary>
	/// A Widget report control on a page of the web viewer: the page's HTML shows it as a picture
	/// that the service draws.
	/// </summary>
	public class WidgetPageTests
	{
		/// <summary>
		/// Gives the service a cache in the temp folder and a fixed URL, so the image link expected
		/// in the page HTML can be written out in full.
		/// </summary>
		private class WidgetReportService : ReportServiceBase
		{
			protected override Cache.IReportCache CreateCache()
			{
				string path = Path.Combine(Path.GetTempPath(), "webviewer-tests");
				// CreateDirectory does nothing if the folder already exists, so repeated runs
				// reuse it.
				Directory.CreateDirectory(path);
				return new Cache.FileSystemCache(path);
			}

			protected override string GetReportServiceUrl()
			{
				return "http://127.0.0.1/ReportService";
			}
		}

		[Fact]
		public void WidgetIsServedAsThePictureOfItsInstrument()
		{
			Document template = new Document();
			template.Name = "gauge";
			Page page = new Page();
			template.Pages.Add(page);
			Widget widget = new Widget();
			widget.Name = "widget";
			widget.Size = new Vector(300, 300);
			// The instrument is as large as the widget, so the dial fills the whole picture.
			widget.Instrument.Size = new Vector(300, 300);
			GarteTo.Instrumentation.Model.Ellipse dial = new GarteTo.Instrumentation.Model.Ellipse();
			dial.Fill = new SolidFill(Color.Red);
			widget.Instrument.Elements.Add(dial);
			page.Controls.Add(widget);
			ReportManager manager = new ReportManager();
			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "gauge";
			manager.Reports.Add(slot);
			slot.SaveReport(template);
			WidgetReportService service = new WidgetReportService();
			service.ReportManager = manager;

			string documentId = service.LoadDocumentInfo(new LoadDocumentInfoRequest() { ReportName = "gauge" }).Result.DocumentId;
			string html = service.LoadPageInfo(new LoadPageInfoRequest()
			{
				DocumentId = documentId, PageNumber = 1, CompartabilitySettings = new HtmlRenderingCompartabilitySettings()
			}).Result.PageContent;

			// The link is the service URL plus GetImage. controlIndex is 0 because the widget is
			// the page's only control.
			Assert.Contains("<img src=\"http://127.0.0.1/ReportService/GetImage?documentId=" + documentId + "&pageNumber=1&controlIndex=0\"", html);
			using (Bitmap image = new Bitmap(service.GetImage(documentId, 1, 0)))
			{
				// 300 units, 96 pixels: red in the middle of the dial, nothing in its corners.
				Assert.Equal(Color.Red.ToArgb(), image.GetPixel(48, 48).ToArgb());
				// The corners lie outside the ellipse and must stay fully transparent.
				Assert.Equal(0, image.GetPixel(2, 2).A);
			}
		}
	}
}
