using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Rtf;
using GarteTo.Reporting.Export.Tests;
using Xunit;
using ZXing;

namespace GarteTo.Reporting.Export.Rtf.Tests
{
	public class RtfExportTests
	{
		/// <summary>
		/// An empty range exports every page.
		/// </summary>
		private static string Export(Document document, string pagesRange)
		{
			RtfExportFilter filter = new RtfExportFilter();
			filter.PagesRange = pagesRange;
			MemoryStream stream = new MemoryStream();
			filter.Export(document, stream);
			return Encoding.ASCII.GetString(stream.ToArray());
		}

		/// <summary>
		/// The font index a run of text is written with, looked up in the font table.
		/// </summary>
		private static string FontOf(string rtf, string text)
		{
			// Takes the \fN written just before the text, then the name in that entry of the font
			// table. A missing run fails with the text as its message.
			Match run = Regex.Match(rtf, @"\\f(\d+)\\fs\d+\\cf\d+ " + Regex.Escape(text));
			Assert.True(run.Success, text);
			return Regex.Match(rtf, @"\{\\f" + run.Groups[1].Value + @" ([^;]*);\}").Groups[1].Value;
		}

		[Fact]
		public void RenderedReportIsWrittenAsRtfTablesWithItsTextAndFonts()
		{
			Document document = ReportFixture.Render(40);
			Assert.Equal(2, document.Pages.Count);
			string rtf = Export(document, "");

			Assert.StartsWith(@"{\rtf1\ansi", rtf);
			Assert.EndsWith("}", rtf);
			Assert.Contains(@"{\title Orders}", rtf);
			// One section break between the two pages.
			Assert.Equal(1, Regex.Matches(rtf, @"\\sect ").Count);
			Assert.Equal("Arial", FontOf(rtf, "Order list"));
			// The \cell suffix makes the match take the whole cell and not a longer name.
			Assert.Equal("Courier New", FontOf(rtf, @"Customer 40\cell"));
			Assert.Contains(@"\b\f", rtf);
			// Non-ASCII text is written as \u escapes in the ASCII file.
			Assert.Contains(@"J\u252  rgen\cell", rtf);
			// The formatted note keeps its bold run.
			Assert.Matches(@"\{\\b\\f\d+\\fs20\\cf\d+ Quarter\}", rtf);
			// Every group is closed.
			Assert.Equal(rtf.Count(c => c == '{') - Regex.Matches(rtf, @"\\\{").Count, rtf.Count(c => c == '}') - Regex.Matches(rtf, @"\\\}").Count);
		}

		[Fact]
		public void StretchedPictureIsScaledToItsBoxAsJpeg()
		{
			Document document = ReportFixture.Render(3);
			Picture picture = new Picture();
			picture.Name = "logo";
			picture.Location = new GarteTo.Framework.Drawing.Vector(1800, 1000);
			picture.Size = new GarteTo.Framework.Drawing.Vector(300, 150);
			System.Drawing.Bitmap image = new System.Drawing.Bitmap(48, 48);
			image.SetResolution(96, 96);
			picture.Image = image;
			picture.SizeMode = PictureSizeMode.Stretch;
			document.Pages[0].Controls.Add(picture);

			string rtf = Export(document, "");
			// One inch by half an inch of a 48 pixel (half inch at 96 dpi) image: 200% by 100%.
			Match pict = Regex.Match(rtf, @"\\pict\\jpegblip \\picscalex(\d+)\\picscaley(\d+)([0-9a-f]+)\}");
			Assert.True(pict.Success);
			Assert.Equal("200", pict.Groups[1].Value);
			Assert.Equal("100", pict.Groups[2].Value);
			// A JPEG starts with the FF D8 marker.
			Assert.StartsWith("ffd8", pict.Groups[3].Value);
		}

		[Fact]
		public void BarCodeAwayFromThePageCornerIsAPictureThatDecodes()
		{
			Document template = new Document();
			template.Name = "code";
			Page page = new Page();
			page.Name = "page1";
			template.Pages.Add(page);
			BarCode code = new BarCode();
			code.Name = "code";
			code.Location = new GarteTo.Framework.Drawing.Vector(400, 900);
			code.Size = new GarteTo.Framework.Drawing.Vector(700, 700);
			code.CodeType = GarteTo.Framework.Drawing.BarCodeType.QRCode;
			code.Code = "GT-RTF";
			page.Controls.Add(code);
			InlineReportSlot slot = new InlineReportSlot();
			slot.ReportName = "code";
			ReportManager.CreateUnlicensedReportManager().Reports.Add(slot);
			slot.SaveReport(template);

			// A bar code has no adapter of its own: it is drawn on a bitmap of its size, at 300 dpi.
			Match pict = Regex.Match(Export(slot.RenderDocument(), ""), @"\\pict\\jpegblip (?:\\[a-z]+\d+)*(ffd8[0-9a-f]+)\}");
			Assert.True(pict.Success);
			// Two hex digits per byte.
			byte[] jpeg = Enumerable.Range(0, pict.Groups[1].Value.Length / 2).Select(i => System.Convert.ToByte(pict.Groups[1].Value.Substring(2 * i, 2), 16)).ToArray();
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(new MemoryStream(jpeg)))
			{
				Result result = new BarcodeReader().Decode(bitmap);
				Assert.Equal("GT-RTF", result == null ? null : result.Text);
			}
		}

		[Fact]
		public void TextBoxWithoutAFontIsWrittenInArial10()
		{
			Document document = ReportFixture.Render(3);
			TextBox note = new TextBox();
			note.Name = "plain";
			note.Location = new GarteTo.Framework.Drawing.Vector(0, 1500);
			note.Size = new GarteTo.Framework.Drawing.Vector(900, 100);
			note.Text = "No font";
			document.Pages[0].Controls.Add(note);
			// The engine left such a box's Font null, and the adapter threw on it.
			string rtf = Export(document, "");
			Assert.Equal("Arial", FontOf(rtf, "No font"));
			// \fs counts half points: fs20 is 10 points.
			Assert.Matches(@"\\fs20\\cf\d+ No font", rtf);
		}

		[Fact]
		public void CharactersAbove32767AreWrittenAsNegativeUnicodeEscapes()
		{
			Document document = ReportFixture.Render(3);
			document.Title = "\u65E5\u672C\u8A9E";
			TextBox note = new TextBox();
			note.Name = "japanese";
			note.Location = new GarteTo.Framework.Drawing.Vector(0, 1500);
			note.Size = new GarteTo.Framework.Drawing.Vector(900, 100);
			note.Text = document.Title;
			document.Pages[0].Controls.Add(note);
			// RTF reads \u as a signed 16-bit number: U+8A9E is 35486 - 65536.
			string rtf = Export(document, "");
			Assert.Contains(@"{\title \u26085  \u26412  \u-30050  }", rtf);
			Assert.Matches(@"\\cf\d+ \\u26085  \\u26412  \\u-30050  ", rtf);
		}

		[Fact]
		public void PagesRangeExportsOnlyThosePages()
		{
			Document document = ReportFixture.Render(40);
			string rtf = Export(document, "2");
			Assert.Contains(@"Customer 40\cell", rtf);
			Assert.DoesNotContain(@"Customer 1\cell", rtf);
			// A single page needs no section break.
			Assert.DoesNotContain(@"\sect ", rtf);
		}

		[Fact]
		public void FilterRegistersItsFactoryForTheViewersExport()
		{
			// The filter type is used once before the registry is searched, so its factory is
			// listed when Single looks for it.
			new RtfExportFilter().Dispose();
			ExportFilterFactory factory = ExportFilter.ExportFilters.OfType<ExportFilterFactory>().Single(f => f.GetFilterFormat() == "Rtf");
			ExportFilter filter = factory.CreateFilter();
			Assert.IsType<RtfExportFilter>(filter);
			Assert.Equal("rtf", filter.GetFilterFileExtension());
			Assert.Equal("application/rtf", filter.MimeType);
		}
	}
}
