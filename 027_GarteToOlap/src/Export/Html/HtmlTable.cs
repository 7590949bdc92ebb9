using System.Collections;
using GarteTo.Framework.Drawing;

namespace GarteTo.Olap.Export.Html
{
	internal class HtmlTable
	{
		/// <summary>
		/// One table cell with its spans, text, style and border.
		/// </summary>
		private class Cell
		{
			private CellStyle	style;
			private CellBorder	border;
			private int			rowSpan;
			private int			colSpan;
			private string		text;

			/// <summary>
			/// Gets the style.
			/// </summary>
			/// <value>The style.</value>
			public CellStyle Style
			{
				get { return style; }
			}

			/// <summary>
			/// Gets the border.
			/// </summary>
			/// <value>The border.</value>
			public CellBorder Border
			{
				get { return border; }
			}

			/// <summary>
			/// Gets the row span.
			/// </summary>
			/// <value>The row span.</value>
			public int RowSpan
			{
				get { return rowSpan; }
			}

			/// <summary>
			/// Gets the col span.
			/// </summary>
			/// <value>The col span.</value>
			public int ColSpan
			{
				get { return colSpan; }
			}

			/// <summary>
			/// Gets the text.
			/// </summary>
			/// <value>The text.</value>
			public string Text
			{
				get { return text; }
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="Cell"/> class.
			/// </summary>
			/// <param name="rowSpan">The row span.</param>
			/// <param name="colSpan">The col span.</param>
			/// <param name="text">The text.</param>
			/// <param name="style">The style.</param>
			/// <param name="border">The border.</param>
			public Cell(int rowSpan, int colSpan, string text, CellStyle style, CellBorder border)
			{
				this.rowSpan = rowSpan;
				this.colSpan = colSpan;
				this.text    = text;
				this.style   = style;
				this.border  = border;
			}

			/// <summary>
			/// Writes the specified writer.
			/// </summary>
			/// <param name="writer">The writer.</param>
			/// <param name="styles">The styles.</param>
			/// <param name="isHtmlFragment">if set to <c>true</c> [is html fragment].</param>
			public void Write(HtmlWriter writer, Hashtable styles, bool isHtmlFragment)
			{
				writer.WriteOpenTag("td");

				if(RowSpan > 1)
					writer.WtiteAttribute("rowspan", RowSpan.ToString());
				
				if(ColSpan > 1)
					writer.WtiteAttribute("colspan", ColSpan.ToString());

				// A cell with no style gets neither a class nor an inline style.
				if(Style != null)
				{
					HtmlExportFilter.HtmlStyle htmlStyle = styles[Style] as HtmlExportFilter.HtmlStyle;
					// A class is used only for a full page, since a fragment has no style block to
					// define it.
					if(htmlStyle != null && !isHtmlFragment)
						writer.WtiteAttribute("class", htmlStyle.Name);
					else
						writer.WtiteAttribute("style", HtmlWriter.GetStyle(Style, Border));
				}

				// Empty text becomes a space, which WriteText turns into a non-breaking space so
				// the cell keeps its height and borders; null writes nothing.
				if(Text != null)
					writer.WriteText(Text.Length > 0 ? Text : " ");

				writer.WriteCloseTag("td");
			}
		}

		/// <summary>
		/// Indexed [row, column]; only the top-left position of a spanned cell is set, and null
		/// positions are skipped when written.
		/// </summary>
		private Cell[,] table;
		private int[]   columnsWidths;
		private int		rowHeight;

		/// <summary>
		/// Gets or sets the height of the row.
		/// </summary>
		/// <value>The height of the row.</value>
		public int RowHeight
		{
			get { return rowHeight; }
			set { rowHeight = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HtmlTable"/> class.
		/// </summary>
		/// <param name="rowCount">The row count.</param>
		/// <param name="colCount">The col count.</param>
		public HtmlTable(int rowCount, int colCount)
		{
			table = new Cell[rowCount, colCount];
			columnsWidths = new int[colCount];
		}

		/// <summary>
		/// Adds the cell.
		/// </summary>
		/// <param name="rowNumber">The row number.</param>
		/// <param name="colNumber">The col number.</param>
		/// <param name="rowSpan">The row span.</param>
		/// <param name="colSpan">The col span.</param>
		/// <param name="text">The text.</param>
		/// <param name="style">The style.</param>
		/// <param name="border">The border.</param>
		public void AddCell(int rowNumber, int colNumber, int rowSpan, int colSpan, string text, CellStyle style, CellBorder border)
		{
			table[rowNumber, colNumber] = new Cell(rowSpan, colSpan, text, style, border);
		}

		/// <summary>
		/// Sets the width of the column.
		/// </summary>
		/// <param name="colNumber">The col number.</param>
		/// <param name="width">The width.</param>
		public void SetColumnWidth(int colNumber, int width)
		{
			columnsWidths[colNumber] = width;
		}

		/// <summary>
		/// A header row of empty th cells only sets the column widths.
		/// </summary>
		private void WriteHeader(HtmlWriter writer)
		{
			writer.WriteOpenTag("thead");
			writer.WriteOpenTag("tr");

			for(int i = 0; i < columnsWidths.Length; i++)
			{
				writer.WriteOpenTag("th");
				writer.WtiteAttribute("width", HtmlWriter.ConvertToPunct(columnsWidths[i]));
				writer.WriteCloseTag("th");
			}

			writer.WriteCloseTag("tr");
			writer.WriteCloseTag("thead");
		}

		private void WriteBody(HtmlWriter writer, Hashtable styles, bool isHtmlFragment)
		{
			// Both sizes come from the array, so they match the constructor arguments.
			int rowCount = table.GetUpperBound(0) + 1;
			int colCount = table.GetUpperBound(1) + 1;

			writer.WriteOpenTag("tbody");

			// One height for every row, converted from pixels to points.
			string height = HtmlWriter.ConvertToPunct(RowHeight);

			for(int i = 0; i < rowCount; i++)
			{
				writer.WriteOpenTag("tr");
				writer.WtiteAttribute("height", height);

				for(int j = 0; j < colCount; j++)
				{
					if(table[i, j] != null)
						table[i, j].Write(writer, styles, isHtmlFragment);
				}

				writer.WriteCloseTag("tr");
			}

			writer.WriteCloseTag("tbody");
		}

		/// <summary>
		/// Writes the specified writer.
		/// </summary>
		/// <param name="writer">The writer.</param>
		/// <param name="styles">The styles.</param>
		/// <param name="isHtmlFragment">if set to <c>true</c> [is html fragment].</param>
		public void Write(HtmlWriter writer, Hashtable styles, bool isHtmlFragment)
		{
			writer.WriteOpenTag("table");
			writer.WtiteAttribute("border",      "0");
			writer.WtiteAttribute("cellspacing", "0");
			writer.WtiteAttribute("cellpadding", "0");

			WriteHeader(writer);
			WriteBody(writer, styles, isHtmlFragment);

			writer.WriteCloseTag("table");
		}
	}
}
