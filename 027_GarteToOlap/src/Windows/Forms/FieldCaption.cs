/*
 * A grid-hosted header cell for one Field, with an embedded filter drop button. Painting first
 * offers the whole cell to an item handler. If that handler does not take it, a cell handler may
 * adjust the style and the painter draws the caption with its sort glyph. Clicks go to the filter
 * button when it is hit. Otherwise a click either re-sorts the pivot table by a fact column or
 * flips the field's own sort order. Filter editing raises a show event, opens a reused
 * FilterDialog unless the event was handled, and then raises a shown event.
 */
namespace GarteTo.Olap.Windows.Forms
{
	using System;
	using System.Drawing;

	internal class FieldCaption : GridControl, IDisposable
	{
		Button filterButton;
		DrawCellEventHandler drawCell;
		DrawGridItemEventHandler drawItem;
		int buttonsWidth;
		bool enableTotalHiding;
		Field field;
		FieldItem columnItem;
		FilterDialog filterDialog;

		public FieldCaption(DataCubeGrid grid, Field field, DrawCellEventHandler drawCell, DrawGridItemEventHandler drawItem)
			: base(grid)
		{
			this.field = field;
			this.drawCell = drawCell;
			this.drawItem = drawItem;

			filterButton = new Button(grid);
			filterButton.DrawContent += new Button.DrawContentEventHandler(FilterButton_DrawContent);
			filterButton.Click += new EventHandler(FilterButton_Click);
			// Reports the space taken by buttons: the filter button's width plus a 2-pixel gap.
			buttonsWidth += filterButton.Size.Width + 2;
		}

		public Button FilterButton
		{
			get
			{
				return filterButton;
			}
		}

		public override Size Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				base.Size = value;
				SetButtonPosition();
			}
		}

		bool enableSort = true;
		public bool EnableSort
		{
			get
			{
				return enableSort;
			}
			set
			{
				enableSort = value;
			}
		}

		public bool EnableTotalHiding
		{
			get
			{
				return enableTotalHiding;
			}
			set
			{
				enableTotalHiding = value;
			}
		}

		public int ButtonsWidth
		{
			get
			{
				return buttonsWidth;
			}
		}

		void SetButtonPosition()
		{
			// Location is relative to the caption, 4 pixels from the right and centred vertically,
			// e.g. a 100x20 caption and 16x16 button give (80, 2).
			filterButton.Location = new Point(Size.Width - filterButton.Size.Width - 4, (Size.Height - filterButton.Size.Height) / 2);
		}

		public Field Field
		{
			get
			{
				return field;
			}
		}
		
		CellStyle style = new CellStyle();
		public CellStyle Style
		{
			get
			{
				return style;
			}
			set
			{
				style = value;
			}
		}
		
		CellBorder cellBorder = CellBorder.Black;
		public CellBorder CellBorder
		{
			get
			{
				return cellBorder;
			}
			set
			{
				cellBorder = value;
			}
		}

		public SortOrder SortOrder
		{
			get
			{
				return Field.SortOrder;
			}
			set
			{
				Field.SortOrder = value;
			}
		}

		public override void OnPaint(Graphics graphics, Painter painter)
		{
			// IgnoreState forces the normal look whatever the hover or press state is.
			ControlState state = IgnoreState ? ControlState.Normal : State;
			Rectangle bounds = new Rectangle(Location, Size);

			CellInfo info = new CellInfo(null, null, Field, 0, 0);
			DrawGridItemEventArgs drawGridItemEventArgs = new DrawGridItemEventArgs(graphics, bounds, info, Style, Field.Caption);
			// The item handler may draw the whole cell and set Handled to skip the default
			// painting; the filter button is still painted afterwards.
			if (drawItem != null)
				drawItem(this, drawGridItemEventArgs);

			if (!drawGridItemEventArgs.Handled)
			{
				DrawCellEventArgs cellEventArgs = new DrawCellEventArgs(info, Style);
				if (drawCell != null)
					drawCell(this, cellEventArgs);

				bool enableSort = EnableSort;
				// While a fact column sort is active, the glyph is enabled for the sorted fact's
				// caption in the sorted column and disabled for row-dimension captions. Otherwise
				// EnableSort decides.
				if (Grid.Source.PivotTable.SortedFact != null)
				{
					if (Grid.Source.PivotTable.SortedFact == Field && ColumnItem != null
						&& Grid.Source.PivotTable.SortedColumn == ColumnItem.Index)
					{
						enableSort = true;
					}
					else if (Grid.Source.YDimensions.Contains(Field))
					{
						enableSort = false;
					}
				}

				painter.DrawFieldCaption(
					graphics, 
					bounds, 
					cellEventArgs.CellStyle, 
					CellBorder, 
					state,
					Field.SortOrder,
					enableSort,
					Field.Caption,
					ClientSize);
			}

			Point old = filterButton.Location;
			// The button keeps a caption-relative location, so it is shifted into grid coordinates
			// for painting and then restored for hit testing.
			filterButton.Location = new Point(filterButton.Location.X + Location.X, filterButton.Location.Y + Location.Y);
			filterButton.OnPaint(graphics, painter);
			filterButton.Location = old;
		}

		public FieldItem ColumnItem
		{
			get
			{
				return columnItem;
			}
			set
			{
				columnItem = value;
			}
		}

		public override void OnClick(Point mousePosition)
		{
			if (Grid.Source == null)
			{
				return;
			}
			if (!GetHitTest(mousePosition))
				return;

			// Converts to caption-local coordinates to match the button's relative location.
			Point point = new Point(mousePosition.X - Location.X, mousePosition.Y - Location.Y);
			if (filterButton.GetHitTest(point))
			{
				filterButton.OnClick(point);
				return;
			}

			bool needStandardSort = true;
			// A fact caption under a column that is not already the sorted one re-sorts the pivot
			// table by that column. A row-dimension click while a fact sort is active clears that
			// sort with (null, -1). Every other case, including a second click on the sorted
			// column, flips the field's order, and any order that is not Ascending becomes
			// Ascending.
			if (Grid.Source.PivotTable.GetTable(Field) != null && ColumnItem != null)
			{
				if (ColumnItem != null)
				{
					if (!(Grid.Source.PivotTable.SortedFact == Field
							&& Grid.Source.PivotTable.SortedColumn == ColumnItem.Index))
					{
						Grid.Source.PivotTable.Sort(Field, ColumnItem.Index);
						needStandardSort = false;
					}
				}
			}
			else if (Grid.Source.YDimensions.Contains(Field) && Grid.Source.PivotTable.SortedFact != null)
			{
				Grid.Source.PivotTable.Sort(null, -1);
				needStandardSort = false;
			}
			if (needStandardSort)
				SortOrder = SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
		}

		public Size ClientSize
		{
			get
			{
				Size s = Size;
				// Excludes the button plus 5 pixels; the painter receives this so the caption text
				// stays clear of the button.
				return new Size(s.Width - filterButton.Size.Width - 5, Size.Height);
			}
		}

		void FilterButton_DrawContent(object sender, Button.DrawContentEventArgs e)
		{
			// The drop button is marked whenever the field's filter is not EmptyFilter.Filter.
			e.Painter.DrawDropButton(e.Graphics, e.Region, filterButton.IgnoreState ? ControlState.Normal : filterButton.State, Field.Filter != EmptyFilter.Filter);
		}

		void FilterButton_Click(object sender, EventArgs e)
		{
			// Opens the dialog just below the caption's bottom-left corner.
			EditFilter(new Point(Location.X, Location.Y + Size.Height));
		}

		public void EditFilter(Point point)
		{
			// A handler may set Handled to replace the built-in dialog; the shown event is raised
			// either way. The dialog is created once and then reused.
			FieldExecutingEventArgs args = new FieldExecutingEventArgs(Field, point);
			Grid.DoFilterSettingsShow(args);
			if (!args.Handled)
			{
				if (filterDialog == null)
				{
					filterDialog = new FilterDialog();
				}
				filterDialog.Location = Grid.ToScreen(point);
				filterDialog.Show(Field, Grid.Source);
			}
			Grid.DoFilterSettingsShown(new FieldEventArgs(Field));
		}

		#region IDisposable Members

		/// <summary>
		/// Disposes only the filter dialog; other members are left as they are.
		/// </summary>
		public void Dispose()
		{
			if (filterDialog != null)
			{
				filterDialog.Dispose();
			}
		}

		#endregion
	}
}
