using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Olap;
using GarteTo.Olap.Windows.Forms;
using Xunit;

namespace GarteTo.Olap.Tests
{
	public class DataCubeGridTests
	{
		class ClickableGrid : DataCubeGrid
		{
			public void ClickAt(Point point)
			{
				OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
			}
		}

		[Fact]
		public void ClickOnDimensionItemDrillsUpAndDown()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Region", typeof(string));
			table.Columns.Add("Product", typeof(string));
			table.Columns.Add("Amount", typeof(double));
			table.Rows.Add("East", "Chairs", 1.0);
			table.Rows.Add("East", "Desks", 2.0);
			table.Rows.Add("West", "Chairs", 4.0);
			DataCube cube = new DataCube();
			cube.YDimensions.Add(new Field("Region", "Region"));
			cube.YDimensions.Add(new Field("Product", "Product"));
			cube.Facts.Add(new Field("Amount", "Amount"));
			cube.DataSource = table;

			using (ClickableGrid grid = new ClickableGrid())
			{
				grid.Size = new Size(500, 300);
				grid.Source = cube;
				// Items are sorted, so East comes before West.
				FieldItem east = cube.PivotTable.YRoot.ChildItems[0];
				int rows = grid.Grid.GetRowCount();
				// The cell in the row-dimension column on row 0, the header of the first Region
				// item.
				Rectangle bounds = grid.Grid.GetCellBounds(new Grid.Cell(grid.Grid.GetRowXDimension(), 0));

				// Two pixels inside the bounds, so the click falls inside the cell and not on its
				// edge.
				grid.ClickAt(new Point(bounds.X + 2, bounds.Y + 2));
				Assert.True(east.Collapsed);
				// East's Chairs, Desks and their total fold into one row: 3 - 1 = 2 fewer.
				Assert.Equal(rows - 2, grid.Grid.GetRowCount());

				// A second click on the same item expands it again.
				grid.ClickAt(new Point(bounds.X + 2, bounds.Y + 2));
				Assert.False(east.Collapsed);
			}
		}
	}
}
