/*
 * Renders a shape control into an Excel sheet as an empty cell range styled with the shape's fill
 * colour and line style. Only rectangle shapes are written; any other shape style leaves the sheet
 * untouched.
 */
using GarteTo.Reporting.DOM;
using GarteTo.Writers.Excel;
using System.Drawing;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Export.Excel.Adapters
{
	/// <summary>
	/// Вывод фигуры  в Excel
	/// </summary>
	public class ShapeExcelAdapter : ExcelAdapter
	{
		/// <summary>
		/// Вывод фигуры в Excel
		/// </summary>
		public override void Render(ExcelSheet sheet, int row, int col, int height, int width, ReportControl control)
		{
			Shape shapeControl = control as Shape;

			// This is an exact type comparison, so a subclass of RectangleShape is skipped like
			// any other style.
			if (shapeControl.ShapeStyle.GetType() == typeof(RectangleShape))
			{
				System.Drawing.Color back = System.Drawing.Color.White;
				if (shapeControl.Fill != null)
				{
					back = shapeControl.Fill.GetReplaceColor();
				}

				CellStyle style = new CellStyle(new FontDescriptor("Arial", 10), System.Drawing.ContentAlignment.MiddleCenter, new Border(new BorderLine(shapeControl.Line.Style,shapeControl.Line.Color,shapeControl.Line.Width)), 0, back, System.Drawing.Color.Black, Margins.Empty);
				sheet.WriteCell(row, col, height, width, "", style);
			}
		}
	}
}
