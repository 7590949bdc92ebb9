using System;
using System.Data;
using System.Windows.Forms;

namespace GarteTo.Olap.Windows.Forms
{
	/// <summary>
	/// Previews a style sheet on a small sample pivot table (two dimensions, one fact).
	/// </summary>
	public class StyleSheetViewer : DataCubeGrid
	{
		public StyleSheetViewer()
		{
			DataTable table = new DataTable("Sample");
			table.Columns.Add("Product", typeof(string));
			table.Columns.Add("Year", typeof(int));
			table.Columns.Add("Sales", typeof(double));
			table.Rows.Add("A", 2001, 10.0);
			table.Rows.Add("A", 2002, 12.0);
			table.Rows.Add("B", 2001, 7.0);
			table.Rows.Add("B", 2002, 9.0);

			DataCube cube = new DataCube();
			cube.Caption = "Sample";
			cube.YDimensions.Add(new Field("Product", "Product"));
			cube.XDimensions.Add(new Field("Year", "Year"));
			cube.Facts.Add(new Field("Sales", "Sales"));
			cube.DataSource = table;
			Source = cube;
		}

		/// <summary>
		/// Gets or sets the style sheet previewed.
		/// </summary>
		public StyleSheet StyleSheet
		{
			get { return Source.StyleSheet; }
			set
			{
				Source.StyleSheet = value;
				UpdateStyleSheet();
			}
		}

		/// <summary>
		/// Redraws the preview after the style sheet was edited.
		/// </summary>
		public void UpdateStyleSheet()
		{
			Source.RaiseDataCubeChanged();
		}
	}
}
