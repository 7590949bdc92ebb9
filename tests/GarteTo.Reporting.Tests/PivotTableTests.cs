using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Data.Olap;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Olap;
using GarteTo.Reporting.Wizards.PivotTableWizard;
using Xunit;

namespace GarteTo.Reporting.Tests
{
	/// <summary>
	/// The pivot table is rendered over data through an inline slot; its cells are read back as
	/// rows of texts, top to bottom and left to right.
	/// </summary>
	public class PivotTableTests
	{
		internal static DataTable Sales()
		{
			DataTable table = new DataTable("Sales");
			table.Columns.Add("Region", typeof(string));
			table.Columns.Add("Product", typeof(string));
			table.Columns.Add("Year", typeof(int));
			table.Columns.Add("Amount", typeof(double));
			string[] regions = { "North", "South", "East" };
			string[] products = { "Apples", "Pears" };
			for (int i = 0; i < 60; i++)
				table.Rows.Add(regions[i % 3], products[(i / 3) % 2], 2022 + i % 2, (double)(i + 1));
			return table;
		}

		internal static List<string[]> Rows(Page page)
		{
			return page.Controls.Cast<ReportControl>().OfType<TextBox>()
				.GroupBy(box => Math.Round(box.Location.Y, 3)).OrderBy(row => row.Key)
				.Select(row => row.OrderBy(box => box.Location.X).Select(box => box.Text).ToArray()).ToList();
		}

		private static Document Render(Document template, object data)
		{
			ReportManager manager = ReportManager.CreateUnlicensedReportManager();
			manager.DataSources.Add("Sales", data);
			return RenderTests.NewSlot(manager, "pivot", template).RenderDocument();
		}

		private static string Sum(DataTable table, Func<DataRow, bool> where)
		{
			return table.Rows.Cast<DataRow>().Where(where).Sum(row => (double)row["Amount"]).ToString();
		}

		[Fact]
		public void PivotWizardTemplateSumsTheDataByRegionAndYear()
		{
			PivotTableWizard wizard = new PivotTableWizard();
			wizard.ReportTitle = "Sales";
			wizard.TableCaption = "Amount by region and year";
			wizard.PivotTableDataSource = "Sales";
			wizard.ShowRepeatText = false;
			wizard.Layout.YDimensions.Add(new Field("Region", "GetData(\"Sales.Region\")"));
			wizard.Layout.XDimensions.Add(new Field("Year", "GetData(\"Sales.Year\")"));
			wizard.Layout.Facts.Add(new Field("Amount", "GetData(\"Sales.Amount\")"));
			DataTable sales = Sales();

			List<string[]> rows = Rows(Render(wizard.BuildTemplate(), sales).Pages[0]);

			Assert.Equal(new[] { "Sales" }, rows[0]);
			Assert.Equal(new[] { "Amount by region and year" }, rows[1]);
			Assert.Equal(new[] { "Year", "2022", "2023", "Total" }, rows[2]);
			Assert.Equal(new[] { "Region", "Amount", "Amount", "Amount" }, rows[3]);
			string[] regions = { "East", "North", "South" };
			for (int i = 0; i < regions.Length; i++)
			{
				string region = regions[i];
				Assert.Equal(new[] { region, Sum(sales, r => (string)r["Region"] == region && (int)r["Year"] == 2022),
					Sum(sales, r => (string)r["Region"] == region && (int)r["Year"] == 2023), Sum(sales, r => (string)r["Region"] == region) }, rows[4 + i]);
			}
			Assert.Equal(new[] { "Total", Sum(sales, r => (int)r["Year"] == 2022), Sum(sales, r => (int)r["Year"] == 2023), "1830" }, rows[7]);
			Assert.Equal("Page 1", rows[8][0]);
		}

		private static PivotTable NewPivot(Page page)
		{
			PivotTable pivot = new PivotTable();
			pivot.Name = "pivot";
			pivot.DataSource = "Sales";
			pivot.Layout.YDimensions.Add(new Field("Region", "GetData(\"Sales.Region\")"));
			pivot.Layout.Facts.Add(new Field("Amount", "GetData(\"Sales.Amount\")"));
			page.Controls.Add(pivot);
			return pivot;
		}

		[Fact]
		public void APivotTableAsPlacedFromTheToolboxGivesEachCellRoomForItsText()
		{
			Page page;
			Document template = RenderTests.NewTemplate(out page);
			NewPivot(page);

			List<TextBox> cells = Render(template, Sales()).Pages[0].Controls.Cast<ReportControl>().OfType<TextBox>().ToList();

			Assert.Equal(10, cells.Count);
			foreach (TextBox cell in cells)
			{
				Assert.True(cell.Size.X >= cell.MeasureTextWidth() + cell.Margins.Left + cell.Margins.Right, cell.Text);
				Assert.True(cell.Size.Y >= cell.MeasureTextHeight() + cell.Margins.Top + cell.Margins.Bottom, cell.Text);
			}
		}

		[Fact]
		public void SortOrderHiddenTotalsFilterAndCellCreatingShapeTheTable()
		{
			Page page;
			Document template = RenderTests.NewTemplate(out page);
			PivotTable pivot = NewPivot(page);
			pivot.Layout.YDimensions[0].SortOrder = SortOrder.Descending;
			Field product = pivot.Layout.YDimensions.Add(new Field("Product", "GetData(\"Sales.Product\")"));
			product.ShowTotal = false;
			Field count = pivot.Layout.Facts.Add(new Field("Count", "GetData(\"Sales.Amount\")"));
			count.Aggregate = new AggregateFunctionFactory.Count();
			pivot.Filter += delegate(object sender, PivotFilterEventArgs e)
			{
				e.PassBy = (string)pivot.Engine.DataNavigationManager.GetValue("Sales.Region") != "East";
			};
			pivot.CellCreating += delegate(object sender, CellCreatingEventArgs e)
			{
				if (e.Type == CellCreatingEventArgs.CellType.Fact && e.YItem.IsTotal && e.Fact.Field == count)
					e.Text = "n=" + e.Text;
			};
			Rendering.RenderEngine engine = new Rendering.RenderEngine(null, null, null);
			engine.Objects = new ObjectPointerCollection();
			((ObjectPointerCollection)engine.Objects).Add("Sales", Sales());

			List<string[]> rows = Rows(engine.RenderDocument(template).Pages[0]);

			Assert.Equal(new[] { "Region", "Product", "Amount", "Count" }, rows[0]);
			Assert.Equal(new[] { "South", "Apples", "290", "10" }, rows[1]);
			Assert.Equal(new[] { "Pears", "320", "10" }, rows[2]);
			Assert.Equal(new[] { "North", "Apples", "280", "10" }, rows[3]);
			Assert.Equal(new[] { "Pears", "310", "10" }, rows[4]);
			Assert.Equal(new[] { "Total", "1200", "n=40" }, rows[5]);
			Assert.Equal(6, rows.Count);
		}

		[Fact]
		public void RowsPastThePageGoOnTheNextUnderRepeatedHeaders()
		{
			Page page;
			Document template = RenderTests.NewTemplate(out page);
			PivotTable pivot = NewPivot(page);
			pivot.Layout.YDimensions.Add(new Field("Year", "GetData(\"Sales.Year\")"));
			pivot.ShowTableCaption = true;
			pivot.TableCaption = "Sales";
			pivot.RowHeight = 450;

			Document document = Render(template, Sales());

			// Seven rows of 450 fit into the 3272 high render area: the caption, the captions' row
			// and five rows of data. North's cell spans three rows and goes on over the page break,
			// under the repeated captions' row.
			Assert.Equal(2, document.Pages.Count);
			List<string[]> first = Rows(document.Pages[0]);
			List<string[]> second = Rows(document.Pages[1]);
			Assert.Equal(new[] { "Sales" }, first[0]);
			Assert.Equal(new[] { "Region", "Year", "Amount" }, first[1]);
			Assert.Equal(new[] { "North", "2022", "280" }, first[5]);
			Assert.Equal(new[] { "2023", "310" }, first[6]);
			Assert.Equal(7, first.Count);
			Assert.Equal(new[] { "Region", "Year", "Amount" }, second[0]);
			Assert.Equal(new[] { "North", "Total", "590" }, second[1]);
			Assert.Equal(new[] { "South", "2022", "320" }, second[2]);
			Assert.Equal(new[] { "Total", "1830" }, second[5]);
			Assert.Equal(6, second.Count);
		}

		[Fact]
		public void NestedListItemsAreJoinedWithTheirRecordsOnce()
		{
			DataSet data = new DataSet("Data");
			DataTable orders = data.Tables.Add("Orders");
			orders.Columns.Add("Id", typeof(int));
			orders.Columns.Add("Region", typeof(string));
			DataTable lines = data.Tables.Add("Lines");
			lines.Columns.Add("OrderId", typeof(int));
			lines.Columns.Add("Qty", typeof(double));
			data.Relations.Add("Lines", orders.Columns["Id"], lines.Columns["OrderId"]);
			orders.Rows.Add(1, "N");
			orders.Rows.Add(2, "S");
			orders.Rows.Add(3, "N");
			foreach (double[] line in new[] { new[] { 1, 1.0 }, new[] { 1, 2.0 }, new[] { 2, 10.0 }, new[] { 2, 20.0 }, new[] { 2, 40.0 }, new[] { 3, 100.0 }, new[] { 3, 200.0 } })
				lines.Rows.Add((int)line[0], line[1]);
			Page page;
			Document template = RenderTests.NewTemplate(out page);
			PivotTable pivot = new PivotTable();
			pivot.Name = "pivot";
			pivot.DataSource = "Data.Orders";
			pivot.NestedFields.Add(new NestedField("Lines"));
			pivot.Layout.YDimensions.Add(new Field("Region", "GetData(\"Data.Orders.Region\")"));
			pivot.Layout.Facts.Add(new Field("Qty", "GetData(\"Data.Orders.Lines.Qty\")"));
			page.Controls.Add(pivot);
			ReportManager manager = ReportManager.CreateUnlicensedReportManager();
			manager.DataSources.Add("Data", data);

			List<string[]> rows = Rows(RenderTests.NewSlot(manager, "nested", template).RenderDocument().Pages[0]);

			Assert.Equal(new[] { "N", "303" }, rows[1]);
			Assert.Equal(new[] { "S", "70" }, rows[2]);
			Assert.Equal(new[] { "Total", "373" }, rows[3]);
		}

		[Fact]
		public void SkewnessOfValuesSkewedToTheLeftIsNegative()
		{
			IAggregateFunction skewness = new AggregateFunctionFactory.Skewness().CreateFunction();
			foreach (double value in new[] { 1.0, 5.0, 6.0 })
				skewness.AddValue(value);

			Assert.Equal(-0.59517, skewness.GetResult(), 5);
		}
	}
}
