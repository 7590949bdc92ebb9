using System;
using System.Drawing;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Writers.Excel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Xunit;
using LineStyle = GarteTo.Framework.Drawing.LineStyle;

namespace GarteTo.Writers.Excel.Tests
{
	public class ExcelSheetTests
	{
		/// <summary>
		/// Only boldness, background and border vary. Every style is 12pt Arial, centered,
		/// unrotated, black text, no margins.
		/// </summary>
		private static CellStyle Style(FontStyleMode bold, Color back, Border border)
		{
			return new CellStyle(new FontDescriptor("Arial", 12, bold, FontStyleMode.Off, FontStyleMode.Off),
				ContentAlignment.MiddleCenter, border, 0, back, Color.Black, GarteTo.Framework.Drawing.Margins.Empty);
		}

		/// <summary>
		/// The sheet is read back with NPOI's HSSF reader, so assertions check the written .xls
		/// bytes, not the writer's state. ToArray gives the reader a stream positioned at 0.
		/// </summary>
		private static HSSFWorkbook SaveAndRead(ExcelSheet sheet)
		{
			MemoryStream stream = new MemoryStream();
			sheet.Save(stream);
			return new HSSFWorkbook(new MemoryStream(stream.ToArray()));
		}

		[Fact]
		public void StyledAndMergedCellsReadBack()
		{
			ExcelSheet sheet = new ExcelSheet("Report");
			Border border = new Border(new BorderLine(LineStyle.Solid, Color.Red, 1));
			// Arguments are 1-based row, column, then row and column counts: (1,1,2,3) covers
			// A1:C2, and NPOI reads it at row 0, cell 0.
			sheet.WriteCell(1, 1, 2, 3, "Title", Style(FontStyleMode.On, Color.FromArgb(0x12, 0x34, 0x56), border));
			CellStyle number = Style(FontStyleMode.Off, Color.White, null);
			number.TextFormat = "0.000";
			sheet.WriteCell(3, 2, 1, 1, 3.125, number);
			sheet.SetColumnWidth(2, 20);
			sheet.Margins = new GarteTo.Framework.Drawing.Margins(0.5, 0.6, 0.7, 0.8);

			HSSFWorkbook book = SaveAndRead(sheet);
			ISheet read = book.GetSheetAt(0);
			Assert.Equal("Report", read.SheetName);

			ICell title = read.GetRow(0).GetCell(0);
			Assert.Equal("Title", title.StringCellValue);
			Assert.True(title.CellStyle.GetFont(book).IsBold);
			// Font height is in twentieths of a point: 12 × 20 = 240.
			Assert.Equal(240, title.CellStyle.GetFont(book).FontHeight);
			Assert.Equal(HorizontalAlignment.Center, title.CellStyle.Alignment);
			Assert.Equal(VerticalAlignment.Center, title.CellStyle.VerticalAlignment);
			Assert.Equal(FillPattern.SolidForeground, title.CellStyle.FillPattern);
			// Custom colors go through the palette, so the RGB is looked up from the index rather
			// than comparing indexes.
			Assert.Equal(new byte[] { 0x12, 0x34, 0x56 }, book.GetCustomPalette().GetColor(title.CellStyle.FillForegroundColor).RGB);
			Assert.Equal(BorderStyle.Thin, title.CellStyle.BorderLeft);
			Assert.Equal(new byte[] { 0xFF, 0, 0 }, book.GetCustomPalette().GetColor(title.CellStyle.LeftBorderColor).RGB);
			// The covered cells carry the border too, so the merged block is framed.
			Assert.Equal(BorderStyle.Thin, read.GetRow(1).GetCell(2).CellStyle.BorderRight);

			Assert.Equal(1, read.NumMergedRegions);
			CellRangeAddress merged = read.GetMergedRegion(0);
			Assert.Equal("A1:C2", merged.FormatAsString());

			ICell value = read.GetRow(2).GetCell(1);
			Assert.Equal(CellType.Numeric, value.CellType);
			Assert.Equal(3.125, value.NumericCellValue);
			Assert.Equal("0.000", value.CellStyle.GetDataFormatString());
			Assert.False(value.CellStyle.GetFont(book).IsBold);

			// Column 2 here is NPOI column 1; widths are in 1/256 of a character, 20 × 256 = 5120.
			Assert.Equal(20 * 256, read.GetColumnWidth(1));
			// The Margins arguments map in the order top, bottom, left, right.
			Assert.Equal(0.5, read.GetMargin(MarginType.TopMargin));
			Assert.Equal(0.6, read.GetMargin(MarginType.BottomMargin));
			Assert.Equal(0.7, read.GetMargin(MarginType.LeftMargin));
			Assert.Equal(0.8, read.GetMargin(MarginType.RightMargin));
		}

		[Fact]
		public void TextAngleBecomesExcelRotation()
		{
			ExcelSheet sheet = new ExcelSheet("Sheet1");
			// Excel rotation only spans -90 to 90: 270 must become -90, and 180 becomes 0.
			int[] angles = { 90, 270, 180 };
			for (int i = 0; i < angles.Length; i++)
			{
				sheet.WriteCell(1, i + 1, 1, 1, "Text", new CellStyle(new FontDescriptor(), ContentAlignment.TopLeft, null,
					angles[i], Color.Transparent, Color.Black, GarteTo.Framework.Drawing.Margins.Empty));
			}

			IRow row = SaveAndRead(sheet).GetSheetAt(0).GetRow(0);
			Assert.Equal(90, row.GetCell(0).CellStyle.Rotation);
			Assert.Equal(-90, row.GetCell(1).CellStyle.Rotation);
			Assert.Equal(0, row.GetCell(2).CellStyle.Rotation);
			// A transparent background writes no fill at all.
			Assert.Equal(FillPattern.NoFill, row.GetCell(0).CellStyle.FillPattern);
		}

		[Fact]
		public void ManyLongStringsSpanContinueRecordsAndSectors()
		{
			ExcelSheet sheet = new ExcelSheet("Sheet1");
			CellStyle style = Style(FontStyleMode.Off, Color.White, null);
			// 300 strings of about 48 characters plus one of 7000 exceed a single BIFF record
			// (8224 data bytes), so the shared strings continue in further records. The file also
			// spans many 512-byte sectors.
			string longText = new string('x', 4000) + new string('y', 3000);
			for (int i = 0; i < 300; i++)
				sheet.WriteCell(i + 1, 1, 1, 1, "Row " + i + " " + new string('z', 40), style);
			sheet.WriteCell(1, 2, 1, 1, longText, style);

			ISheet read = SaveAndRead(sheet).GetSheetAt(0);
			for (int i = 0; i < 300; i++)
				Assert.Equal("Row " + i + " " + new string('z', 40), read.GetRow(i).GetCell(0).StringCellValue);
			Assert.Equal(longText, read.GetRow(0).GetCell(1).StringCellValue);
		}

		[Fact]
		public void HyperlinkAndTooltipOnlyLink()
		{
			ExcelSheet sheet = new ExcelSheet("Links");
			CellStyle style = Style(FontStyleMode.Off, Color.White, null);
			sheet.WriteCell(1, 1, 1, 2, "Site", style);
			sheet.WriteCell(3, 2, 1, 1, "Note", style);
			// The link covers one row and two columns; its last column reads back 0-based as 1.
			sheet.WriteHyperlink(1, 1, 1, 2, "http://127.0.0.1/report");
			sheet.WriteTooltip(1, 1, 1, 2, "Opens the report");
			// A tooltip without a link is stored as a hyperlink to its own cell, B3 on the quoted
			// sheet name.
			sheet.WriteTooltip(3, 2, 1, 1, "Only a tooltip");

			ISheet read = SaveAndRead(sheet).GetSheetAt(0);
			IHyperlink link = read.GetRow(0).GetCell(0).Hyperlink;
			Assert.Equal("http://127.0.0.1/report", link.Address);
			Assert.Equal(1, link.LastColumn);
			IHyperlink self = read.GetRow(2).GetCell(1).Hyperlink;
			Assert.Equal("'Links'!B3", self.Address);
		}
	}
}
