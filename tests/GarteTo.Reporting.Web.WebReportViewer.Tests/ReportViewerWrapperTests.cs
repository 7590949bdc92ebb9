using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.View;
using GarteTo.Reporting.Web.WebReportViewer;
using Xunit;

namespace GarteTo.Reporting.Web.WebReportViewer.Tests
{
	public class ReportViewerWrapperTests
	{
		/// <summary>
		/// The page sets the address of a template: the wrapper's viewer shows the report rendered from it,
		/// and the export formats the wrapper brings (PDF, HTML) are offered for it.
		/// </summary>
		[Fact]
		public void DocumentUrlRendersTheTemplateIntoTheViewerAndItExportsAsHtmlAndPdf()
		{
			Document template = new Document();
			template.Name = "greeting";
			Page page = new Page();
			page.Name = "page1";
			template.Pages.Add(page);
			TextBox text = new TextBox();
			text.Name = "text";
			text.Location = new Vector(100, 100);
			text.Size = new Vector(1500, 100);
			text.Font = new FontDescriptor("Arial", 12);
			text.DataBindings.Add(new ReportDataBinding("Value", "\"Hello from the web page\""));
			page.Controls.Add(text);
			// A new name for each run keeps concurrent runs from sharing the template file. The
			// finally block deletes it.
			string path = Path.Combine(Path.GetTempPath(), "webreportviewer-" + Guid.NewGuid().ToString("N") + ".xml");
			XSerializationManager.Write(template, path);
			try
			{
				using (ReportViewerWrapper wrapper = new ReportViewerWrapper())
				{
					// The wrapper hosts its ReportViewer as its first control.
					ReportViewer viewer = (ReportViewer)wrapper.Controls[0];
					ManualResetEvent shown = new ManualResetEvent(false);
					// The viewer can reset its view before any document is loaded, so only a reset
					// with a document signals. Loading happens off this thread, which is why the
					// test waits up to 30 s.
					viewer.OnResetView += delegate { if (viewer.Document != null) shown.Set(); };
					// The template is given as a file URI built from the temporary path.
					wrapper.DocumentUrl = new Uri(path).AbsoluteUri;
					Assert.True(shown.WaitOne(30000));
					Assert.Equal(1, viewer.Document.Pages.Count);

					// The filters are picked by format name among the registered factories, and
					// each export gets a new filter.
					ExportFilterFactory[] factories = ExportFilter.ExportFilters.OfType<ExportFilterFactory>().ToArray();
					ExportFilter html = factories.First(f => f.GetFilterFormat() == "Html").CreateFilter();
					MemoryStream stream = new MemoryStream();
					html.Export(viewer.Document, stream);
					Assert.Contains("Hello from the web page", Encoding.UTF8.GetString(stream.ToArray()));
					ExportFilter pdf = factories.First(f => f.GetFilterFormat() == "Pdf").CreateFilter();
					stream = new MemoryStream();
					pdf.Export(viewer.Document, stream);
					Assert.StartsWith("%PDF", Encoding.ASCII.GetString(stream.ToArray(), 0, 4));
				}
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
