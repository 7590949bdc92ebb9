using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.Export.Html;
using Xunit;

namespace GarteTo.Reporting.Export.Html.Tests
{
	/// <summary>
	/// A report of 40 rows over two pages, each row a text box with a link and a filled box,
	/// exported to HTML through the ExportFilters registry.
	/// </summary>
	public class HtmlExportFilterTests
	{
		private static Document Render()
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
			text.Location = new Vector(300, 0);
			text.Size = new Vector(1200, 100);
			text.Hyperlink = "http://127.0.0.1/rows";
			text.Fill = new SolidFill(Color.Yellow);
			// The angle brackets in the value check that text is HTML-encoded.
			text.DataBindings.Add(new ReportDataBinding("Value", "\"Row <\" + GetData(\"Rows.Id\") + \">\""));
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
			// The template is saved into the slot and rendered against the manager's data sources.
			slot.SaveReport(template);
			return slot.RenderDocument();
		}

		private static ExportFilter FindFilter(string format)
		{
			// Touching the filter type registers its factory.
			new HtmlExportFilter();
			return ExportFilter.ExportFilters.OfType<ExportFilterFactory>().First(f => f.GetFilterFormat() == format).CreateFilter();
		}

		[Fact]
		public void ExportWritesThePagesOfTheRangeWithPlacedEncodedText()
		{
			ExportFilter filter = FindFilter("Html");
			// Only page 2 is exported: it holds row 40 but not row 1.
			filter.PagesRange = "2";
			MemoryStream stream = new MemoryStream();

			filter.Export(Render(), stream);

			string html = Encoding.UTF8.GetString(stream.ToArray());
			Assert.Equal("text/html", filter.MimeType);
			// One page element for the one page in range.
			Assert.Equal(1, Regex.Matches(html, "class=\"page\"").Count);
			Assert.Contains(">Row &lt;40&gt;</a>", html);
			Assert.DoesNotContain("Row &lt;1&gt;", html);
			// 300 report units (1 inch) from the left: 96 pixels; the fill is the cell's colour.
			Assert.Contains("left:96px", html);
			Assert.Contains("bgcolor=\"Yellow\"", html);
			// The text is wrapped in its control's link, opened in a new window.
			Assert.Contains("<a href=\"http://127.0.0.1/rows\" target=\"_blank\">", html);
		}
	}
}
