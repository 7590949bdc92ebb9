using System.IO;
using System.Linq;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export.Excel;
using GarteTo.Reporting.Export.Tests;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Xunit;

namespace GarteTo.Reporting.Export.Excel.Tests
{
	public class ExcelExportTests
	{
		private static ISheet Export(ExportFilter filter, Document document)
		{
			MemoryStream stream = new MemoryStream();
			filter.Export(document, stream);
			// The bytes are read back as a workbook; only the first sheet is checked.
			return new HSSFWorkbook(new MemoryStream(stream.ToArray())).GetSheetAt(0);
		}

		private static IRow FindRow(ISheet sheet, string firstCell)
		{
			for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
			{
				IRow row = sheet.GetRow(r);
				// Rows and cells of a sheet can be missing, so both are checked for null.
				if (row != null && row.GetCell(0) != null && row.GetCell(0).ToString() == firstCell)
					return row;
			}
			return null;
		}

		[Fact]
		public void ViewersExcelFilterWritesThePagesOntoOneSheetWithNumbersAndMergedTitles()
		{
			// Touching the filter type registers its factory before the registry is searched.
			new ExcelExportFilter().Dispose();
			ExportFilter filter = ExportFilter.ExportFilters.OfType<ExportFilterFactory>().Single(f => f.GetFilterFormat() == "Excel").CreateFilter();
			Assert.Equal("xls", filter.GetFilterFileExtension());
			Document document = ReportFixture.Render(40);
			Assert.Equal(2, document.Pages.Count);

			ISheet sheet = Export(filter, document);
			Assert.Equal("Report", sheet.SheetName);
			for (int id = 1; id <= 40; id++)
			{
				IRow row = FindRow(sheet, id.ToString());
				Assert.NotNull(row);
				// Ids are written as numbers, not text.
				Assert.Equal(CellType.Numeric, row.GetCell(0).CellType);
				Assert.Equal(id == 2 ? "J\u00fcrgen" : "Customer " + id, row.GetCell(1).StringCellValue);
				Assert.Equal(id * 10, row.GetCell(2).NumericCellValue);
			}
			// Page 2 follows page 1 on the sheet.
			Assert.True(FindRow(sheet, "40").RowNum > FindRow(sheet, "31").RowNum);

			// The title covers the id and name columns of its page: two merged cells.
			IRow title = FindRow(sheet, "Order list");
			Assert.Equal("Quarter 3", title.GetCell(2).StringCellValue);
			CellRangeAddress merged = Enumerable.Range(0, sheet.NumMergedRegions).Select(i => sheet.GetMergedRegion(i))
				.Single(m => m.FirstRow == title.RowNum && m.FirstColumn == 0);
			// The merge covers columns 0 and 1 on the title's row only.
			Assert.Equal(1, merged.LastColumn);
			Assert.Equal(title.RowNum, merged.LastRow);
		}

		[Fact]
		public void HyperlinkCoversTheCellsOfItsControl()
		{
			Document document = ReportFixture.Render(3);
			ReportControl title = document.Pages[0].Controls.Cast<ReportControl>().Single(c => c is TextControl && ((TextControl)c).Text == "Order list");
			// Set on the rendered control, so the export reads it straight from the document.
			title.Hyperlink = "http://127.0.0.1/orders";
			ISheet sheet = Export(new ExcelExportFilter(), document);

			IHyperlink link = FindRow(sheet, "Order list").GetCell(0).Hyperlink;
			Assert.Equal("http://127.0.0.1/orders", link.Address);
			// The link spans the same cells as the merged title: one row, columns 0 to 1.
			Assert.Equal(link.FirstRow, link.LastRow);
			Assert.Equal(1, link.LastColumn);
		}

		[Fact]
		public void PagesGoOntoOneSheetWithPageBreaksOrEachOntoItsOwnSheet()
		{
			Document document = ReportFixture.Render(40);
			ExcelExportFilter filter = new ExcelExportFilter();
			MemoryStream stream = new MemoryStream();
			filter.Export(document, stream);
			ISheet sheet = new HSSFWorkbook(new MemoryStream(stream.ToArray())).GetSheetAt(0);
			// NPOI gives the row the page breaks after: from the last order of the first page to
			// the row above the second page's title, the second "Order list".
			int secondTitle = FindRow(sheet, "40").RowNum;
			while (sheet.GetRow(secondTitle).GetCell(0).ToString() != "Order list")
				secondTitle--;
			// Two pages give exactly one break.
			Assert.InRange(Assert.Single(sheet.RowBreaks), FindRow(sheet, "31").RowNum, secondTitle - 1);

			filter.WithoutPageBreaks = true;
			Assert.Empty(Export(filter, document).RowBreaks);

			filter.ExportMode = ExportMode.SheetPerPage;
			stream = new MemoryStream();
			filter.Export(document, stream);
			HSSFWorkbook book = new HSSFWorkbook(new MemoryStream(stream.ToArray()));
			Assert.Equal(2, book.NumberOfSheets);
			Assert.Equal("Report 2", book.GetSheetAt(1).SheetName);
			// Page 1 holds orders 1 to 31, so order 32 must be on the second sheet.
			Assert.NotNull(FindRow(book.GetSheetAt(0), "31"));
			Assert.Null(FindRow(book.GetSheetAt(0), "32"));
			Assert.Equal("Customer 40", FindRow(book.GetSheetAt(1), "40").GetCell(1).StringCellValue);
			// Each sheet starts with its own page's title row.
			Assert.Equal("Order list", book.GetSheetAt(1).GetRow(book.GetSheetAt(1).FirstRowNum).GetCell(0).StringCellValue);
		}
	}
}
