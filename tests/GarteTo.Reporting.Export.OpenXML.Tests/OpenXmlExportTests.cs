using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml.Linq;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Wrappers;
using GarteTo.Reporting.Export.OpenXML;
using GarteTo.Reporting.Export.Tests;
using Xunit;

namespace GarteTo.Reporting.Export.OpenXML.Tests
{
	public class OpenXmlExportTests
	{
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
				PackageRelationship office = package.GetRelationships().Single();
				PackagePart workbook = package.GetPart(PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), office.TargetUri));
				Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml", workbook.ContentType);
				XDocument book = XDocument.Load(workbook.GetStream());
				string id = (string)book.Descendants(Main + "sheet").Single().Attribute(XName.Get("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships"));
				PackagePart sheet = package.GetPart(PackUriHelper.ResolvePartUri(workbook.Uri, workbook.GetRelationship(id).TargetUri));
				Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml", sheet.ContentType);
				Assert.True(package.PartExists(new Uri("/xl/styles.xml", UriKind.Relative)));
				return XDocument.Load(sheet.GetStream());
			}
		}

		private static string Text(XElement cell)
		{
			return (string)cell.Element(Main + "v") ?? string.Concat(cell.Descendants(Main + "t").Select(t => t.Value));
		}

		private static List<string[]> Rows(XDocument sheet)
		{
			return sheet.Descendants(Main + "row").Select(r => r.Elements(Main + "c").Select(Text).ToArray()).Where(r => r.Length > 0).ToList();
		}

		[Fact]
		public void ViewersXlsxFilterWritesAWorkbookPackageWithTheCellsOfThePages()
		{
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
			Assert.Equal(new[] {"Order list", "Quarter 3"}, rows[32]);
			Assert.Equal(new[] {"40", "Customer 40", "400"}, rows[41]);

			// Numbers are numbers; the title spans the id and name columns.
			XElement first = sheet.Descendants(Main + "c").First(c => Text(c) == "1");
			Assert.Null(first.Attribute("t"));
			string titleCell = (string)sheet.Descendants(Main + "c").First(c => Text(c) == "Order list").Attribute("r");
			string titleRow = titleCell.Substring(1);
			Assert.Contains(sheet.Descendants(Main + "mergeCell"), m => (string)m.Attribute("ref") == "A" + titleRow + ":B" + titleRow);
		}

		[Fact]
		public void WithoutPageBandTheContinuingPageLosesItsHeaderAndFollowsOn()
		{
			Document document = ReportFixture.Render(40);
			ExcelExportFilter filter = new ExcelExportFilter();
			filter.WithoutPageBand = true;
			List<int> asked = new List<int>();
			filter.ShiftOnHeader = delegate(ContentParameters content, Dictionary<int, ContentParameters> pageContent, int pageIndex)
			{
				asked.Add(pageIndex);
				return 0;
			};

			List<string[]> rows = Rows(ExportSheet(filter, document));
			Assert.Equal(41, rows.Count);
			Assert.Equal("Order list", rows[0][0]);
			Assert.Equal(new[] {"32", "Customer 32", "320"}, rows[32]);
			Assert.Equal(new[] {1}, asked.ToArray());
		}
	}
}
