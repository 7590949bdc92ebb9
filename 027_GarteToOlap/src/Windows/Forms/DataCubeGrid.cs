using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Olap.Export;

namespace GarteTo.Olap.Windows.Forms
{
	/// <summary>
	/// Shows the pivot table of a <see cref="DataCube"/>: the field captions, the X and Y
	/// dimensions and the facts, drawn by a <see cref="Painter"/>. A click on a dimension item
	/// that has children collapses or expands it; a click on a field caption sorts, its button
	/// opens the field's filter; the scroll bars move through rows and fact columns.
	/// </summary>
	[ToolboxItem(true)]
	public class DataCubeGrid : Control, IPivotTableBuilder
	{
		// The side of the collapse button drawn in front of an item that has children.
		private const int CollapseButtonSize = 9;

		private DataCube source;
		private Painter painter = new OfficePainter();
		private Grid grid;
		private Graphics graphics;
		private VScrollBar vScrollBar = new VScrollBar();
		private HScrollBar hScrollBar = new HScrollBar();
		// One caption per field, kept so that its filter dialog stays; the painted ones take clicks.
		private Hashtable captions = new Hashtable();
		private ArrayList paintedCaptions = new ArrayList();

		/// <summary>
		/// Raised before a field's filter dialog is shown; a handler may set Handled to show its
		/// own.
		/// </summary>
		public event FieldExecutingEventHandler FilterSettingsShow;

		/// <summary>
		/// Raised after a field's filter settings were shown.
		/// </summary>
		public event FieldEventHandler FilterSettingsShown;

		/// <summary>
		/// Raised before a field caption is drawn; a handler may change the style.
		/// </summary>
		public event DrawCellEventHandler DrawCell;

		/// <summary>
		/// Raised before a field caption is drawn; a handler that sets Handled draws it itself.
		/// </summary>
		public event DrawGridItemEventHandler DrawGridItem;

		public DataCubeGrid()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = SystemColors.Window;
			vScrollBar.Dock = DockStyle.Right;
			hScrollBar.Dock = DockStyle.Bottom;
			vScrollBar.ValueChanged += new EventHandler(scrollBar_ValueChanged);
			hScrollBar.ValueChanged += new EventHandler(scrollBar_ValueChanged);
			Controls.Add(vScrollBar);
			Controls.Add(hScrollBar);
		}

		/// <summary>
		/// Gets or sets the data cube the grid shows.
		/// </summary>
		[DefaultValue(null)]
		public DataCube Source
		{
			get { return source; }
			set
			{
				if (source == value)
					return;
				if (source != null)
				{
					source.DataCubeChanged -= new EventHandler(source_DataCubeChanged);
					source.PivotTableChanged -= new EventHandler(source_DataCubeChanged);
				}
				source = value;
				if (source != null)
				{
					source.DataCubeChanged += new EventHandler(source_DataCubeChanged);
					source.PivotTableChanged += new EventHandler(source_DataCubeChanged);
				}
				UpdateGrid();
			}
		}

		/// <summary>
		/// Gets or sets the painter that draws the cells.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Painter Painter
		{
			get { return painter; }
			set
			{
				if (value == null)
					throw GarteTo.Framework.ExceptionBuilder.ArgumentNull("Painter");
				painter = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets the grid model laid over the control's client area; null without a source.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Grid Grid
		{
			get { return grid; }
		}

		/// <summary>
		/// Shows the wizard that edits the layout and the style sheet of the source; on OK the
		/// source takes the edited settings.
		/// </summary>
		public DialogResult ShowWizardDialog()
		{
			if (source == null)
				throw OlapExceptionBuilder.DataCubeIsNull();
			using (DataCubeWizard wizard = new DataCubeWizard(source))
			{
				wizard.DataCubeSettings = source.Layout;
				wizard.AccessibleFieldsNames = source.GetAccessibleFieldsNames();
				DialogResult result = wizard.ShowDialog(this);
				if (result == DialogResult.OK)
					source.Layout = wizard.DataCubeSettings;
				return result;
			}
		}

		/// <summary>
		/// Exports the pivot table to a PDF file.
		/// </summary>
		public void ExportToPdf(string fileName)
		{
			new ExportManager(source).ExportToPdf(fileName);
		}

		/// <summary>
		/// Exports the pivot table to an Excel file.
		/// </summary>
		public void ExportToExcel(string fileName)
		{
			new ExportManager(source).ExportToExcel(fileName);
		}

		private void source_DataCubeChanged(object sender, EventArgs e)
		{
			UpdateGrid();
		}

		private void scrollBar_ValueChanged(object sender, EventArgs e)
		{
			if (grid == null)
				return;
			grid.RowShift = vScrollBar.Value;
			grid.ColumnShift = hScrollBar.Value;
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateScrollBars();
		}

		/// <summary>
		/// Lays a new grid over the source and resets the scroll bars.
		/// </summary>
		private void UpdateGrid()
		{
			grid = source == null ? null : new Grid(source);
			foreach (FieldCaption caption in captions.Values)
				caption.Dispose();
			captions.Clear();
			paintedCaptions.Clear();
			vScrollBar.Value = 0;
			hScrollBar.Value = 0;
			UpdateScrollBars();
			Invalidate();
		}

		private Size GridSize
		{
			get { return new Size(ClientSize.Width - vScrollBar.Width, ClientSize.Height - hScrollBar.Height); }
		}

		private void UpdateScrollBars()
		{
			if (grid == null || source.PivotTable.Error != null || source.Facts.Count == 0)
			{
				vScrollBar.Maximum = 0;
				hScrollBar.Maximum = 0;
				return;
			}
			grid.Size = GridSize;
			int rows = grid.GetRowCount() - grid.GetRowXDimension();
			int columns = grid.GetColumnCount() - grid.GetColumnYDimension();
			vScrollBar.Maximum = Math.Max(0, rows - 1);
			vScrollBar.LargeChange = Math.Max(1, grid.GetVisibleRowCount());
			hScrollBar.Maximum = Math.Max(0, columns - 1);
			hScrollBar.LargeChange = Math.Max(1, grid.GetVisibleColumnCount());
			grid.RowShift = Math.Min(vScrollBar.Value, vScrollBar.Maximum);
			grid.ColumnShift = Math.Min(hScrollBar.Value, hScrollBar.Maximum);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (grid == null)
				return;
			PivotTable pivotTable = source.PivotTable;
			if (pivotTable.Error != null || source.Facts.Count == 0)
			{
				string text = pivotTable.Error != null ? pivotTable.Error.ToString() : string.Empty;
				if (pivotTable.Error is Exception)
					text = ((Exception)pivotTable.Error).Message;
				using (Brush brush = new SolidBrush(ForeColor))
					e.Graphics.DrawString(text, Font, brush, new RectangleF(0, 0, ClientSize.Width, ClientSize.Height));
				return;
			}
			grid.Size = GridSize;
			paintedCaptions.Clear();
			graphics = e.Graphics;
			try
			{
				grid.Build(this, Point.Empty);
			}
			finally
			{
				graphics = null;
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (grid == null || source.PivotTable.Error != null || source.Facts.Count == 0)
				return;
			Grid.Cell cell = grid.GetCell(new Point(e.X, e.Y));
			FieldItem item = grid.GetFieldItem(cell);
			if (item != null && item.ChildItems != null && item.ChildItems.Count > 1)
			{
				item.Collapsed = !item.Collapsed;
				UpdateScrollBars();
				Invalidate();
				return;
			}
			for (int i = paintedCaptions.Count - 1; i >= 0; i--)
			{
				FieldCaption caption = (FieldCaption)paintedCaptions[i];
				if (caption.GetHitTest(new Point(e.X, e.Y)))
				{
					caption.OnClick(new Point(e.X, e.Y));
					Invalidate();
					return;
				}
			}
		}

		internal void DoFilterSettingsShow(FieldExecutingEventArgs e)
		{
			if (FilterSettingsShow != null)
				FilterSettingsShow(this, e);
		}

		internal void DoFilterSettingsShown(FieldEventArgs e)
		{
			if (FilterSettingsShown != null)
				FilterSettingsShown(this, e);
		}

		/// <summary>
		/// Converts a point of the client area to screen coordinates.
		/// </summary>
		internal Point ToScreen(Point point)
		{
			return PointToScreen(point);
		}

		private void caption_DrawCell(object sender, DrawCellEventArgs e)
		{
			if (DrawCell != null)
				DrawCell(this, e);
		}

		private void caption_DrawGridItem(object sender, DrawGridItemEventArgs e)
		{
			if (DrawGridItem != null)
				DrawGridItem(this, e);
		}

		#region IPivotTableBuilder Members

		void IPivotTableBuilder.BuildFieldItem(PivotTableBuilderParameter param, FieldItem fieldItem, Shift shift)
		{
			string text = param.Field.ValueToString(fieldItem.DisplayValue, true);
			Point textPosition = Point.Empty;
			bool hasChildren = fieldItem.ChildItems != null && fieldItem.ChildItems.Count > 1;
			if (hasChildren)
				textPosition = new Point(CollapseButtonSize + 4, 0);
			painter.DrawDimensionCell(graphics, param.Bounds, param.CellStyle, source.StyleSheet.DimensionBorder, text, textPosition);
			if (hasChildren)
			{
				Rectangle button = new Rectangle(param.Bounds.X + 3, param.Bounds.Y + (Math.Min(param.Bounds.Height, grid.RowHeight) - CollapseButtonSize) / 2,
					CollapseButtonSize, CollapseButtonSize);
				painter.DrawCollapseButton(graphics, button, fieldItem.Collapsed);
			}
		}

		void IPivotTableBuilder.BuildFieldCaption(PivotTableBuilderParameter param)
		{
			FieldCaption caption = (FieldCaption)captions[param.Field];
			if (caption == null)
			{
				caption = new FieldCaption(this, param.Field, new DrawCellEventHandler(caption_DrawCell),
					new DrawGridItemEventHandler(caption_DrawGridItem));
				captions.Add(param.Field, caption);
			}
			caption.Location = param.Bounds.Location;
			caption.Size = param.Bounds.Size;
			caption.Style = param.CellStyle;
			caption.CellBorder = source.StyleSheet.DimensionBorder;
			caption.ColumnItem = param.CellInfo.XFieldItem;
			caption.OnPaint(graphics, painter);
			paintedCaptions.Add(caption);
		}

		void IPivotTableBuilder.BuildFact(PivotTableBuilderParameter param, double value)
		{
			string text = param.Field.ValueToString(value, source.ShowZeroValues);
			if (param.Field.ShowProgress && source.PivotTable.GetTable(param.Field).CanGetPercent)
			{
				double percent = source.PivotTable.GetFactPercent(param.CellInfo.YFieldItem, param.CellInfo.XFieldItem, param.Field);
				painter.DrawProgressCell(graphics, param.Bounds, param.CellStyle, source.StyleSheet.FactBorder, text, percent);
			}
			else
			{
				painter.DrawTextCell(graphics, param.Bounds, param.CellStyle, source.StyleSheet.FactBorder, text);
			}
		}

		void IPivotTableBuilder.BuildEmptyFact(PivotTableBuilderParameter param)
		{
			painter.DrawTextCell(graphics, param.Bounds, param.CellStyle, source.StyleSheet.FactBorder, string.Empty);
		}

		void IPivotTableBuilder.BuildCell(PivotTableBuilderParameter param, string caption)
		{
			painter.DrawTitle(graphics, param.Bounds, param.CellStyle, caption);
		}

		void IPivotTableBuilder.DrawCellHead(HeadlineSettings head, PivotTableBuilderParameter param)
		{
			painter.DrawTitle(graphics, param.Bounds, param.CellStyle, head.Text);
		}

		#endregion
	}
}
