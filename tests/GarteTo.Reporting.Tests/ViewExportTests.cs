using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.Export.Graph;
using GarteTo.Reporting.View;
using Xunit;

namespace GarteTo.Reporting.Tests
{
	/// <summary>
	/// A rendered report of 60 rows (three pages) is exported, searched in the viewer and printed
	/// through a print preview.
	/// </summary>
	public class ViewExportTests
	{
		private static Document RenderRows()
		{
			InlineReportSlot slot;
			return RenderRows(out slot);
		}

		internal static Document RenderRows(out InlineReportSlot slot)
		{
			Page page;
			Document template = RenderTests.NewTemplate(out page);
			DataBand band = RenderTests.NewBand<DataBand>("rows", 0, 1000);
			band.DataSource = "Rows";
			Detail detail = RenderTests.NewBand<Detail>("detail", 0, 100);
			TextBox text = RenderTests.NewTextBox("name", 0, 1200, 100, "\"Row \" + GetData(\"Rows.Id\")");
			text.Font = new GarteTo.Framework.Drawing.FontDescriptor("Arial", 24);
			detail.Controls.Add(text);
			band.Controls.Add(detail);
			page.Controls.Add(band);

			DataTable rows = new DataTable("Rows");
			rows.Columns.Add("Id", typeof(int));
			// Ids run from 1 to 60, one detail row each.
			for (int i = 1; i <= 60; i++)
				rows.Rows.Add(i);
			ReportManager manager = ReportManager.CreateUnlicensedReportManager();
			manager.DataSources.Add("Rows", rows);
			slot = RenderTests.NewSlot(manager, "rows", template);
			return slot.RenderDocument();
		}

		private static int DarkPixels(Bitmap bitmap, Rectangle area)
		{
			int dark = 0;
			// A brightness below 0.5 counts as dark, that is, as drawn text.
			for (int x = area.Left; x < area.Right; x++)
				for (int y = area.Top; y < area.Bottom; y++)
					if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
						dark++;
			return dark;
		}

		private static Point FirstDarkPixel(Bitmap bitmap)
		{
			// Starts at the bitmap size, so that size comes back when no dark pixel is found. Only
			// the top quarter is scanned. X and Y are minimised separately, giving the top-left
			// corner of the dark area.
			Point first = new Point(bitmap.Width, bitmap.Height);
			for (int x = 0; x < bitmap.Width; x++)
				for (int y = 0; y < bitmap.Height / 4; y++)
					if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
					{
						first.X = Math.Min(first.X, x);
						first.Y = Math.Min(first.Y, y);
					}
			return first;
		}

		[Fact]
		public void PagesAreExportedToPngFilesAndBmpStreamWithTheirTextDrawn()
		{
			Document document = RenderRows();
			Assert.Equal(2, document.Pages.Count);
			string dir = Path.Combine(Path.GetTempPath(), "view_export_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				PngExportFilter png = new PngExportFilter();
				png.Export(document, Path.Combine(dir, "rows.png"));
				// Page units are scaled by 96/300 to pixels. For example, a width of 2550 units
				// gives 816 pixels.
				Size expected = new Size((int)Math.Round(document.Pages[0].Size.Width * 96 / 300), (int)Math.Round(document.Pages[0].Size.Height * 96 / 300));
				for (int i = 1; i <= 2; i++)
				{
					// Each page is written to its own file, named rows_1.png, rows_2.png, and so
					// on.
					using (Bitmap image = new Bitmap(Path.Combine(dir, "rows_" + i + ".png")))
					{
						Assert.Equal(expected, image.Size);
						// The rows' text lies in the left 1200 units (384 pixels) of the page.
						Assert.True(DarkPixels(image, new Rectangle(0, 0, 384, image.Height / 8)) > 20);
						// Nothing is drawn between pixels 450 and 750.
						Assert.Equal(0, DarkPixels(image, new Rectangle(450, 0, 300, image.Height / 8)));
					}
				}

				BitmapExportFilter bmp = new BitmapExportFilter();
				// "2-2" exports page 2 alone.
				bmp.PagesRange = "2-2";
				MemoryStream stream = new MemoryStream();
				bmp.Export(document, stream);
				stream.Position = 0;
				// A BMP stream begins with the byte 'B'.
				Assert.Equal((byte)'B', stream.ToArray()[0]);
				using (Bitmap image = new Bitmap(stream))
				{
					Assert.Equal(expected, image.Size);
					Assert.True(DarkPixels(image, new Rectangle(0, 0, 384, image.Height / 8)) > 20);
				}
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void RegistryFindsFilterByFormatAndPageRangeIsChecked()
		{
			ExportFilterFactory factory = ExportFilter.ExportFilters.OfType<ExportFilterFactory>().Single(f => f.GetFilterFormat() == "PNG");
			ExportFilter filter = factory.CreateFilter();
			Assert.IsType<PngExportFilter>(filter);
			Assert.Equal("image/png", filter.MimeType);
			Assert.Equal("png", filter.GetFilterFileExtension());
			Assert.Contains(ExportFilter.ExportFilters.OfType<ExportFilterFactory>(), f => f.CreateFilter() is TiffExportFilter);

			// Letters and page 0 throw FormatException, and after each failed set the value is
			// still empty.
			Assert.Throws<FormatException>(() => filter.PagesRange = "1,a-3");
			Assert.Throws<FormatException>(() => filter.PagesRange = "0-2");
			Assert.Equal(string.Empty, filter.PagesRange);
		}

		[Fact]
		public void FindTextLocatesControlOnItsPageAndGoesOn()
		{
			Document document = RenderRows();
			ReportViewer viewer = new ReportViewer.UnlicensedReportViewer();
			viewer.Size = new Size(600, 500);
			viewer.ViewMode = ViewMode.SinglePage;
			viewer.Document = document;

			FindTextArgument argument = new FindTextArgument();
			// The lower-case text still finds "Row 45". It lies on the second page, and the viewer
			// turns to that page.
			argument.FindText = "row 45";
			ReportControl found = viewer.FindText(argument);
			Assert.Equal("Row 45", ((TextBox)found).Text);
			Assert.Same(document.Pages[1], found.Page);
			Assert.Equal(1, viewer.PageIndex);

			argument.Options.MatchCase = true;
			argument.FindScope = FindScope.FromBegin;
			Assert.Null(viewer.FindText(argument));

			argument.Options.MatchCase = false;
			argument.FindText = "Row 1";
			argument.FindScope = FindScope.FromBegin;
			Assert.Equal("Row 1", ((TextBox)viewer.FindText(argument)).Text);
			argument.FindScope = FindScope.FromCurrent;
			// FromCurrent goes on after "Row 1". "Row 10" contains "Row 1", so it is the next
			// match, and it is still on the first page.
			Assert.Equal("Row 10", ((TextBox)viewer.FindText(argument)).Text);
			Assert.Equal(0, viewer.PageIndex);
		}

		[Fact]
		public void PreviewFormPagesAndZoomsThroughTheViewerActions()
		{
			InlineReportSlot slot;
			RenderRows(out slot);
			using (PreviewForm form = new PreviewForm(slot))
			{
				ReportViewer viewer = form.ReportViewer;
				Assert.Equal("report - Preview report", form.Text);
				Assert.Equal(0, viewer.PageIndex);
				// On the first page PrevPage is disabled, and on the last page NextPage is.
				Assert.False(viewer.Actions[ReportViewerActions.PrevPage].Enabled);

				viewer.Actions[ReportViewerActions.NextPage].ExecuteAction();
				Assert.Equal(1, viewer.PageIndex);
				Assert.False(viewer.Actions[ReportViewerActions.NextPage].Enabled);
				viewer.Actions[ReportViewerActions.Backwards].ExecuteAction();
				Assert.Equal(0, viewer.PageIndex);
				viewer.Actions[ReportViewerActions.Forward].ExecuteAction();
				Assert.Equal(1, viewer.PageIndex);

				viewer.Actions["Zoom200"].ExecuteAction();
				Assert.Equal(new Zoom(2), viewer.Zoom);
				viewer.Actions[ReportViewerActions.WholePage].ExecuteAction();
				Assert.Equal(ZoomMode.WholePage, viewer.Zoom.Mode);
				// The whole-page zoom shrinks the page below scale 1 and keeps the current page.
				Assert.True(viewer.Zoom.Scale < 1);
				Assert.Equal(1, viewer.PageIndex);
			}
		}

		[Fact]
		public void SinglePageViewOfADocumentWithoutPagesTakesTheWholePageZoom()
		{
			ReportViewer viewer = new ReportViewer.UnlicensedReportViewer();
			viewer.ViewMode = ViewMode.SinglePage;
			viewer.Document = new Document();
			// The whole-page mode holds even with no page to fit.
			viewer.Zoom = new Zoom(ZoomMode.WholePage, 1);
			Assert.Equal(ZoomMode.WholePage, viewer.Zoom.Mode);
		}

		[Fact]
		public void PrintPreviewPrintsTheChosenPagesWithText()
		{
			Document document = RenderRows();
			ReportViewer viewer = new ReportViewer.UnlicensedReportViewer();
			viewer.Document = document;
			using (ReportPrintDocument print = viewer.CreatePrintDocument())
			{
				PreviewPrintController preview = new PreviewPrintController();
				print.PrintController = preview;
				// Pages 2 to 5 are asked for, but only page 2 exists, so a single page is printed.
				print.PrinterSettings.PrintRange = PrintRange.SomePages;
				print.PrinterSettings.FromPage = 2;
				print.PrinterSettings.ToPage = 5;
				print.Print();
				PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
				Assert.Single(pages);
				// The preview page (100 dpi) holds the page where an export at 100 dpi draws it.
				PngExportFilter png = new PngExportFilter();
				png.Resolution = 100;
				using (Bitmap image = new Bitmap(pages[0].Image))
				using (Bitmap exported = png.RenderPage(document.Pages[1]))
				{
					Point first = FirstDarkPixel(exported);
					Assert.True(DarkPixels(image, new Rectangle(0, 0, image.Width / 2, image.Height / 8)) > 20);
					// The export's first dark pixel marks where the text begins. The printed
					// preview must place it within 2 pixels of that point.
					Assert.InRange(FirstDarkPixel(image).X, first.X - 2, first.X + 2);
					Assert.InRange(FirstDarkPixel(image).Y, first.Y - 2, first.Y + 2);
				}
			}
		}
	}
}
