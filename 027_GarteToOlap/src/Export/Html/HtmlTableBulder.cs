/*
 * Fills an HtmlTable from the grid's builder callbacks during the second export pass. Each
 * callback turns the cell's pixel bounds into row, column and spans through the TableTracer, adds
 * Shift to the row, and stores text, style and border. Every value, facts included, is stored as
 * formatted text.
 */
using System.Drawing;
using GarteTo.Framework.Drawing;

namespace GarteTo.Olap.Export.Html
{
	internal class HtmlTableBulder : IPivotTableBuilder
	{
		private HtmlTable	table;
		private TableTracer tracer;
		/// <summary>
		/// Rows to move each cell down; the export filter sets it to leave room for a header row.
		/// </summary>
		private int			shift;

		/// <summary>
		/// Initializes a new instance of the <see cref="HtmlTableBulder"/> class.
		/// </summary>
		/// <param name="table">The table.</param>
		/// <param name="tracer">The tracer.</param>
		public HtmlTableBulder(HtmlTable table, TableTracer tracer)
		{
			this.table = table;
			this.tracer = tracer;
		}

		/// <summary>
		/// Gets or sets the shift.
		/// </summary>
		/// <value>The shift.</value>
		public int Shift
		{
			get {return shift;}
			set {shift = value;}
		}

		private void AddCell(Rectangle bounds, string text, CellStyle style, CellBorder border)
		{
			TableTracer.Cell cell = tracer.GetCell(bounds);
			table.AddCell(cell.Row + shift, cell.Column, cell.RowSpan, cell.ColumnSpan, text, style, border);
		}

		void IPivotTableBuilder.BuildFieldItem(PivotTableBuilderParameter param, FieldItem fieldItem, Shift shift)
		{
			string text = param.Field.ValueToString(fieldItem.DisplayValue, true);
			AddCell(param.Bounds, text, param.CellStyle, param.Grid.DataCube.StyleSheet.DimensionBorder);
		}

		void IPivotTableBuilder.BuildFieldCaption(PivotTableBuilderParameter param)
		{
			AddCell(param.Bounds, param.Field.Caption, param.CellStyle, param.Grid.DataCube.StyleSheet.DimensionBorder);
		}

		void IPivotTableBuilder.BuildFact(PivotTableBuilderParameter param, double value)
		{
			// The field formats the fact, with the cube's ShowZeroValues flag passed through.
			string text = param.Field.ValueToString(value, param.Grid.DataCube.ShowZeroValues);
			AddCell(param.Bounds, text, param.CellStyle, param.Grid.DataCube.StyleSheet.FactBorder);
		}

		void IPivotTableBuilder.BuildEmptyFact(PivotTableBuilderParameter param)
		{
			// An empty string rather than null, so HtmlTable still writes the cell, as a single
			// non-breaking space.
			AddCell(param.Bounds, "", param.CellStyle, param.Grid.DataCube.StyleSheet.FactBorder);
		}

		void IPivotTableBuilder.BuildCell(PivotTableBuilderParameter param, string caption)
		{
			AddCell(param.Bounds, caption, param.CellStyle, CellBorder.Black);
		}

		void IPivotTableBuilder.DrawCellHead(HeadlineSettings head, PivotTableBuilderParameter param)
		{
			AddCell(param.Bounds, head.Text, param.CellStyle, CellBorder.Black);
		}
	}
}
