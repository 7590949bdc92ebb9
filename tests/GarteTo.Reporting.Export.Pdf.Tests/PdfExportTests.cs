using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Pdf;
using GarteTo.Reporting.Export.Tests;
using UglyToad.PdfPig;
using Xunit;
using ZXing;

namespace GarteTo.Reporting.Export.Pdf.Tests
{
	public class PdfExportTests
	{
		private static PdfDocument Export(ExportFilter filter, Document document)
		{
			MemoryStream stream = new MemoryStream();
			filter.Export(document, stream);
			return PdfDocument.Open(stream.ToArray());
		}

		[Fact]
		public void ViewersPdfFilterWritesAPageForEachPageWithItsText()
		{
			new PdfExportFilter().Dispose();
			ExportFilter filter = ExportFilter.ExportFilters.OfType<ExportFilterFactory>().Single(f => f.GetFilterFormat() == "Pdf").CreateFilter();
			Assert.Equal("pdf", filter.GetFilterFileExtension());
			Assert.Equal("application/pdf", filter.MimeType);
			Document document = ReportFixture.Render(40);
			Assert.Equal(2, document.Pages.Count);

			using (PdfDocument pdf = Export(filter, document))
			{
				Assert.Equal(2, pdf.NumberOfPages);
				// The report's 1/300 inch become points: a page keeps its size in inches.
				Assert.Equal(document.Pages[0].Size.Width * 72 / 300, pdf.GetPage(1).Width, 0);
				Assert.Equal("Orders", pdf.Information.Title);
				string first = pdf.GetPage(1).Text;
				string second = pdf.GetPage(2).Text;
				Assert.Contains("Order list", first);
				Assert.Contains("Quarter", first);
				Assert.Contains("Customer 31", first);
				Assert.Contains("J\u00fcrgen", first);
				Assert.DoesNotContain("Customer 32", first);
				Assert.Contains("Order list", second);
				Assert.Contains("Customer 40", second);
			}
		}

		[Fact]
		public void LettersStandWhereThePreviousOneEnds()
		{
			using (PdfDocument pdf = Export(new PdfExportFilter(), ReportFixture.Render(3)))
			{
				// Measured in 96-dpi pixels, as libgdiplus answers, the letters overprinted a third of the way along.
				UglyToad.PdfPig.Content.Letter[] letters = pdf.GetPage(1).Letters.ToArray();
				for (int i = 1; i < letters.Length; i++)
					if (letters[i].StartBaseLine.Y == letters[i - 1].StartBaseLine.Y)
						Assert.InRange(letters[i].StartBaseLine.X - letters[i - 1].EndBaseLine.X, -0.5, 200);
				Assert.Subset(new HashSet<string>(pdf.GetPage(1).GetWords().Select(w => w.Text)), new HashSet<string> { "Order", "list", "Quarter", "3", "Customer", "30" });
			}
		}

		[Fact]
		public void BarCodesArePicturesThatDecode()
		{
			Document template = new Document();
			template.Name = "codes";
			Page page = new Page();
			page.Name = "page1";
			template.Pages.Add(page);
			BarCodeType[] types = { BarCodeType.QRCode, BarCodeType.PDF417, BarCodeType.Code128 };
			for (int i = 0; i < types.Length; i++)
			{
				BarCode code = new BarCode();
				code.Name = "code" + i;
				code.Location = new Vector(100, 100 + 800 * i);
				code.Size = new Vector(1500, 700);
				code.CodeType = types[i];
				code.Code = "GT-" + i;
				page.Controls.Add(code);
			}
			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "codes";
			ReportManager.CreateUnlicensedReportManager().Reports.Add(slot);
			slot.SaveReport(template);
			// A BarCode is a Box: it took the Box's adapter, which draws no content.
			using (PdfDocument pdf = Export(new PdfExportFilter(), slot.RenderDocument()))
			{
				string[] decoded = pdf.GetPage(1).GetImages().Select(image =>
				{
					using (Bitmap bitmap = new Bitmap(new MemoryStream(image.RawBytes.ToArray())))
					{
						Result result = new BarcodeReader().Decode(bitmap);
						return result == null ? null : result.Text;
					}
				}).ToArray();
				Assert.Equal(new[] { "GT-0", "GT-1", "GT-2" }, decoded);
			}
		}

		[Fact]
		public void PagesRangeExportsOnlyThosePages()
		{
			Document document = ReportFixture.Render(40);
			PdfExportFilter filter = new PdfExportFilter();
			filter.PagesRange = "2";
			using (PdfDocument pdf = Export(filter, document))
			{
				Assert.Equal(1, pdf.NumberOfPages);
				Assert.Contains("Customer 40", pdf.GetPage(1).Text);
			}
		}

		[Fact]
		public void FontAndCompressionOptionsReachTheWriter()
		{
			Document document = ReportFixture.Render(3);
			PdfExportFilter filter = new PdfExportFilter();
			MemoryStream stream = new MemoryStream();
			filter.Export(document, stream);
			string embedded = System.Text.Encoding.ASCII.GetString(stream.ToArray());
			Assert.Contains("/FontFile2", embedded);
			Assert.DoesNotContain("/FlateDecode", embedded);

			filter.EmbedFonts = false;
			filter.Compress = true;
			stream = new MemoryStream();
			filter.Export(document, stream);
			string plain = System.Text.Encoding.ASCII.GetString(stream.ToArray());
			Assert.DoesNotContain("/FontFile2", plain);
			Assert.Contains("/FlateDecode", plain);
			using (PdfDocument pdf = PdfDocument.Open(stream.ToArray()))
				Assert.Contains("Order list", pdf.GetPage(1).Text);
		}
	}
}
