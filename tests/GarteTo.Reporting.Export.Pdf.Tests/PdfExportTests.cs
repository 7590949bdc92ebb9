using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Pdf;
using GarteTo.Reporting.Export.Tests;
using UglyToad.PdfPig;
using Xunit;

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
