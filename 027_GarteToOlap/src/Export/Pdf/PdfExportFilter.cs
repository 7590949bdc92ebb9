/*
 * Renders a data cube's pivot grid into a PDF document, one page at a time. ExportDocument creates
 * the writer and a Grid, then calls WritePage at least once and repeats while the row shift is
 * below the data row count. Each WritePage sizes the grid to the space left after the page and
 * table headlines, builds the grid inside a clip, and then advances the column and row shifts. The
 * grid calls back through the IPivotTableBuilder methods, which draw each cell by turning grid
 * coordinates (y downward) into PDF coordinates (y upward from the page bottom).
 */
using System;
using System.IO;
using System.Drawing;

using GarteTo.Framework;
using GarteTo.Framework.Drawing;
using GarteTo.Writers.Pdf;

namespace GarteTo.Olap.Export.Pdf
{
	/// <summary>
	/// Фильтр, экспортирующий сводную таблицу в формат Pdf.
	/// </summary>
	internal class PdfExportFilter : ExportFilter, IPivotTableBuilder
	{
        public PdfExportFilter(DataCube dataCube)
            : base(dataCube)
		{
		}

        /// <summary>
		/// Осуществляет экспорт сводной таблицы в файл формата Pdf.
		/// </summary>
        public override void Export( Stream stream )
		{
            ExportDocument(stream);
		}

		#region Поля

		/// <summary>
		/// Starts as a default instance and the setter rejects null, so ExportSettings is never
		/// null when pages are laid out.
		/// </summary>
		private PdfExportSettings exportSettings = new PdfExportSettings();
		/// <summary>
		/// Page headline settings; when null, WritePage reserves no space for them and draws
		/// nothing.
		/// </summary>
		private HeadlineSettings pageHeader;
		private HeadlineSettings pageFooter;

		/// <summary>
		/// Counts of data columns and rows, with the dimension header columns and rows removed;
		/// ExportDocument sets them and they bound the column and row shifts.
		/// </summary>
		private int columnCount;
		private int rowCount;

		private Grid grid;
		private PdfWriter writer;
		/// <summary>
		/// Used only to measure strings, and valid only inside the using block in ExportDocument,
		/// so the cell drawing callbacks must run during WritePage.
		/// </summary>
		private Graphics tempGraphics;
		private float dy;
		/// <summary>
		/// Set in WritePage when the table ends on this page but its footer does not fit; PaintHead
		/// then puts the footer on an extra page.
		/// </summary>
		private bool endPage;
		#endregion

		#region Свойства

		/// <summary>
		/// Задает колонтитул для верха страницы.
		/// </summary>
        public HeadlineSettings PageHeader
		{
			get { return this.pageHeader ; }
            set { this.pageHeader = value; }
		}

        /// <summary>
        /// Задает колонтитул для низа страницы.
        /// </summary>
        public HeadlineSettings PageFooter
        {
			get { return this.pageFooter ; }
            set { this.pageFooter = value; }
        }
        
        /// <summary>
		/// Задает параметры экспорта.
		/// </summary>
		public PdfExportSettings ExportSettings
		{
			get { return this.exportSettings ; }
			set
			{
				if( value == null )
					throw ExceptionBuilder.ArgumentNull("ExportSettings");

				this.exportSettings = value ;
			}
		}

		#endregion

		#region Методы

		private bool HasMorePages()
		{
			// Columns are paged inside each row band, so the whole export ends once the row shift
			// passes the last data row.
			return grid.RowShift < rowCount ;
		}

		private void SetVisible()
		{
			// Row dimension headers repeat on every new row band and column headers on every new
			// column band; the setting makes both appear on every page.
			grid.XDimensionsVisible = ((grid.RowShift == 0) || ExportSettings.DimensionsOnEveryPage);
			grid.YDimensionsVisible = ((grid.ColumnShift == 0) || ExportSettings.DimensionsOnEveryPage);
			grid.TitleVisible = ( grid.RowShift == 0 || ExportSettings.TitleOnEveryPage );
			// Field captions repeat on later row bands only when both the caption setting and the
			// dimension setting are on.
			grid.FieldsCaptionVisible = ( grid.RowShift == 0 || ( ExportSettings.FieldCaptionsOnEveryPage && ExportSettings.DimensionsOnEveryPage ) );
		}

		VectorRectangle GetTextBounds( VectorRectangle bounds, string text, CellStyle style )
		{
			// Returns the text rectangle as an offset inside the cell. For example, a cell 100
			// wide with text 40 wide and centre alignment gives x = 30, then 31 after the padding.
			// Because PDF y grows upward, top alignment uses the largest y and bottom alignment
			// leaves y at 0.
			text = text.Trim();
			Vector textSize = tempGraphics.MeasureString(text, style.Font);
			double x = 0, y = 0;

			// Горизонтальное выравнивание текста в ячейке.
            if (style.ContentAlignment == ContentAlignment.TopCenter
                || style.ContentAlignment == ContentAlignment.MiddleCenter
                || style.ContentAlignment == ContentAlignment.BottomCenter)
				x = (bounds.Width - textSize.Width) / 2;
            else if (style.ContentAlignment == ContentAlignment.TopRight
                || style.ContentAlignment == ContentAlignment.MiddleRight
                || style.ContentAlignment == ContentAlignment.BottomRight)
				x = bounds.Width - textSize.Width;

            // Вертикальное выравнивание текста в ячейке.
            if (style.ContentAlignment == ContentAlignment.TopLeft
                || style.ContentAlignment == ContentAlignment.TopCenter
                || style.ContentAlignment == ContentAlignment.TopRight)
				y = bounds.Height - textSize.Height;
            else if (style.ContentAlignment == ContentAlignment.MiddleLeft
                || style.ContentAlignment == ContentAlignment.MiddleCenter
                || style.ContentAlignment == ContentAlignment.MiddleRight)
				y = (bounds.Height - textSize.Height) / 2;

			// Text larger than the cell would give a negative offset, so it is pinned to the
			// cell's left or bottom edge.
			x = Math.Max(x, 0);
			y = Math.Max(y, 0);

			// Отступ в ячейке.
			x += 1;

			return new VectorRectangle( x, y - 1, textSize.Width, textSize.Height);
		}

		/// <summary>
		/// Рисует границы ячейки.
		/// </summary>
		private void DrawBorder( VectorRectangle bounds, CellBorder cellBorder)
		{
			// Each pair of lines is drawn only when its colour's alpha is above 126, so fully
			// transparent or mostly transparent borders are skipped.
			if (cellBorder.HorizontalLineColor.A > 126)
			{
				writer.SetPathColor(cellBorder.HorizontalLineColor);
				writer.DrawLine(bounds.TopLeft, bounds.TopRight);
				writer.DrawLine(bounds.BottomRight, bounds.BottomLeft);
			}

			if (cellBorder.VerticalLineColor.A > 126)
			{
				writer.SetPathColor(cellBorder.VerticalLineColor);
				writer.DrawLine(bounds.TopRight, bounds.BottomRight);
				writer.DrawLine(bounds.BottomLeft, bounds.TopLeft);
			}
		}

		#region IPivotTableBuilder Members

		private void DrawCell( string text, PivotTableBuilderParameter param, CellBorder cellBorder, double value )
		{
            Rectangle r = param.Bounds;
			PointF start;

			// The y value flips the grid's top-down position into PDF space. For example, page
			// height 841.89, top margin 42.52 and a cell at Y 0 with height 20 give 841.89 − 0 −
			// 20 − 42.52 = 779.37 for the cell's lower edge.
			start = new PointF( (float)(r.Location.X + ExportSettings.Margins.Left),
				(float)(ExportSettings.PageSize.Height - (param.Bounds.Location.Y ) - (param.Bounds.Height ) - ExportSettings.Margins.Top - dy));
			
			Rectangle rect = param.Bounds;
			SizeF size = new SizeF(rect.Size.Width, param.Bounds.Size.Height );

			writer.DrawFillRectangle(start, size, param.CellStyle.BackColor);

			// Only fact cells pass a nonzero value, so only they can get a progress bar. Its width
			// is the cell width scaled by the fact's percentage: width 80 at 25 percent gives 20.
			if( value > 0 && param.Field.ShowProgress )
			{
				double percent = param.Grid.DataCube.PivotTable.GetFactPercent( param.CellInfo.YFieldItem, 
					param.CellInfo.XFieldItem, param.CellInfo.Field );
				writer.DrawFillRectangle( start, new SizeF( (float)( size.Width * percent / 100 ),
					size.Height ), param.CellStyle.ProgressBarColor );
			}
			
			VectorRectangle bounds = new VectorRectangle( new RectangleF( start, size ) );
			FontDescriptor desc  = new FontDescriptor( param.CellStyle.Font );

			writer.OutText( text, bounds, GetTextBounds( bounds, text, param.CellStyle ), desc, param.CellStyle.ForeColor, 0 );

			DrawBorder( bounds, cellBorder );
		}

		private void WritePage()
		{
			endPage = false;
			SetVisible();
			writer.NewPage(ExportSettings.PageSize);

			SizeF area = new SizeF(
				(float)(ExportSettings.PageSize.Width -
				ExportSettings.Margins.Left -
				ExportSettings.Margins.Right),
				(float)(ExportSettings.PageSize.Height -
				ExportSettings.Margins.Top -
				ExportSettings.Margins.Bottom));

			PointF startPoint = new PointF((float)ExportSettings.Margins.Left, (float)ExportSettings.Margins.Bottom);
			int headerHeight = grid.RowHeight;
			Point startTablePoint = new Point(0, 0);

			// The page footer is measured and laid out at the bottom of the area before the table,
			// and its height is reserved in headerHeight.
			if(PageFooter != null)
			{
				PageFooter.CalculateTextHeight(( int )area.Width);
				
				headerHeight += PageFooter.Height;				
				int tableTop = (int)area.Height - PageFooter.Height;

				grid.BuildPageFooter(this,
					new Point(startTablePoint.X, tableTop), PageFooter, (int)area.Width);
			}

			if(PageHeader != null)
			{
				PageHeader.CalculateTextHeight(( int )area.Width);

				headerHeight += PageHeader.Height;

				int headerWidth = (int)(ExportSettings.PageSize.Width -
					ExportSettings.Margins.Left -
					ExportSettings.Margins.Right);

				grid.BuildPageHeader(this, startTablePoint, PageHeader, headerWidth);
				startTablePoint.Y += PageHeader.Height;
			}

            grid.Size = new Size((int)area.Width, (int)area.Height - headerHeight);

			int gridWidth = grid.GetVisibleColumnsWidth() + grid.GetFactsTableBounds().Location.X;
			// The table header is drawn only on the first row band.
			bool header = (grid.RowShift == 0) && (Header != null);

			if(header)
			{
				Header.CalculateTextHeight(gridWidth);
				headerHeight += Header.Height;
			}

			bool footer = false;

			// First the code checks whether the table ends on this page without the footer. If so,
			// it checks again with the footer's height reserved. If the footer still fits, its
			// height stays reserved. If not, endPage sends the footer to a page of its own.
			if(Footer != null)
			{
				Footer.CalculateTextHeight(gridWidth);

				Size tempSize = new Size((int)area.Width, (int)area.Height - headerHeight);
				
				footer = grid.IsEndPage(tempSize);

				if(footer)
				{
					int height = headerHeight + Footer.Height;
					tempSize = new Size((int)area.Width, (int)area.Height - height);
					
					footer = grid.IsEndPage(tempSize);
					if(!footer)
					{
						endPage = !footer;
					}
					else
					{
						headerHeight += Footer.Height;
					}
				}
			}

            // The grid is resized with the final reserved height, so its visible rows and columns
            // reflect the space actually left.
            grid.Size = new Size((int)area.Width, (int)area.Height - headerHeight);

			int gridHeight = grid.GetVisibleRowHeight() + grid.GetFactsTableBounds().Location.Y;
			// Lower edge of the built table in PDF coordinates; it is the origin of the clip
			// rectangle.
			startPoint.Y = (float)(area.Height - (startTablePoint.Y) - (gridHeight) + ExportSettings.Margins.Bottom);

			// Saving and restoring the state around the clip limits it to the grid, so the
			// headlines drawn afterwards are not cut off.
			writer.SaveState();
			
			SetClip(startPoint, headerHeight);

			grid.Build( this, startTablePoint );

			writer.RestoreState();

			PaintHead(header, footer, ref startTablePoint);

			// The column shift moves forward by the visible column count minus one, but by at
			// least one so the loop always progresses, and it is capped at columnCount. For
			// example, from 0 with 5 visible columns it goes to 4; with 1 visible column it goes
			// to 1.
			grid.ColumnShift = Math.Min( Math.Max( grid.ColumnShift + grid.GetVisibleColumnCount() - 1, grid.ColumnShift + 1 ),
				columnCount );

			// After the last column band, paging returns to the first column and the row shift
			// moves forward by the same rule.
			if( grid.ColumnShift >= columnCount )
			{
				grid.ColumnShift = 0 ;
				grid.RowShift = Math.Min( Math.Max( grid.RowShift + grid.GetVisibleRowCount() - 1, grid.RowShift + 1 ),
					rowCount );
			}
		}

		private void SetClip(PointF start, int heightHeat)
		{
			int width = grid.GetVisibleColumnsWidth() + grid.GetFactsTableBounds().Location.X;
            int height = grid.GetVisibleRowHeight();
            int heightHeader = grid.GetFactsTableBounds().Location.Y;
			
			// The extra half point keeps the border lines on the far edges of the grid inside the
			// clip.
			SizeF size = new SizeF(width + 0.5f, height + heightHeader + 0.5f);
			
			writer.SetClip(new RectangleF(start, size));
		}

		/// <summary>
		/// Отрисовывает header и footer.
		/// </summary>
		private void PaintHead(bool first, bool end, ref Point startPoint)
		{
			if(first)
			{
				grid.BuildHeader(this, startPoint, Header);
				startPoint.Y += Header.Height;
			}

			if(end)
			{
				grid.BuildFooter(this, startPoint, Footer);
			}

			// The footer that did not fit is drawn at the origin of a fresh page.
			if(endPage)
			{
				writer.NewPage(ExportSettings.PageSize);
				grid.BuildHeader(this, new Point(0, 0), Footer);
			}
		}

		private void ExportDocument(Stream stream)
		{
			writer = new PdfWriter(DataCube.Caption);
			writer.EmbeddedFonts = ExportSettings.EmbedFont;
			writer.EmbedPrivateCharacters = true;

			this.grid = new Grid(DataCube);
			// The dimension header columns and rows are subtracted, so the shifts count only data
			// columns and rows.
			columnCount = grid.GetColumnCount() - grid.GetColumnYDimension();
			rowCount = grid.GetRowCount() - grid.GetRowXDimension();
		
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(100, 100))
            {
                using (tempGraphics = Graphics.FromImage(bitmap))
                {
                    // Point units make the measured text sizes match the PDF page units used for
                    // cell bounds.
                    tempGraphics.PageUnit = GraphicsUnit.Point;
                    do
                    {
                        WritePage();
                    }
                    while (HasMorePages());
                }
            }

			writer.Save(stream);
		}

		private void WriteText(PivotTableBuilderParameter param, RectangleF bounds, System.Text.StringBuilder textOutput, ref double count, Font font, string fullText)
		{
			Vector fullMeasure = this.tempGraphics.MeasureString( fullText, font );
			VectorRectangle textBounds = GetTextBounds( bounds, textOutput.ToString(), param.CellStyle );
			double y = 0;

			// Вертикальное выравнивание текста в ячейке.
            if (param.CellStyle.ContentAlignment == ContentAlignment.TopLeft
                || param.CellStyle.ContentAlignment == ContentAlignment.TopCenter
                || param.CellStyle.ContentAlignment == ContentAlignment.TopRight)
				y = bounds.Height;
            else if (param.CellStyle.ContentAlignment == ContentAlignment.MiddleLeft
                || param.CellStyle.ContentAlignment == ContentAlignment.MiddleCenter
                || param.CellStyle.ContentAlignment == ContentAlignment.MiddleRight)
				y = (bounds.Height + fullMeasure.Height) / 2;

			// Each line is placed below the previous ones by the height already written, counted
			// from the aligned top of the whole block; the writer hangs it from its bounds' top.
			textBounds.Y = y - count - textBounds.Height;
			// count collects the heights of the lines already written, so the next line is placed
			// below them.
			count += textBounds.Height;
			writer.OutText( textOutput.ToString(), 
				bounds, 
				textBounds,
				new FontDescriptor( font ),
				param.CellStyle.ForeColor, 0 );

			// The buffer is cleared so the caller can collect the next line into it.
			textOutput.Remove(0, textOutput.Length);
		}

		void IPivotTableBuilder.DrawCellHead(HeadlineSettings head, PivotTableBuilderParameter param)
		{
			string fullText = head.Text;

            Rectangle r = param.Bounds;
			PointF start;

			start = new PointF( (float)(r.Location.X + ExportSettings.Margins.Left),
				(float)(ExportSettings.PageSize.Height - (param.Bounds.Location.Y ) -
				(param.Bounds.Height ) - ExportSettings.Margins.Top - dy));

			writer.DrawFillRectangle(start, param.Bounds.Size, param.CellStyle.BackColor);

			RectangleF bounds = new RectangleF( start, param.Bounds.Size );

			Font font = param.CellStyle.Font;

			System.Text.StringBuilder textOutput = new System.Text.StringBuilder();
			double count = 0;
			
			for(int i = 0; i < fullText.Length; i++)
			{				
				// Either \r or \n ends a line, so a \r\n pair flushes twice, the second time with
				// an empty buffer.
				if(fullText[i] == '\n' || fullText[i] == '\r')
				{
					WriteText(param, bounds, textOutput, ref count, font, fullText);
				}
				else
				{
					textOutput.Append(fullText[i]);
				}
			}

			// Text after the last line break still has to be written.
			if(textOutput.Length > 0)
			{
				WriteText(param, bounds, textOutput, ref count, font, fullText);
			}

			DrawBorder(bounds, param.Grid.DataCube.StyleSheet.DimensionBorder);
		}

		void IPivotTableBuilder.BuildFieldItem(PivotTableBuilderParameter param, FieldItem fieldItem, Shift shift)
		{
			string value = fieldItem.DisplayValue.ToString();

			DrawCell(value, param, param.Grid.DataCube.StyleSheet.DimensionBorder, 0);			
		}

		void IPivotTableBuilder.BuildFieldCaption(PivotTableBuilderParameter param)
		{
			this.DrawCell(param.CellInfo.Field.Caption, param, param.Grid.DataCube.StyleSheet.DimensionBorder, 0);								
		}

		void IPivotTableBuilder.BuildFact(PivotTableBuilderParameter param, double value)
		{
			// The real value is passed on so DrawCell can decide whether to draw a progress bar;
			// ShowZeroValues controls how zero is formatted.
			string text = param.CellInfo.Field.ValueToString( value, param.Grid.DataCube.ShowZeroValues );
			this.DrawCell(text, param, param.Grid.DataCube.StyleSheet.FactBorder, value );			
		}

		void IPivotTableBuilder.BuildEmptyFact(PivotTableBuilderParameter param)
		{
			// Empty fact cells still get their background and fact border, which keeps the table
			// grid unbroken.
			this.DrawCell("", param, param.Grid.DataCube.StyleSheet.FactBorder, 0 );
		}

		void IPivotTableBuilder.BuildCell(PivotTableBuilderParameter param, string caption)
		{
			this.DrawCell( caption, param, param.Grid.DataCube.StyleSheet.DimensionBorder, 0 );
		}

		#endregion

		#endregion
	}
}
