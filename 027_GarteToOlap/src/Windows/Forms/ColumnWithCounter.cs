/*
 * Measures grid column widths by posing as a pivot-table builder. GetColumnWidth opens a screen
 * graphics context and has the grid build itself through this object. The item, caption and fact
 * callbacks measure their text and keep the widest value per field. The result maps each field to
 * a pixel width, and the table and graphics exist only during that call.
 */
using System;
using System.Collections;
using System.Drawing;

namespace GarteTo.Olap.Windows.Forms
{
	/// <summary>
	/// This class is needed only one time, when colum for grid is creating.
	/// And removed after that. Used for calculate width of colums in grid.
	/// </summary>
	internal class ColumnWithCounter: IPivotTableBuilder
	{
		public ColumnWithCounter(Grid grid, int captionButtonsWidth)
		{
			this.grid = grid;
			this.captionButtonsWidth = captionButtonsWidth;
		}

		public Hashtable GetColumnWidth()
		{
			fieldWidth = new Hashtable();
			// The desktop graphics context is used only to measure strings and is disposed as soon
			// as Build returns.
			using (graphics = Graphics.FromHwnd(IntPtr.Zero))
			{
				grid.Build(this, new Point(0, 0));
			}
			// Nulling the field after copying it leaves no table held between calls.
			Hashtable tmpTable = fieldWidth;
			fieldWidth = null;
			return tmpTable;
		}

		private void SetWidths(Field field, CellStyle style, object value, int buttonsWidth, bool showZeroValues)
		{
			// Text width plus the button allowance, e.g. 40 pixels of text with 16 for buttons
			// gives 56.
			int width = (int) style.GetStringWidth(graphics, field.ValueToString(value, showZeroValues)) + buttonsWidth;
			if (!fieldWidth.ContainsKey(field))
			{
				fieldWidth.Add(field, width);
			}
			else
			{
				// Keeps the widest value seen so far for the field.
				fieldWidth[field] = Math.Max((int)(fieldWidth[field]), width);
			}
		}

		#region Implementation of IPivotTableBuilder

		void IPivotTableBuilder.BuildFieldItem(PivotTableBuilderParameter param, FieldItem fieldItem, Shift shift)
		{
			// Item values get no button allowance and are always formatted with zeros shown.
			this.SetWidths(param.Field, param.CellStyle, fieldItem.DisplayValue, 0, true);
		}

		void IPivotTableBuilder.BuildFieldCaption(PivotTableBuilderParameter param)
		{
			this.SetWidths(param.Field, param.CellStyle, param.Field.Caption, this.captionButtonsWidth, param.Grid.DataCube.ShowZeroValues);
		}

		void IPivotTableBuilder.BuildFact(PivotTableBuilderParameter param, double value)
		{
			this.SetWidths(param.Field, param.CellStyle, value, this.captionButtonsWidth, param.Grid.DataCube.ShowZeroValues);
		}

		void IPivotTableBuilder.BuildEmptyFact(PivotTableBuilderParameter param)
		{
			this.SetWidths(param.Field, param.CellStyle, "", this.captionButtonsWidth, param.Grid.DataCube.ShowZeroValues);
		}

		/// <summary>
		/// Cells and headlines do not affect column width.
		/// </summary>
		void IPivotTableBuilder.BuildCell(PivotTableBuilderParameter param, string caption)
		{
		}

		void IPivotTableBuilder.DrawCellHead(Export.HeadlineSettings head, PivotTableBuilderParameter param)
		{
		}

		#endregion

		#region Fields

		private Grid grid;
		private int captionButtonsWidth;
		private Hashtable fieldWidth;
		private Graphics graphics;

		#endregion
	}
}
