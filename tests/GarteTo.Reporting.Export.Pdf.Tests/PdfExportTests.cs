using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Pdf;
using GarteTo.Reporting.Export.Tests;
using UglyToad.PdfPig.Exceptions;
using UglyToad.PdfPig;
using Xunit;
using ZXing;

namespace GarteTo.Reporting.Export.Pdf.Tests
{
	public class PdfExportTests
	{
		/// <summary>
		/// Writes the whole document to memory and opens it with PdfPig. ToArray returns every
		/// written byte whatever the stream position, so no rewind is needed. The caller owns and
		/// disposes the returned PdfDocument.
		/// </summary>
		private static PdfDocument Export(ExportFilter filter, Document document)
		{
			MemoryStream stream = new MemoryStream();
			filter.Export(document, stream);
			return PdfDocument.Open(stream.ToArray());
		}

		[Fact]
		public void ViewersPdfFilterWritesAPageForEachPageWithItsText()
		{
			// The filter type is used once before the registry is searched, so its factory is
			// listed when Single looks for it. Single throws unless exactly one "Pdf" factory is
			// found.
			new PdfExportFilter().Dispose();
			ExportFilter filter = ExportFilter.ExportFilters.OfType<ExportFilterFactory>().Single(f => f.GetFilterFormat() == "Pdf").CreateFilter();
			Assert.Equal("pdf", filter.GetFilterFileExtension());
			Assert.Equal("application/pdf", filter.MimeType);
			// The fixture fits 31 orders on the first page, so 40 rows give two pages with rows 32
			// to 40 on the second. That is why "Customer 31" is on page 1 and "Customer 32" is
			// not.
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
				// Row 2 is named "Jürgen", so non-ASCII text must come through the embedded font
				// as readable text.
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
				// Only letters on the same baseline are compared, since X starts over on each new
				// line. A gap below -0.5 points means a letter overprints its neighbour.
				for (int i = 1; i < letters.Length; i++)
					if (letters[i].StartBaseLine.Y == letters[i - 1].StartBaseLine.Y)
						Assert.InRange(letters[i].StartBaseLine.X - letters[i - 1].EndBaseLine.X, -0.5, 200);
				// Render(3) ends with "Customer 3" and amount 30. Each must come out as a separate
				// word, not glued to the next cell.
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
				// Codes 700 units high placed 800 apart leave 100 units (1/3 inch) between them,
				// so each image holds one code. The Equal below also requires the images to come
				// in this order.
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
						// A null result stands for "not decoded", so the Equal shows which code
						// failed.
						return result == null ? null : result.Text;
					}
				}).ToArray();
				Assert.Equal(new[] { "GT-0", "GT-1", "GT-2" }, decoded);
			}
		}

		[Fact]
		public void ControlNarrowerThanOneUnitDoesNotStopTheExport()
		{
			Document document = ReportFixture.Render(3);
			BarCode code = new BarCode();
			code.Location = new Vector(100, 100);
			// Half of one 1/300-inch unit wide. The test only requires that the rest of the page
			// is still written.
			code.Size = new Vector(0.5, 700);
			code.Code = "GT";
			document.Pages[0].Controls.Add(code);
			using (PdfDocument pdf = Export(new PdfExportFilter(), document))
				Assert.Contains("Order list", pdf.GetPage(1).Text);
		}

		[Fact]
		public void RichTextStandsAtItsPlace()
		{
			Document document = ReportFixture.Render(3);
			RichText text = new RichText();
			text.Location = new Vector(600, 2400);
			text.Size = new Vector(900, 200);
			text.Text = "Zebra";
			document.Pages[0].Controls.Add(text);
			using (PdfDocument pdf = Export(new PdfExportFilter(), document))
			{
				UglyToad.PdfPig.Content.Letter zed = pdf.GetPage(1).Letters.First(l => l.Value == "Z");
				// 600 and 2400 units of 1/300 inch are 144 and 576 points from the top left.
				Assert.InRange(zed.StartBaseLine.X, 144, 144 + 24);
				Assert.InRange(pdf.GetPage(1).Height - zed.StartBaseLine.Y, 576, 576 + 48);
			}
		}

		[Fact]
		public void PagesRangeExportsOnlyThosePages()
		{
			Document document = ReportFixture.Render(40);
			PdfExportFilter filter = new PdfExportFilter();
			// Page numbers are one-based. Page 2 holds rows 32 to 40.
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
			// ASCII decoding is enough here, since only dictionary key names are searched.
			string embedded = System.Text.Encoding.ASCII.GetString(stream.ToArray());
			// By default TrueType fonts are embedded (/FontFile2) and no stream is compressed
			// (/FlateDecode).
			Assert.Contains("/FontFile2", embedded);
			Assert.DoesNotContain("/FlateDecode", embedded);

			// The same filter instance is reused, so the options are read again at each Export.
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

		[Fact]
		public void SecurityLevelEncryptsSoThatOnlyThePasswordsOpenWithThePermissionsSet()
		{
			Document document = ReportFixture.Render(3);
			PdfExportFilter filter = new PdfExportFilter();
			filter.SecurityLevel = SecurityLevel.High128RC4;
			filter.UserPassword = "secret";
			filter.ChangePermissionsPassword = "owner";
			filter.AllowPrinting = true;
			filter.AllowCopyingContent = true;
			MemoryStream stream = new MemoryStream();
			filter.Export(document, stream);
			string raw = Encoding.GetEncoding("iso-8859-1").GetString(stream.ToArray());
			// Print (4, 2048) and copy (16, 512) on the reserved bits of revision 3.
			Assert.Contains("/V 2 /R 3 /Length 128", raw);
			// With the int cast the value is negative: 0xFFFFFAD4, written as -1324.
			Assert.Contains("/P " + unchecked((int)0xFFFFF0C0 | 4 | 2048 | 16 | 512), raw);
			Assert.DoesNotContain("(Adobe)", raw);
			// Without a password, or with a wrong one, PdfPig refuses the file. Both the user and
			// the owner password open it.
			Assert.Throws<PdfDocumentEncryptedException>(() => PdfDocument.Open(stream.ToArray()));
			Assert.Throws<PdfDocumentEncryptedException>(() => PdfDocument.Open(stream.ToArray(), new ParsingOptions { Password = "wrong" }));
			foreach (string password in new[] {"secret", "owner"})
				using (PdfDocument pdf = PdfDocument.Open(stream.ToArray(), new ParsingOptions { Password = password }))
				{
					Assert.Equal("Orders", pdf.Information.Title);
					Assert.Contains("Order list", pdf.GetPage(1).Text);
				}

			filter.SecurityLevel = SecurityLevel.Bit40;
			filter.AllowPrinting = false;
			filter.AllowCommenting = true;
			filter.ChangePermissionsPassword = "";
			filter.Compress = true;
			stream = new MemoryStream();
			filter.Export(document, stream);
			raw = Encoding.GetEncoding("iso-8859-1").GetString(stream.ToArray());
			Assert.Contains("/V 1 /R 2", raw);
			// No print bit this time: 0xFFFFFFC0 | 48 is 0xFFFFFFF0, written as -16.
			Assert.Contains("/P " + unchecked((int)0xFFFFFFC0 | 16 | 32), raw);
			// Compression and 40-bit encryption together must still decrypt.
			using (PdfDocument pdf = PdfDocument.Open(stream.ToArray(), new ParsingOptions { Password = "secret" }))
				Assert.Contains("Customer 3", pdf.GetPage(1).Text);
		}

		[Fact]
		public void ReuseImageWritesAPictureRepeatedOnThePagesOnce()
		{
			Document document = ReportFixture.Render(40);
			foreach (Page page in document.Pages)
			{
				// Each page gets its own Bitmap object with the same pixels. Finding one image
				// object for both pages means reuse goes by content, not by instance.
				Bitmap logo = new Bitmap(40, 20);
				logo.SetResolution(96, 96);
				using (Graphics graphics = Graphics.FromImage(logo))
					graphics.FillEllipse(Brushes.Blue, 0, 0, 40, 20);
				Picture picture = new Picture();
				picture.Location = new Vector(1800, 0);
				picture.Size = new Vector(400, 200);
				picture.Image = logo;
				page.Controls.Add(picture);
			}
			PdfExportFilter filter = new PdfExportFilter();
			Assert.Equal(1, CountImages(filter, document));
			filter.ReuseImage = false;
			Assert.Equal(2, CountImages(filter, document));
		}

		private static int CountImages(PdfExportFilter filter, Document document)
		{
			MemoryStream stream = new MemoryStream();
			filter.Export(document, stream);
			using (PdfDocument pdf = PdfDocument.Open(stream.ToArray()))
				Assert.Single(pdf.GetPage(2).GetImages());
			// Counts image objects in the whole file rather than per page: 1 shared, or one for
			// each of the 2 pages.
			return Regex.Matches(Encoding.GetEncoding("iso-8859-1").GetString(stream.ToArray()), "/Subtype /Image").Count;
		}

		[Fact]
		public void CustomFontFolderGivesTheFontsOfItsFamilies()
		{
			// A copy of DejaVu Serif renamed GarteT Serif, in a subfolder: no installed font has
			// the family, so fontconfig would give the default sans serif font.
			ProcessStartInfo info = new ProcessStartInfo("fc-match", "-f %{file} \"DejaVu Serif\"");
			// .NET requires UseShellExecute to be false for RedirectStandardOutput.
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			string serif;
			using (Process process = Process.Start(info))
				serif = process.StandardOutput.ReadToEnd();
			Encoding latin1 = Encoding.GetEncoding("iso-8859-1");
			// Latin-1 maps each byte to one char and back, so only the replaced bytes change. The
			// UTF-16BE copies in the name table are replaced too. Both names are 6 letters, so
			// table lengths and offsets stay put.
			string font = latin1.GetString(File.ReadAllBytes(serif)).Replace("DejaVu", "GarteT")
				.Replace(latin1.GetString(Encoding.BigEndianUnicode.GetBytes("DejaVu")), latin1.GetString(Encoding.BigEndianUnicode.GetBytes("GarteT")));
			// A random folder name keeps runs from sharing files.
			string folder = Path.Combine(Path.GetTempPath(), "pdf-font-folder-" + Path.GetRandomFileName());
			Directory.CreateDirectory(Path.Combine(folder, "serif"));
			File.WriteAllBytes(Path.Combine(folder, "serif", "renamed.ttf"), latin1.GetBytes(font));

			string sans = Widths("DejaVu Sans");
			Assert.NotEqual(sans, Widths("DejaVu Serif"));
			// With false the font in the "serif" subfolder is not picked up, and the family falls
			// back to the sans widths.
			PdfExportFilter.AddCustomFontFolder(folder, false);
			Assert.Equal(sans, Widths("GarteT Serif"));
			// With true the subfolder is searched, and the renamed file gives the DejaVu Serif
			// widths.
			PdfExportFilter.AddCustomFontFolder(folder, true);
			Assert.Equal(Widths("DejaVu Serif"), Widths("GarteT Serif"));
		}

		/// <summary>
		/// The glyph widths of the embedded font of the report's texts in the family.
		/// </summary>
		private static string Widths(string family)
		{
			Document document = ReportFixture.Render(3);
			foreach (ReportControl control in document.Pages[0].Controls)
				if (control is TextControl)
					((TextControl)control).Font = new FontDescriptor(family, 10);
			MemoryStream stream = new MemoryStream();
			new PdfExportFilter().Export(document, stream);
			// Takes the contents of the first /W array: the glyph widths of the first embedded CID
			// font, compared as text.
			return Regex.Match(Encoding.ASCII.GetString(stream.ToArray()), @"/W \[\d+\s*\[([^\]]*)\]").Groups[1].Value;
		}
	}
}
