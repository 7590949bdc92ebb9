using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using GarteTo.Olap;
using GarteTo.Olap.Export;
using Xunit;

namespace GarteTo.Olap.Tests
{
	public class DataCubeTests
	{
		/// <summary>
		/// Amounts: East 10 + 20 = 30, West 5 + 7 = 12, North 1; the 2020 column is 10 + 5 + 7 =
		/// 22; the grand total is 43.
		/// </summary>
		static DataCube CreateCube()
		{
			DataTable table = new DataTable("Sales");
			table.Columns.Add("Region", typeof(string));
			table.Columns.Add("Year", typeof(int));
			table.Columns.Add("Amount", typeof(double));
			table.Rows.Add("East", 2020, 10.0);
			table.Rows.Add("East", 2021, 20.0);
			table.Rows.Add("West", 2020, 5.0);
			table.Rows.Add("West", 2020, 7.0);
			table.Rows.Add("North", 2021, 1.0);

			DataCube cube = new DataCube();
			cube.Caption = "Sales";
			cube.YDimensions.Add(new Field("Region", "Region"));
			cube.XDimensions.Add(new Field("Year", "Year"));
			cube.Facts.Add(new Field("Amount", "Amount"));
			cube.DataSource = table;
			return cube;
		}

		/// <summary>
		/// Total items are skipped so they never match; null when no item has the value.
		/// </summary>
		static FieldItem Item(FieldItem root, object value)
		{
			foreach (FieldItem item in root.ChildItems)
				if (!item.IsTotal && item.Value.Equals(value))
					return item;
			return null;
		}

		[Fact]
		public void AggregatesFactsOverDimensionsWithTotals()
		{
			DataCube cube = CreateCube();
			PivotTable pivot = cube.PivotTable;
			Assert.Null(pivot.Error);
			Field fact = cube.Facts[0];

			FieldItem west = Item(pivot.YRoot, "West");
			FieldItem y2020 = Item(pivot.XRoot, 2020);
			// Both West rows fall in 2020 and are summed: 5 + 7 = 12.
			Assert.Equal(12.0, pivot.GetFactValue(west, y2020, fact));
			// Row total, column total and grand total.
			Assert.Equal(12.0, pivot.GetFactValue(west, pivot.XRoot, fact));
			Assert.Equal(22.0, pivot.GetFactValue(pivot.YRoot, y2020, fact));
			Assert.Equal(43.0, pivot.GetFactValue(pivot.YRoot, pivot.XRoot, fact));
			// North has no 2020 row, so its cell holds no fact at all rather than a zero.
			Assert.False(pivot.IsValidFact(Item(pivot.YRoot, "North"), y2020, fact));
			// Items are sorted and each level ends with its total.
			Assert.Equal("East", pivot.YRoot.ChildItems[0].Value);
			// East, North, West, then the total at index 3.
			Assert.True(pivot.YRoot.ChildItems[3].IsTotal);
			// 100 * 12 / 43 is about 27.907, checked to 6 places.
			Assert.Equal(100.0 * 12 / 43, pivot.GetFactPercent(west, pivot.XRoot, fact), 6);
		}

		[Fact]
		public void FilterAndFactSortAndCollapseChangeThePivot()
		{
			DataCube cube = CreateCube();
			FilterByValue filter = new FilterByValue();
			filter.ExcludedValues.Add("North", null);
			cube.YDimensions[0].Filter = filter;
			// Raised so the pivot is rebuilt with the filter before it is read.
			cube.RaiseDataCubeChanged();
			PivotTable pivot = cube.PivotTable;
			Assert.Null(Item(pivot.YRoot, "North"));
			// North's 1 is gone: 43 - 1 = 42.
			Assert.Equal(42.0, pivot.GetFactValue(pivot.YRoot, pivot.XRoot, cube.Facts[0]));

			// Sorting by the total column puts West (12) before East (30).
			pivot.Sort(cube.Facts[0], pivot.XRoot.Index);
			Assert.Equal("West", pivot.YRoot.ChildItems[0].Value);

			// Two years and their total; collapsing the X root drills up to one column.
			Grid grid = new Grid(cube);
			int columns = grid.GetColumnCount();
			pivot.XRoot.Collapsed = true;
			Assert.Equal(columns - 2, grid.GetColumnCount());
		}

		[Fact]
		public void JointFieldsJoinNestedListsIntoRecords()
		{
			DataSet set = new DataSet();
			DataTable orders = set.Tables.Add("Orders");
			orders.Columns.Add("Id", typeof(int));
			orders.Columns.Add("Customer", typeof(string));
			DataTable lines = set.Tables.Add("Lines");
			lines.Columns.Add("OrderId", typeof(int));
			lines.Columns.Add("Qty", typeof(double));
			// The relation name is the same "Lines" that JointFields and the fact expression
			// "Lines.Qty" use.
			set.Relations.Add("Lines", orders.Columns["Id"], lines.Columns["OrderId"]);
			orders.Rows.Add(1, "Ann");
			orders.Rows.Add(2, "Bob");
			orders.Rows.Add(3, "Ann");
			lines.Rows.Add(1, 2.0);
			lines.Rows.Add(1, 3.0);
			lines.Rows.Add(2, 4.0);
			lines.Rows.Add(3, 10.0);

			DataCube cube = new DataCube();
			cube.YDimensions.Add(new Field("Customer", "Customer"));
			cube.Facts.Add(new Field("Qty", "Lines.Qty"));
			cube.JointFields = new string[] { "Lines" };
			cube.DataSource = orders;
			PivotTable pivot = cube.PivotTable;
			Assert.Null(pivot.Error);
			// Each order line becomes one record joined to its order. Ann has orders 1 and 3: 2 +
			// 3 + 10 = 15; with Bob's 4 the total is 19.
			Assert.Equal(15.0, pivot.GetFactValue(Item(pivot.YRoot, "Ann"), pivot.XRoot, cube.Facts[0]));
			Assert.Equal(19.0, pivot.GetFactValue(pivot.YRoot, pivot.XRoot, cube.Facts[0]));
		}

		[Fact]
		public void NonNumericFactIsReportedAsPivotError()
		{
			DataCube cube = CreateCube();
			// A string column as a fact cannot be summed; the failure is kept in PivotTable.Error,
			// not thrown.
			cube.Facts.Add(new Field("Region as fact", "Region"));
			cube.RaiseDataCubeChanged();
			Assert.IsType<ArgumentException>(cube.PivotTable.Error);
		}

		[Fact]
		public void LayoutRoundTripsThroughSettings()
		{
			DataCube cube = CreateCube();
			cube.Facts[0].Format = "0.00";
			DataCube copy = new DataCube();
			// Layout carries the fields and their formats, not the data source.
			copy.Layout = cube.Layout;
			Assert.Equal("Region", copy.YDimensions[0].Expression);
			Assert.Equal("Year", copy.XDimensions[0].Expression);
			Assert.Equal("0.00", copy.Facts[0].Format);
			// Names come in the data source's column order.
			Assert.Equal(new string[] { "Region", "Year", "Amount" }, cube.GetAccessibleFieldsNames());
		}

		[Fact]
		public void ExportsToExcelAndPdf()
		{
			DataCube cube = CreateCube();
			ExportManager manager = new ExportManager(cube);
			string xls = Path.GetTempFileName();
			string pdf = Path.GetTempFileName();
			try
			{
				manager.ExportToExcel(xls);
				// Code page 28591 maps each byte to the char of the same value, so the binary file
				// can be searched as text.
				string data = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(xls));
				Assert.StartsWith("\xD0\xCF\x11\xE0", data);
				Assert.Contains("West", data);

				manager.ExportToPdf(pdf);
				string text = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(pdf));
				Assert.StartsWith("%PDF", text);
				Assert.Contains("/Type /Page", text);
				// No cell border (a horizontal "x y m x y l S") may cross a letter: with the baseline
				// set below the cells' bottoms every text was cut by its border.
				var rules = System.Text.RegularExpressions.Regex.Matches(text, @"([-\d.]+) ([-\d.]+) m ([-\d.]+) \2 l S").Cast<System.Text.RegularExpressions.Match>()
					.Select(m => m.Groups.Cast<System.Text.RegularExpressions.Group>().Skip(1).Select(g => double.Parse(g.Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray()).ToArray();
				// PdfPig gives each glyph's box, to test against the rules found in the content
				// stream.
				using (UglyToad.PdfPig.PdfDocument document = UglyToad.PdfPig.PdfDocument.Open(pdf))
				{
					// Blank letters are skipped: they have no ink a rule could cut.
					var letters = document.GetPage(1).Letters.Where(l => l.Value.Trim().Length > 0).ToArray();
					// Guards against an empty letter list making the loop below pass vacuously.
					Assert.Contains(letters, l => l.Value == "W");
					foreach (var l in letters)
						Assert.DoesNotContain(rules, r => Math.Min(r[0], r[2]) < l.GlyphRectangle.Right && Math.Max(r[0], r[2]) > l.GlyphRectangle.Left && r[1] > l.GlyphRectangle.Bottom + 0.1 && r[1] < l.GlyphRectangle.Top - 0.1);
				}
			}
			finally
			{
				// In finally so the temp files go even when an assert throws.
				File.Delete(xls);
				File.Delete(pdf);
			}
		}

		[Fact]
		public void PdfExportWritesTheGrandTotalRowThatStartsALastPage()
		{
			// 44 regions fill the first page, so the grand total row (990) is left for a second one.
			DataTable table = new DataTable("Sales");
			table.Columns.Add("Region", typeof(string));
			table.Columns.Add("Amount", typeof(double));
			for (int i = 1; i <= 44; i++)
				table.Rows.Add("R" + i.ToString("000"), (double)i);
			DataCube cube = new DataCube();
			cube.YDimensions.Add(new Field("Region", "Region"));
			cube.Facts.Add(new Field("Amount", "Amount"));
			cube.DataSource = table;
			string pdf = Path.GetTempFileName();
			try
			{
				new ExportManager(cube).ExportToPdf(pdf);
				using (UglyToad.PdfPig.PdfDocument document = UglyToad.PdfPig.PdfDocument.Open(pdf))
				{
					// The first page clips the rows below its 44th away, so the total must get a page.
					Assert.Equal(2, document.NumberOfPages);
					Assert.Contains("990", document.GetPage(2).Text);
				}
			}
			finally
			{
				File.Delete(pdf);
			}
		}
	}
}
