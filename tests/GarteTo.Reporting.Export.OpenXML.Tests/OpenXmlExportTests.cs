using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml.Linq;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Wrappers;
using GarteTo.Reporting.Export.OpenXML;
using GarteTo.Reporting.Export.Tracing;
using GarteTo.Reporting.Export.Tests;
using Xunit;

namespace GarteTo.Reporting.Export.OpenXML.Tests
{
	public class OpenXmlExportTests
	{
		/// <summary>
		/// SpreadsheetML namespace of the sheet and workbook elements.
		/// </summary>
		private static readonly XNamespace Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

		/// <summary>
		/// Reads the package back: the sheet's rows as lists of cell texts by column letter.
		/// </summary>
		private static XDocument ExportSheet(ExportFilter filter, Document document)
		{
			MemoryStream stream = new MemoryStream();
			filter.Export(document, stream);
			using (Package package = Package.Open(new MemoryStream(stream.ToArray()), FileMode.Open, FileAccess.Read))
			{
				// Single: the package must have exactly one root relationship, the one to the
				// workbook.
				PackageRelationship office = package.GetRelationships().Single();
				// The target is resolved against the package root.
				PackagePart workbook = package.GetPart(PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), office.TargetUri));
				Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml", workbook.ContentType);
				XDocument book = XDocument.Load(workbook.GetStream());
				// Single: the workbook must name exactly one sheet; its id attribute is in the
				// relationships namespace.
				string id = (string)book.Descendants(Main + "sheet").Single().Attribute(XName.Get("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships"));
				PackagePart sheet = package.GetPart(PackUriHelper.ResolvePartUri(workbook.Uri, workbook.GetRelationship(id).TargetUri));
				Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml", sheet.ContentType);
				Assert.True(package.PartExists(new Uri("/xl/styles.xml", UriKind.Relative)));
				return XDocument.Load(sheet.GetStream());
			}
		}

		private static string Text(XElement cell)
		{
			// A cell with a v element is taken as is; otherwise its text is its t runs joined.
			return (string)cell.Element(Main + "v") ?? string.Concat(cell.Descendants(Main + "t").Select(t => t.Value));
		}

		private static List<string[]> Rows(XDocument sheet)
		{
			// Rows without cells are dropped so only filled rows count.
			return sheet.Descendants(Main + "row").Select(r => r.Elements(Main + "c").Select(Text).ToArray()).Where(r => r.Length > 0).ToList();
		}

		[Fact]
		public void ViewersXlsxFilterWritesAWorkbookPackageWithTheCellsOfThePages()
		{
			// Touching the filter type registers its factories, Xlsx among them.
			new ExcelExportFilter().Dispose();
			ExportFilter filter = ExportFilter.ExportFilters.OfType<ExportFilterFactory>().Single(f => f.GetFilterFormat() == "Xlsx").CreateFilter();
			Assert.Equal("xlsx", filter.GetFilterFileExtension());
			Document document = ReportFixture.Render(40);
			Assert.Equal(2, document.Pages.Count);

			XDocument sheet = ExportSheet(filter, document);
			List<string[]> rows = Rows(sheet);
			// Each page's header row, then its orders.
			Assert.Equal(42, rows.Count);
			Assert.Equal(new[] {"Order list", "Quarter 3"}, rows[0]);
			Assert.Equal(new[] {"1", "Customer 1", "10"}, rows[1]);
			Assert.Equal(new[] {"2", "J\u00fcrgen", "20"}, rows[2]);
			// Header plus the 31 orders of page 1 come before: index 32.
			Assert.Equal(new[] {"Order list", "Quarter 3"}, rows[32]);
			Assert.Equal(new[] {"40", "Customer 40", "400"}, rows[41]);

			// Numbers are numbers; the title spans the id and name columns.
			XElement first = sheet.Descendants(Main + "c").First(c => Text(c) == "1");
			// No t attribute means the cell is numeric.
			Assert.Null(first.Attribute("t"));
			string titleCell = (string)sheet.Descendants(Main + "c").First(c => Text(c) == "Order list").Attribute("r");
			// Drops the single column letter, so this holds only while the title sits in column A.
			string titleRow = titleCell.Substring(1);
			Assert.Contains(sheet.Descendants(Main + "mergeCell"), m => (string)m.Attribute("ref") == "A" + titleRow + ":B" + titleRow);
		}

		[Fact]
		public void WithoutPageBandTheContinuingPageLosesItsHeaderAndFollowsOn()
		{
			Document document = ReportFixture.Render(40);
			ExcelExportFilter filter = new ExcelExportFilter();
			// The continuing page's header is dropped: 40 orders plus the first header give 41
			// rows.
			filter.WithoutPageBand = true;
			List<int> asked = new List<int>();
			// Asked only for page index 1, the continuing page; returning 0 adds no shift.
			filter.ShiftOnHeader = delegate(ContentParameters content, Dictionary<int, ContentParameters> pageContent, int pageIndex)
			{
				asked.Add(pageIndex);
				return 0;
			};

			List<string[]> rows = Rows(ExportSheet(filter, document));
			Assert.Equal(41, rows.Count);
			Assert.Equal("Order list", rows[0][0]);
			// Order 32 follows order 31 directly, with no header between.
			Assert.Equal(new[] {"32", "Customer 32", "320"}, rows[32]);
			Assert.Equal(new[] {1}, asked.ToArray());
		}

		/// <summary>
		/// The sheets of the workbook by name, in their order, and the parts of the package.
		/// </summary>
		private static List<KeyValuePair<string, XDocument>> ExportSheets(ExportFilter filter, Document document, Dictionary<string, byte[]> parts)
		{
			MemoryStream stream = new MemoryStream();
			filter.Export(document, stream);
			List<KeyValuePair<string, XDocument>> sheets = new List<KeyValuePair<string, XDocument>>();
			using (Package package = Package.Open(new MemoryStream(stream.ToArray()), FileMode.Open, FileAccess.Read))
			{
				PackagePart workbook = package.GetPart(new Uri("/xl/workbook.xml", UriKind.Relative));
				foreach (XElement sheet in XDocument.Load(workbook.GetStream()).Descendants(Main + "sheet"))
				{
					string id = (string)sheet.Attribute(XName.Get("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships"));
					PackagePart part = package.GetPart(PackUriHelper.ResolvePartUri(workbook.Uri, workbook.GetRelationship(id).TargetUri));
					sheets.Add(new KeyValuePair<string, XDocument>((string)sheet.Attribute("name"), XDocument.Load(part.GetStream())));
				}
				// Every part is kept by URI string for the asserts that look inside drawings and
				// images.
				foreach (PackagePart part in package.GetParts())
					using (MemoryStream data = new MemoryStream())
					{
						part.GetStream().CopyTo(data);
						parts[part.Uri.OriginalString] = data.ToArray();
					}
			}
			return sheets;
		}

		[Fact]
		public void SplitSettingsPutEachPageOrEachPageAGroupStartsOnOnASheetOfItsOwn()
		{
			Document document = ReportFixture.Render(40);
			ExcelExportFilter filter = new ExcelExportFilter();
			filter.SplitSettings = SheetSplittingOptions.ByPages;
			List<KeyValuePair<string, XDocument>> sheets = ExportSheets(filter, document, new Dictionary<string, byte[]>());
			// ByPages names the sheets with 1-based page numbers.
			Assert.Equal(new[] {"Report 1", "Report 2"}, sheets.Select(sheet => sheet.Key).ToArray());
			// Header plus the 31 orders of page 1.
			Assert.Equal(32, Rows(sheets[0].Value).Count);
			Assert.Equal(new[] {"Order list", "Quarter 3"}, Rows(sheets[1].Value)[0]);
			// Header plus orders 32 to 40: order 40 is at index 9.
			Assert.Equal(new[] {"40", "Customer 40", "400"}, Rows(sheets[1].Value)[9]);

			// The data band's group starts on the first page only, until one starts on the second.
			filter.SplitSettings = SheetSplittingOptions.ByGroups;
			// One group start means one sheet, named without a number.
			Assert.Equal(new[] {"Report"}, ExportSheets(filter, document, new Dictionary<string, byte[]>()).Select(sheet => sheet.Key).ToArray());
			// A group starting on page 2 opens a second sheet there.
			document.PageContent[1].Groups.Add(new GroupInfo());
			Assert.Equal(2, ExportSheets(filter, document, new Dictionary<string, byte[]>()).Count);
		}

		[Fact]
		public void PagesOnASheetStartPrintedPagesUnlessExportedWithoutPageDelimeters()
		{
			Document document = ReportFixture.Render(40);
			ExcelExportFilter filter = new ExcelExportFilter();
			XDocument sheet = ExportSheet(filter, document);
			// The break lies above the second page's first row: after the last order of the
			// first page, at or above the second title.
			int lastOfFirst = int.Parse(((string)sheet.Descendants(Main + "c").First(c => Text(c) == "31").Attribute("r")).Substring(1));
			int secondTitle = int.Parse(((string)sheet.Descendants(Main + "c").Last(c => Text(c) == "Order list").Attribute("r")).Substring(1));
			XElement brk = sheet.Descendants(Main + "rowBreaks").Single().Elements(Main + "brk").Single();
			// The range admits either row that neighbours the break, from order 31's row up to the
			// row above the second title.
			Assert.InRange((int)brk.Attribute("id"), lastOfFirst, secondTitle - 1);

			filter.ExportWithoutPageDelimeters = true;
			// No page delimiters means no rowBreaks element at all.
			Assert.Empty(ExportSheet(filter, document).Descendants(Main + "rowBreaks"));
		}

		[Fact]
		public void PicturesLieOverTheirCellsAtTheResolutionAndQualityUnlessExportedAsData()
		{
			Document document = ReportFixture.Render(3);
			Bitmap photo = new Bitmap(300, 150);
			// At 96 dpi the bitmap is 300 x 150 pixels at its nominal size.
			photo.SetResolution(96, 96);
			using (Graphics graphics = Graphics.FromImage(photo))
				for (int i = 0; i < 300; i += 3)
					graphics.DrawLine(new Pen(Color.FromArgb(i % 256, 255 - i % 256, i * 7 % 256)), i, 0, 300 - i, 150);
			Picture picture = new Picture();
			picture.Name = "photo";
			picture.Location = new Vector(1800, 200);
			picture.Size = new Vector(600, 300);
			picture.Image = photo;
			document.Pages[0].Controls.Add(picture);

			ExcelExportFilter filter = new ExcelExportFilter();
			// 300 report units are one inch: 600 x 300 units is 2 x 1 inches, 300 x 150 pixels at
			// 150 dpi.
			filter.Resolution = 150;
			Dictionary<string, byte[]> parts = new Dictionary<string, byte[]>();
			XDocument sheet = ExportSheets(filter, document, parts)[0].Value;
			Assert.NotNull(sheet.Descendants(Main + "drawing").Single().Attribute(XName.Get("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships")));
			XNamespace xdr = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing";
			XElement anchor = XDocument.Parse(System.Text.Encoding.UTF8.GetString(parts["/xl/drawings/drawing1.xml"])).Descendants(xdr + "twoCellAnchor").Single();
			Assert.Equal("photo", (string)anchor.Descendants(xdr + "cNvPr").Single().Attribute("name"));
			// The text columns end where the picture begins; it covers the rows of the first orders.
			Assert.True((int)anchor.Element(xdr + "from").Element(xdr + "col") >= 2);
			Assert.True((int)anchor.Element(xdr + "to").Element(xdr + "row") > (int)anchor.Element(xdr + "from").Element(xdr + "row"));
			byte[] jpeg = parts["/xl/drawings/drawing1_image1.jpeg"];
			using (Bitmap image = new Bitmap(new MemoryStream(jpeg)))
			{
				// 600 x 300 report units at 150 dpi; the lines all cross the middle.
				Assert.Equal(new Size(300, 150), image.Size);
				// Below 0.9 brightness means the crossing lines, not white background, survived at
				// the middle.
				Assert.True(image.GetPixel(150, 75).GetBrightness() < 0.9);
			}

			filter.PictureQuality = 10;
			parts.Clear();
			ExportSheets(filter, document, parts);
			// Lower quality must give a smaller JPEG than the default.
			Assert.True(parts["/xl/drawings/drawing1_image1.jpeg"].Length < jpeg.Length);

			filter.ExportAsData = true;
			parts.Clear();
			sheet = ExportSheets(filter, document, parts)[0].Value;
			// ExportAsData drops drawings and merged cells but keeps the text cells.
			Assert.Empty(sheet.Descendants(Main + "drawing"));
			Assert.Empty(sheet.Descendants(Main + "mergeCell"));
			Assert.DoesNotContain("/xl/drawings/drawing1.xml", parts.Keys);
			Assert.Equal(new[] {"Order list", "Quarter 3"}, Rows(sheet)[0]);
		}
	}
}
