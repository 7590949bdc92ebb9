/*
 * Writes one pivot table into an Excel sheet by acting as the builder the grid calls for each
 * caption, field item and fact. Each callback asks the TableTracer passed in for the row, column
 * and spans matching the cell's pixel bounds. It then turns the OLAP cell style and border colours
 * into a writer cell style and writes the cell. Numeric facts are written as numbers with a number
 * format rather than as text.
 */
using System;
using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Writers.Excel;
using System.Globalization;

namespace GarteTo.Olap.Export.Excel
{
	internal class ExcelSheetBuilder : IPivotTableBuilder
	{
		private ExcelSheet sheet;
		private TableTracer tracer;
		/// <summary>
		/// Row offset added to every cell written after it is set, leaving room above the table.
		/// </summary>
		private int shift;

		/// <summary>
		/// Initializes a new instance of the <see cref="ExcelSheetBuilder"/> class.
		/// </summary>
		/// <param name="sheet">The sheet.</param>
		/// <param name="tracer">The tracer.</param>
		public ExcelSheetBuilder(ExcelSheet sheet, TableTracer tracer)
		{
			this.sheet  = sheet;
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
			// Maps the grid's pixel rectangle to tracer row, column and spans. The sheet position
			// adds one to both and Shift to the row, so tracer row 0, column 0 with Shift 2 lands
			// at row 3, column 1.
			TableTracer.Cell cell = tracer.GetCell(bounds);
			
			FontDescriptor font = new FontDescriptor(style.Font);

			// Every side is a solid line of width 1, coloured from the border set the caller picks
			// (dimension, fact or black).
			BorderLine horzBorderLine = new BorderLine(LineStyle.Solid, border.HorizontalLineColor, 1);
			BorderLine vertBorderLine = new BorderLine(LineStyle.Solid, border.VerticalLineColor, 1);
			Border cellBorder = new Border(horzBorderLine, horzBorderLine, vertBorderLine, vertBorderLine);

			GarteTo.Writers.Excel.CellStyle cellStyle = new GarteTo.Writers.Excel.CellStyle(font, style.ContentAlignment, cellBorder,
				0, style.BackColor, style.ForeColor, Framework.Drawing.Margins.Empty);

			sheet.WriteCell(cell.Row + 1 + shift, cell.Column + 1, cell.RowSpan, cell.ColumnSpan, text, cellStyle);
		}

		/// <summary>
		/// Returns the given format, or, when it is null or blank, builds one with as many decimals
		/// as the value's invariant-culture text shows.
		/// </summary>
		private string GetTextFormat(string stringFormat, double value)
		{
			string format = stringFormat;
			if(format == null || format.Trim().Length == 0)
			{
				// Example: 3.25 gives "3.25" with the point at index 1, padded to 4 characters, so
				// "0.00". 12 has no point and gets "0".
				string s = value.ToString(CultureInfo.InvariantCulture);
				int pos = s.IndexOf(".");
				if(pos > 0)
					format = "0.".PadRight(s.Length - pos + 1, '0');
				else
					format = "0";
			}
			return format;
		}

		private void AddCell(Rectangle bounds, double value, CellStyle style, CellBorder border, string stringFormat)
		{
			TableTracer.Cell cell = tracer.GetCell(bounds);
			
			FontDescriptor font = new FontDescriptor(style.Font);

			BorderLine horzBorderLine = new BorderLine(LineStyle.Solid, border.HorizontalLineColor, 1);
			BorderLine vertBorderLine = new BorderLine(LineStyle.Solid, border.VerticalLineColor, 1);
			Border cellBorder = new Border(horzBorderLine, horzBorderLine, vertBorderLine, vertBorderLine);

			GarteTo.Writers.Excel.CellStyle cellStyle = new GarteTo.Writers.Excel.CellStyle(font, style.ContentAlignment, cellBorder,
				0, style.BackColor, style.ForeColor, Framework.Drawing.Margins.Empty);
			
			cellStyle.TextFormat = GetTextFormat(stringFormat, value);
			
			sheet.WriteCell(cell.Row + 1 + shift, cell.Column + 1, cell.RowSpan, cell.ColumnSpan, value, cellStyle);
		}

		private void AddEmptyCell(Rectangle bounds, CellStyle style, CellBorder border)
		{
			TableTracer.Cell cell = tracer.GetCell(bounds);
			
			FontDescriptor font = new FontDescriptor(style.Font);

			BorderLine horzBorderLine = new BorderLine(LineStyle.Solid, border.HorizontalLineColor, 1);
			BorderLine vertBorderLine = new BorderLine(LineStyle.Solid, border.VerticalLineColor, 1);
			Border cellBorder = new Border(horzBorderLine, horzBorderLine, vertBorderLine, vertBorderLine);

			GarteTo.Writers.Excel.CellStyle cellStyle = new GarteTo.Writers.Excel.CellStyle(font, style.ContentAlignment, cellBorder,
				0, style.BackColor, style.ForeColor, Framework.Drawing.Margins.Empty);
			
			// Empty fact cells keep the fact style and borders but carry no value and use the
			// General format.
			cellStyle.TextFormat = "General";
			
			sheet.WriteEmptyCell(cell.Row + 1 + shift, cell.Column + 1, cell.RowSpan, cell.ColumnSpan, cellStyle);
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
			// Percent facts are stored divided by 100 with a trailing % in the format, which Excel
			// shows multiplied by 100 again. For example, 12.5 gets "0.0%" from the undivided
			// value, is stored as 0.125 and displays as 12.5%.
			if(param.Field.ShowPercent)
			{
				string format = GetTextFormat(param.Field.Format, value) + "%";
				AddCell(param.Bounds, value / 100, param.CellStyle, param.Grid.DataCube.StyleSheet.FactBorder, format);
			}
			else
				AddCell(param.Bounds, value, param.CellStyle, param.Grid.DataCube.StyleSheet.FactBorder, param.Field.Format);
		}
		void IPivotTableBuilder.BuildEmptyFact(PivotTableBuilderParameter param)
		{
			AddEmptyCell(param.Bounds, param.CellStyle, param.Grid.DataCube.StyleSheet.FactBorder);
		}
		
		void IPivotTableBuilder.BuildCell(PivotTableBuilderParameter param, string caption)
		{
			// Free captions and headline cells use the fixed black border instead of a style sheet
			// border.
			AddCell(param.Bounds, caption, param.CellStyle, CellBorder.Black);
		}

		void IPivotTableBuilder.DrawCellHead(HeadlineSettings head, PivotTableBuilderParameter param)
		{
			AddCell(param.Bounds, head.Text, param.CellStyle, CellBorder.Black);
		}
	}
}
