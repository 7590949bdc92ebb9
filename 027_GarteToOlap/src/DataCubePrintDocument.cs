/*
 * Prints a DataCube by subclassing PrintDocument and acting as its own IPivotTableBuilder.
 * OnBeginPrint builds a Grid over the cube and a PrinterPainter. Each OnPrintPage call reserves
 * space for page header, report header, page footer and report footer, sizes the grid to what is
 * left, and calls grid.Build, which calls back the builder methods that draw cells with the
 * painter on the current page's Graphics. After each page UpdateTable moves the column window,
 * then the row window once the columns are used up, and HasMorePages decides whether printing goes
 * on.
 */
using System;
using System.Drawing;
using GarteTo.Olap.Export;
using System.ComponentModel;
using GarteTo.Olap.Design;
using GarteTo.Framework;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace GarteTo.Olap
{
	/// <summary>
	/// Provides the ability to print a <see cref="DataCube"/> object. 
	/// </summary>
    [ToolboxBitmap(typeof(DataCubePrintDocument)), Designer(typeof(DataCubePrintDocumentDesigner))]
    public class DataCubePrintDocument: System.Drawing.Printing.PrintDocument, IPivotTableBuilder
    {

        [Category("Data"), DefaultValue(null)]
        private DataCube dataCube;
        
        [Description(@"Indicates the data cube for the DataCubePrintDocument")]
		public DataCube DataCube 
		{
			get 
			{
                return dataCube;
			}
			set 
			{
                dataCube = value;
			}
		}
		
		/// <summary>
		/// Never null, because the setter rejects null, so StartInit and SetVisible read its flags
		/// without checks.
		/// </summary>
		private DataCubePrintSettings printSettings = new DataCubePrintSettings();

		/// <summary>
		/// The Print settings of DataCubePrintDocument.
		/// </summary>
		[Browsable(false)]
		public DataCubePrintSettings PrintSettings
		{
			get
			{
				return printSettings;
			}
			set
			{
				if (value == null)
				{
					throw ExceptionBuilder.ArgumentNull("PrintSettings");
				}
				printSettings = value;
			}
		}

        /// <summary>
        /// Report header, drawn only on pages of the first row band (RowShift 0).
        /// </summary>
        HeadlineSettings header = null;

        [Browsable(false)]
        public HeadlineSettings Header
        {
            get { return header; }
            set { header = value; }
        }

        /// <summary>
        /// Report footer, drawn once below the last rows, or alone on an extra page when it does
        /// not fit.
        /// </summary>
        HeadlineSettings footer = null;

        [Browsable(false)]
        public HeadlineSettings Footer
        {
            get { return footer; }
            set { footer = value; }
        }

        /// <summary>
        /// Drawn at the top of every page when set.
        /// </summary>
        HeadlineSettings pageHeader = null;

        [Browsable(false)]
        public HeadlineSettings PageHeader
        {
            get { return pageHeader; }
            set { pageHeader = value; }
        }

        /// <summary>
        /// Drawn at the bottom margin of every page when set.
        /// </summary>
        HeadlineSettings pageFooter = null;

        [Browsable(false)]
        public HeadlineSettings PageFooter
        {
            get { return pageFooter; }
            set { pageFooter = value; }
        }

        /// <summary>
        /// Data-only column and row counts, set in StartInit by subtracting the dimension header
        /// columns and rows from the grid totals; UpdateTable caps its shifts at these counts.
        /// </summary>
        int columnCount = 0;
        int rowCount = 0;
        
        /// <summary>
        /// Per-job state: grid and painter live from OnBeginPrint to OnEndPrint, and graphics is
        /// set only during one OnPrintPage call, so the builder callbacks work only inside it.
        /// </summary>
        Grid grid = null;
        PrinterPainter painter = null;
        Graphics graphics = null;
        /// <summary>
        /// True when the report footer did not fit under the last rows and must be printed on the
        /// next page by itself.
        /// </summary>
        bool endPage = false;

        /// <summary>
        /// Creates a new Grid each job, so both shifts start at zero; colors are kept unless
        /// PrintSettings.IgnoreColors is set.
        /// </summary>
        private void StartInit()
        {
            grid = new Grid(DataCube);
            columnCount = grid.GetColumnCount() - grid.GetColumnYDimension();
            rowCount = grid.GetRowCount() - grid.GetRowXDimension();
            painter = new PrinterPainter();
            painter.IsMultiColor = !PrintSettings.IgnoreColors;
        }

        private bool HasMorePages()
        {
            // Pages remain while the row window has not passed the last data row. They also
            // remain when a report footer was held over to a page of its own.
            return grid.RowShift < rowCount || endPage;
        }

        /// <summary>
        /// The first row band always shows titles and dimensions; later pages show them only when
        /// the settings ask. Y dimensions follow ColumnShift instead of RowShift, and field
        /// captions on later pages need both FieldCaptionsOnEveryPage and DimensionsOnEveryPage.
        /// </summary>
        private void SetVisible()
        {
            grid.XDimensionsVisible = grid.RowShift == 0 || PrintSettings.DimensionsOnEveryPage;
            grid.YDimensionsVisible = grid.ColumnShift == 0 || PrintSettings.DimensionsOnEveryPage;
            grid.TitleVisible = grid.RowShift == 0 || PrintSettings.TitleOnEveryPage;
            grid.FieldsCaptionVisible = grid.RowShift == 0 || (PrintSettings.FieldCaptionsOnEveryPage && PrintSettings.DimensionsOnEveryPage);
        }

        #region IPivotTableBuilder Members
        /// <summary>
        /// Called by grid.Build for each dimension item; the text comes from ValueToString with
        /// true, and Point.Empty is passed as the draw start position.
        /// </summary>
        [ExcludeDocumentation]
        void IPivotTableBuilder.BuildFieldItem(PivotTableBuilderParameter param, FieldItem fieldItem, Shift shift)
        {
            Rectangle bounds =  param.Bounds;
            Rectangle rect = new Rectangle(bounds.X, param.Bounds.Y, param.Bounds.Width, param.Bounds.Height);
            string text = param.Field.ValueToString(fieldItem.DisplayValue, true);
            painter.DrawDimensionCell(graphics, rect, param.CellStyle, param.Grid.DataCube.StyleSheet.DimensionBorder, text, Point.Empty);
        }

        [ExcludeDocumentation]
        void IPivotTableBuilder.BuildFieldCaption(PivotTableBuilderParameter param)
        {
            Rectangle  bounds = param.Bounds;
            Rectangle rect = new Rectangle(bounds.Left, param.Bounds.Top, param.Bounds.Width, param.Bounds.Height);
            painter.DrawFieldCaption(graphics, rect, param.CellStyle, param.Grid.DataCube.StyleSheet.DimensionBorder, ControlState.Normal, param.Field.SortOrder, true, param.Field.Caption, new Size(rect.Width, rect.Height));
        }

        /// <summary>
        /// Progress fields take their percentage from PivotTable.GetFactPercent for the cell's Y
        /// item, X item and field; other facts are drawn as text formatted with the cube's
        /// ShowZeroValues flag.
        /// </summary>
        [ExcludeDocumentation]
        void IPivotTableBuilder.BuildFact(PivotTableBuilderParameter param, double value)
        {
            Rectangle bounds = param.Bounds;
            Rectangle rect = new Rectangle(bounds.Left, param.Bounds.Top, param.Bounds.Width, param.Bounds.Height);
            string strValue = param.Field.ValueToString(value, param.Grid.DataCube.ShowZeroValues);
            CellStyle cellStyle = param.CellStyle;
            if (param.Field.ShowProgress)
            {
                double dpValue = param.Grid.DataCube.PivotTable.GetFactPercent(param.CellInfo.YFieldItem, param.CellInfo.XFieldItem, param.CellInfo.Field);
                painter.DrawProgressCell(graphics, rect, cellStyle, param.Grid.DataCube.StyleSheet.FactBorder, strValue, dpValue);
            }
            else
            {
                painter.DrawTextCell(graphics, rect, cellStyle, param.Grid.DataCube.StyleSheet.FactBorder, strValue);
            }
        }
        
        /// <summary>
        /// An empty fact is still drawn as a blank text cell, so its background and fact border
        /// appear.
        /// </summary>
        [ExcludeDocumentation]
        void IPivotTableBuilder.BuildEmptyFact(PivotTableBuilderParameter param)
        {
            Rectangle  bounds = param.Bounds;
            Rectangle rect = new Rectangle(bounds.Left, param.Bounds.Top, param.Bounds.Width, param.Bounds.Height);
            CellStyle cellStyle = param.CellStyle;
            painter.DrawTextCell(graphics, rect, cellStyle, param.Grid.DataCube.StyleSheet.FactBorder, "");
        }

        [ExcludeDocumentation]
        void IPivotTableBuilder.BuildCell(PivotTableBuilderParameter param, string caption)
        {
            painter.DrawTitle(graphics, param.Bounds, param.CellStyle, caption);
        }

        /// <summary>
        /// Unlike BuildCell, the text comes from the headline settings instead of a caption
        /// argument.
        /// </summary>
        [ExcludeDocumentation]
        void IPivotTableBuilder.DrawCellHead(HeadlineSettings head, PivotTableBuilderParameter param)
        {
            painter.DrawTitle(graphics, param.Bounds, param.CellStyle, head.Text);
        }
        #endregion

        /// <summary>
        /// The base call runs first, then StartInit resets the grid and painter for this job.
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            StartInit();
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
            grid = null;
            painter = null;
        }

        /// <summary>
        /// Page layout: reserve space for headlines, size the grid to the rest, draw the visible
        /// table window, then advance the window.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            graphics = e.Graphics;
            SetVisible();
            Point point = new Point(e.MarginBounds.Location.X, e.MarginBounds.Location.Y);
            // Footer-only page: the previous page skipped UpdateTable when it deferred the footer,
            // so the window is advanced here after the footer is drawn at the top margin.
            if (endPage)
            {
                grid.BuildHeader(this, point, Footer);                
                UpdateTable();
                endPage = false;
                e.HasMorePages = HasMorePages();
                graphics = null;
                return;
            }

            int totalHeight = 0;
            // Printable size with width and height swapped in landscape; for example an 850 x 1100
            // paper with margins of 100 in landscape gives 900 x 650.
            Size paperSize = new Size(
                (e.PageSettings.Landscape ? e.PageSettings.PaperSize.Height : e.PageSettings.PaperSize.Width) - e.PageSettings.Margins.Left - e.PageSettings.Margins.Right,
                (e.PageSettings.Landscape ? e.PageSettings.PaperSize.Width : e.PageSettings.PaperSize.Height) - e.PageSettings.Margins.Top - e.PageSettings.Margins.Bottom);
            if (PageHeader != null)
            {
                PageHeader.CalculateTextHeight(graphics, paperSize.Width);
                totalHeight += PageHeader.Height;
                grid.BuildPageHeader(this, point, PageHeader, e.MarginBounds.Width);                
                point.Y += PageHeader.Height;
            }

            bool showHeader = grid.RowShift == 0 && Header != null;
            // A provisional size lets the visible column width be measured, which sets the wrap
            // width for the report header.
            grid.Size = new Size(e.MarginBounds.Width, e.MarginBounds.Height - totalHeight);
            int width = grid.GetVisibleColumnsWidth();            
            // Adds the left offset of the facts table, so the width covers the dimension columns
            // too.
            width += grid.GetFactsTableBounds().Location.X;
            if (showHeader)
            {
                Header.CalculateTextHeight(graphics, width);
                totalHeight += header.Height;
            }            
            // The page footer is anchored to the bottom margin, and its height is reserved only
            // while the paper height still exceeds what is already reserved.
            if (PageFooter != null)
            {
                PageFooter.CalculateTextHeight(graphics, paperSize.Width);
                if (paperSize.Height - totalHeight > 0)
                {
                    totalHeight += PageFooter.Height;
                    int footHeight = e.MarginBounds.Bottom - PageFooter.Height;
                    grid.BuildPageFooter(this, new Point(point.X, footHeight), PageFooter, e.MarginBounds.Width);                 
                }
            }

            // Resizes with every reserved height included and measures the width again.
            grid.Size = new Size(e.MarginBounds.Width, e.MarginBounds.Height - totalHeight);
            width = grid.GetVisibleColumnsWidth();            
            width += grid.GetFactsTableBounds().Location.X;           

            bool isEndPage = false;
            // The footer is placed only on the last page: if the table ends here without the
            // footer, the check is repeated with the footer height reserved. If it still ends,
            // that height is kept; if not, endPage is set so the footer moves to a page of its
            // own.
            if (Footer != null)
            {
                Size clientSize = new Size(paperSize.Width, paperSize.Height - totalHeight);
                isEndPage = grid.IsEndPage(clientSize);
                if (isEndPage)
                {                    
                    Footer.CalculateTextHeight(width);
                    int newHeight = totalHeight + Footer.Height;
                    clientSize = new Size(paperSize.Width, paperSize.Height - newHeight);
                    isEndPage = grid.IsEndPage(clientSize);
                    if (!isEndPage)
                    {      
                        this.endPage = !isEndPage;                        
                    }
                    else
                    {
                        totalHeight += Footer.Height;
                    }
                }
                grid.Size = new Size(e.MarginBounds.Width, e.MarginBounds.Height - totalHeight);
            }

            // The visible table extent plus 2 and 1 pixels for border lines, used below as the
            // clip region.
            Size preferredSize = new Size(width + 2, grid.GetVisibleRowHeight() + grid.GetFactsTableBounds().Location.Y + 1);
            // Saves the state so the clip set for the table is undone before the footer is drawn.
            System.Drawing.Drawing2D.GraphicsState gState = graphics.Save();
            new Size(width + 2, grid.GetVisibleRowHeight() + grid.GetFactsTableBounds().Location.Y + 1);
            // Draws the report header on the first row band and moves point below it.
            PrintHead(ref point, showHeader);
            
            Rectangle rect = new Rectangle(point.X - 1, point.Y, preferredSize.Width, preferredSize.Height);
            graphics.Clip = new Region(rect);
            grid.Build(this, point);            
            
            graphics.Restore(gState);
            if (isEndPage)
            {                
                grid.BuildFooter(this, point, footer);
            }

            // While the footer is deferred, the window stays where it is; the footer-only page
            // advances it.
            if (!this.endPage)
            {
                UpdateTable();
            }
            e.HasMorePages = HasMorePages();                        
            graphics = null;
        }

        /// <summary>
        /// Moves the column window forward by the visible column count minus one, but at least one.
        /// Example: with columnCount 10, shift 0 and 4 visible gives 3, then 5 visible gives 7,
        /// then 4 visible caps at 10, which resets columns to 0 and advances RowShift by the same
        /// rule. The minimum step of one keeps the loop going when few columns fit.
        /// </summary>
        private void UpdateTable()
        {
            grid.ColumnShift = Math.Min(
                Math.Max(grid.ColumnShift + grid.GetVisibleColumnCount() - 1, grid.ColumnShift + 1),
                columnCount);
            if (grid.ColumnShift >= columnCount)
            {
                grid.ColumnShift = 0;
                grid.RowShift = Math.Min(
                    Math.Max(grid.RowShift + grid.GetVisibleRowCount() - 1, grid.RowShift + 1),
                    rowCount);
            }
        }

        /// <summary>
        /// Takes point by reference so the grid is built below the header.
        /// </summary>
        private void PrintHead(ref Point startPoint, bool first)
        {
            if (first)
            {
                grid.BuildHeader(this, startPoint, header);
                startPoint.Y += header.Height;
            }            
        }

        #region PrinterPainter
        /// <summary>
        /// Painter used for printing. When IsMultiColor is false it builds monochrome copies of
        /// styles and borders; the button and splitter methods throw NotSupportedException if
        /// called.
        /// </summary>
        internal class PrinterPainter : GarteTo.Olap.Painter
        {
            bool isMultiColor = false;
            public bool IsMultiColor
            {
                get { return isMultiColor; }
                set { isMultiColor = value; }
            }

            /// <summary>
            /// Transparent, white and black pass through unchanged; any other color becomes
            /// replaceColor. For example, a red fore color becomes black and a red back color
            /// becomes white.
            /// </summary>
            private Color GetMColor(Color color, Color replaceColor)
            {
                if (color.A == 0 || color.ToArgb() == Color.White.ToArgb() || color.ToArgb() == Color.Black.ToArgb())
                {
                    return color;
                }
                else
                {
                    return replaceColor;
                }
            }

            /// <summary>
            /// Non-black, non-white border lines become black in monochrome mode.
            /// </summary>
            private CellBorder GetMonochromeCellBorder(CellBorder border)
            {
                if (IsMultiColor)
                {
                    return border;
                }
                else
                {                    
                    return new CellBorder(GetMColor(border.HorizontalLineColor, Color.Black), GetMColor(border.VerticalLineColor, Color.Black));                    
                }
            }

            /// <summary>
            /// Builds a new CellStyle, so the cube's style is left unchanged: fore colors become
            /// black, back colors white, and progress and gradient colors gray. Font, alignment and
            /// gradient mode are copied.
            /// </summary>
            private CellStyle GetMonochromeCellStyle(CellStyle style)
            {
                if (isMultiColor)
                {
                    return style;
                }
                else
                {
                    CellStyle res = new CellStyle();
                    res.Font = style.Font;
                    res.ForeColor = GetMColor(style.ForeColor, Color.Black);
                    res.ContentAlignment = style.ContentAlignment;
                    res.BackColor = GetMColor(style.BackColor, Color.White);
                    res.ProgressBarColor = GetMColor(style.ProgressBarColor, Color.Gray);
                    res.Gradient = style.Gradient;
                    res.GradientBackColor = GetMColor(style.GradientBackColor, Color.Gray);
                    return res;
                }
            }

            /// <summary>
            /// Text goes into the rectangle GetShiftRectangle derives from bounds and the start
            /// position, and the border goes around bounds.
            /// </summary>
            public override void DrawDimensionCell(Graphics graphics, Rectangle bounds, CellStyle cellStyle, CellBorder border, string text, Point startDrawPosition)
            {
                Rectangle rect = this.GetShiftRectangle(bounds,  startDrawPosition);
                Painter.DrawTextCell(graphics, bounds, rect, text, GetMonochromeCellStyle(cellStyle));
                Painter.DrawBorder(graphics, bounds, GetMonochromeCellBorder(border));
            }

            public override void DrawTextCell(Graphics graphics, Rectangle bounds, CellStyle cellStyle, CellBorder border, string text)
            {
                // Shares Painter.DrawFact with DrawProgressCell; only the value argument differs,
                // -1.0 here against the percentage there.
                Painter.DrawFact(graphics, bounds, text, -1.0, GetMonochromeCellStyle(cellStyle), GetMonochromeCellBorder(border));
            }

            public override void DrawProgressCell(Graphics graphics, Rectangle bounds, CellStyle cellStyle, CellBorder border, string text, double value)
            {
                Painter.DrawFact(graphics, bounds, text, value, GetMonochromeCellStyle(cellStyle), GetMonochromeCellBorder(border));                
            }

            /// <summary>
            /// State, sort order and enabledSort are not used; text is drawn within a clientSize
            /// rectangle at the cell origin.
            /// </summary>
            public override void DrawFieldCaption(Graphics graphics, Rectangle bounds, CellStyle cellStyle, CellBorder border, ControlState state, SortOrder sortOrder, bool enabledSort, string text, Size clientSize)
            {                
                Painter.DrawTextCell(graphics, bounds, new Rectangle(bounds.Location, clientSize), text, GetMonochromeCellStyle(cellStyle));
                Painter.DrawBorder(graphics, bounds, GetMonochromeCellBorder(border));                
            }

            public override void DrawTitle(Graphics graphics, Rectangle bounds, CellStyle cellStyle, string text)
            {
                // Titles always get a black outline, whatever the color mode.
                Painter.DrawTextCell(graphics, bounds, text, GetMonochromeCellStyle(cellStyle));
                graphics.DrawRectangle(Pens.Black, bounds);                
            }

            public override void DrawCollapseButton(Graphics graphics, Rectangle bounds, bool isCollapse)
            {
                throw new NotSupportedException();
            }

            public override void DrawDropButton(Graphics graphics, Rectangle bounds, ControlState state, bool select)
            {
                throw new NotSupportedException();
            }

            public override void DrawShiftButton(Graphics graphics, Rectangle bounds, Direction direct)
            {
                throw new NotSupportedException();
            }

            public override void DrawSplitterLine(Graphics graphics, Rectangle bounds)
            {
                throw new NotSupportedException();
            }
        }
        #endregion
    }
}
