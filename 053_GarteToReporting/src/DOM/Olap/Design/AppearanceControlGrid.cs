using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.DOM.Olap.Design
{
	/// <summary>
	/// A small sample pivot table drawn with the styles of its regions, scaled to the control that
	/// shows it; a click selects the region of the cell under the mouse.
	/// </summary>
	internal class AppearanceControlGrid
	{
		private class Cell
		{
			public Rectangle Bounds;
			public string Text;
			public PivotTableStyleRegion Region;

			public Cell(int column, int row, int columns, int rows, string text, PivotTableStyleRegion region)
			{
				Bounds = new Rectangle(column, row, columns, rows);
				Text = text;
				Region = region;
			}
		}

		private const int ColumnWidth = 100;
		private const int RowHeight = 24;
		private const int Margin = 5;

		/// <summary>
		/// Sales of two cities of a region over two years, with the group total of the region,
		/// the totals of the cities and years and the main total.
		/// </summary>
		private static readonly Cell[] cells = new Cell[]
		{
			new Cell(0, 0, 5, 1, "Sales", PivotTableStyleRegion.TableCaption),
			new Cell(0, 1, 2, 1, "Year", PivotTableStyleRegion.FieldCaption),
			new Cell(2, 1, 1, 1, "2023", PivotTableStyleRegion.XDimension),
			new Cell(3, 1, 1, 1, "2024", PivotTableStyleRegion.XDimension),
			new Cell(4, 1, 1, 1, "Total", PivotTableStyleRegion.XDimension),
			new Cell(0, 2, 1, 1, "Region", PivotTableStyleRegion.FieldCaption),
			new Cell(1, 2, 1, 1, "City", PivotTableStyleRegion.FieldCaption),
			new Cell(2, 2, 1, 1, "Amount", PivotTableStyleRegion.FieldCaption),
			new Cell(3, 2, 1, 1, "Amount", PivotTableStyleRegion.FieldCaption),
			new Cell(4, 2, 1, 1, "Amount", PivotTableStyleRegion.FieldCaption),
			new Cell(0, 3, 1, 3, "North", PivotTableStyleRegion.YDimension),
			new Cell(1, 3, 1, 1, "Oslo", PivotTableStyleRegion.YDimension),
			new Cell(2, 3, 1, 1, "10", PivotTableStyleRegion.OddRow),
			new Cell(3, 3, 1, 1, "12", PivotTableStyleRegion.OddRow),
			new Cell(4, 3, 1, 1, "22", PivotTableStyleRegion.Total),
			new Cell(1, 4, 1, 1, "Bergen", PivotTableStyleRegion.YDimension),
			new Cell(2, 4, 1, 1, "7", PivotTableStyleRegion.EvenRow),
			new Cell(3, 4, 1, 1, "9", PivotTableStyleRegion.EvenRow),
			new Cell(4, 4, 1, 1, "16", PivotTableStyleRegion.Total),
			new Cell(1, 5, 1, 1, "Total", PivotTableStyleRegion.YDimension),
			new Cell(2, 5, 1, 1, "17", PivotTableStyleRegion.GroupTotal),
			new Cell(3, 5, 1, 1, "21", PivotTableStyleRegion.GroupTotal),
			new Cell(4, 5, 1, 1, "38", PivotTableStyleRegion.Total),
			new Cell(0, 6, 2, 1, "Total", PivotTableStyleRegion.YDimension),
			new Cell(2, 6, 1, 1, "17", PivotTableStyleRegion.Total),
			new Cell(3, 6, 1, 1, "21", PivotTableStyleRegion.Total),
			new Cell(4, 6, 1, 1, "38", PivotTableStyleRegion.MainTotal)
		};

		private AppearanceControlStyleContainer container;
		private PivotStyleContainer styleContainer;
		private float scale = 1;
		private bool allowSelection = true;

		public AppearanceControlGrid(StyleSheet styleSheet)
		{
			container = new AppearanceControlStyleContainer(styleSheet);
			container.StyleSheetModified += new EventHandler(container_StyleSheetModified);
			styleContainer = new PivotStyleContainer(container);
		}

		public event EventHandler SelectedRegionChanged;

		/// <summary>
		/// Occurs when a style has been added to the style sheet for a region.
		/// </summary>
		public event EventHandler StyleSheetModified;

		private void container_StyleSheetModified(object sender, EventArgs e)
		{
			if (StyleSheetModified != null)
				StyleSheetModified(this, EventArgs.Empty);
		}

		public StyleSheet StyleSheet
		{
			get { return container.StyleSheet; }
			set { container.StyleSheet = value; }
		}

		/// <summary>
		/// Gets the names of the styles of the regions.
		/// </summary>
		public PivotStyleContainer StyleContainer
		{
			get { return styleContainer; }
		}

		public PivotTableStyleRegion SelectedRegion
		{
			get { return container.SelectedRegion; }
			set
			{
				if (container.SelectedRegion == value)
					return;
				container.SelectedRegion = value;
				if (SelectedRegionChanged != null)
					SelectedRegionChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets the style of the selected region as the property grid edits it.
		/// </summary>
		public object SelectedWrappedStyle
		{
			get { return container[container.SelectedRegion]; }
		}

		/// <summary>
		/// Gets or sets whether a click selects a region; the selected region is outlined then.
		/// </summary>
		public bool AllowSelection
		{
			get { return allowSelection; }
			set { allowSelection = value; }
		}

		public string StyleNamePrefix
		{
			get { return container.StyleNamePrefix; }
			set { container.StyleNamePrefix = value; }
		}

		/// <summary>
		/// Fits the sample table into a control of the given size.
		/// </summary>
		public void CalculateScale(int width, int height)
		{
			float x = (float)(width - 2 * Margin) / (5 * ColumnWidth);
			float y = (float)(height - 2 * Margin) / (7 * RowHeight);
			scale = Math.Max(0.1f, Math.Min(x, y));
		}

		private RectangleF GetBounds(Cell cell)
		{
			return new RectangleF(Margin + cell.Bounds.X * ColumnWidth * scale, Margin + cell.Bounds.Y * RowHeight * scale,
				cell.Bounds.Width * ColumnWidth * scale, cell.Bounds.Height * RowHeight * scale);
		}

		public void Paint(Graphics g)
		{
			g.Clear(Color.White);
			foreach (Cell cell in cells)
			{
				RectangleF rect = GetBounds(cell);
				Style style = container.ResolveStyle(container[cell.Region].Name);
				if (style.Fill != null)
				{
					using (Brush brush = style.Fill.CreateBrush(new VectorRectangle(rect)))
						g.FillRectangle(brush, rect);
				}
				if (style.Border != null)
					style.Border.DrawBorder(g, rect, Unit.Pixel);
				else
					g.DrawRectangle(Pens.LightGray, rect.X, rect.Y, rect.Width, rect.Height);
				using (Font font = style.Font.GetFont())
				using (Font scaled = new Font(font.FontFamily, Math.Max(1f, font.SizeInPoints * scale), font.Style, GraphicsUnit.Point))
				using (Brush brush = style.TextFill != null ? style.TextFill.CreateBrush(new VectorRectangle(rect)) : new SolidBrush(Color.Black))
				using (StringFormat format = CreateFormat(style.TextAlign))
					g.DrawString(cell.Text, scaled, brush, rect, format);
			}
			if (!allowSelection)
				return;
			using (Pen pen = new Pen(Color.OrangeRed, 2))
			{
				pen.DashStyle = DashStyle.Dash;
				foreach (Cell cell in cells)
				{
					if (cell.Region != container.SelectedRegion)
						continue;
					RectangleF rect = GetBounds(cell);
					g.DrawRectangle(pen, rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2);
				}
			}
		}

		private static StringFormat CreateFormat(ContentAlignment alignment)
		{
			StringFormat format = new StringFormat();
			int align = (int)alignment;
			// ContentAlignment packs rows of three bits: top 0x7, middle 0x70, bottom 0x700.
			format.Alignment = (align & 0x111) != 0 ? StringAlignment.Near : (align & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far;
			format.LineAlignment = align <= 0x4 ? StringAlignment.Near : align <= 0x40 ? StringAlignment.Center : StringAlignment.Far;
			return format;
		}

		/// <summary>
		/// Selects the region of the cell at the point, where selection is allowed.
		/// </summary>
		public void SelectRegionFromCellAt(int x, int y)
		{
			if (!allowSelection)
				return;
			foreach (Cell cell in cells)
			{
				if (GetBounds(cell).Contains(x, y))
				{
					SelectedRegion = cell.Region;
					return;
				}
			}
		}
	}
}
