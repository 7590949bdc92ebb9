/*
 * Lays out, hit-tests and draws a scrollable pivot table over a DataCube. The table has a title
 * row, a field caption row, a band of column-dimension header rows, row-dimension header columns
 * on the left and a grid of fact cells, and every row shares one height. Geometry methods derive
 * band rectangles and row and column counts from the pivot trees, the field widths and the
 * RowShift/ColumnShift scroll offsets; hit-test methods turn points into cells, tree items and
 * fields by walking the same trees. Build drives an IPivotTableBuilder in a fixed order: captions,
 * then BuildXDimension and BuildYDimension, which recurse through the trees and collect visible
 * leaves into arrays, then BuildTable, which draws one cell per fact, row leaf and column leaf.
 * The position and columnPosition counters are shared across those passes, and BuildFooter reads
 * position afterwards, so it belongs after Build.
 */
using System;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Olap.Export;

namespace GarteTo.Olap
{
	/// <summary>
	/// Represents a view of cross tables.
	/// </summary>
	[ExcludeDocumentation]
	public class Grid
	{
		#region Cell class

		/// <summary>
		/// Represents a cell.
		/// </summary>
		[ExcludeDocumentation]
		public class Cell
		{
			/// <summary>
			/// Row and column are stored as given with no range check; GetCell returns -1 for both
			/// when a point falls outside the table or past its last row or column.
			/// </summary>
			int row;
			int column;

			/// <summary>
			/// Gets the "Row" index.
			/// </summary>
			public int Row { get { return row; } }

			/// <summary>
			/// Gets the "Column" index.
			/// </summary>
			public int Column { get { return column; } }

			/// <summary>
			/// Constructs a new instance of the "Cell" class.
			/// </summary>
			/// <param name="row">Row</param>
			/// <param name="column">Column</param>
			public Cell(int row, int column)
			{
				this.row = row;
				this.column = column;
			}
		}

		#endregion

		/// <summary>
		/// Starts true so the first depth query computes both tree depths. GetXTreeDepth and
		/// GetYTreeDepth reset it to false after recomputing, and setting it back to true also
		/// remaps the active cell onto items that are still visible.
		/// </summary>
		bool wasCollapse = true;
		/// <summary>
		/// Cached depths of the column and row trees, always refreshed together whenever
		/// WasCollapse is true, whichever of the two depths was asked for.
		/// </summary>
		int xTreeDepth = 0;
		int yTreeDepth = 0;

		/// <summary>
		/// rowShift counts row leaves scrolled off the top; columnShift counts fact columns
		/// scrolled off the left, not tree leaves, which is why column math divides and takes
		/// remainders by the fact count.
		/// </summary>
		int rowShift = 0;
		int columnShift = 0;
		DataCube dataCube;

		Size size = Size.Empty;
		/// <summary>
		/// Computed once in the constructor from the style sheet fonts, so later font changes in
		/// the styles do not change the row height of this grid.
		/// </summary>
		int rowHeight;

		bool xDimensionsVisible = true;
		bool yDimensionsVisible = true;
		bool fieldsCaptionVisible = true;
		bool titleVisible = true;
		/// <summary>
		/// Index of the first column dimension whose caption BuildXFieldCaption draws; dimensions
		/// before it get no caption cell.
		/// </summary>
		int xFieldCaptionShift = 0;

		/// <summary>
		/// activeCell is the highlighted fact cell; cellInfo is whatever cell the last
		/// SetActiveCell point resolved to, header cells included.
		/// </summary>
		CellInfo activeCell;
		CellInfo cellInfo;

		/// <summary>
		/// Running counters shared by the recursive drawing passes: position counts row leaves in
		/// BuildYDimension and recorded column leaves in BuildXDimension, and columnPosition counts
		/// fact columns already passed. Build resets both before each pass.
		/// </summary>
		int position;
		int columnPosition;

		/// <summary>
		/// Constructs a new instance of the "Grid" class.
		/// </summary>
		/// <param name="dataCube">data cube</param>
		public Grid(DataCube dataCube)
		{
			// The cube is required because GetRowHeight, called next, reads its style sheet fonts
			// immediately.
			if (dataCube == null)
				throw ExceptionBuilder.ArgumentNull("dataCube");
			this.dataCube = dataCube;
			this.rowHeight = this.GetRowHeight();
		}

		/// <summary>
		/// Gets or sets flag about whether the collapse of the tree or not.
		/// </summary>
		public bool WasCollapse
		{
			get { return wasCollapse; }
			set
			{
				// Only a true value triggers CheckActiveCell, so the depth getters, which set the
				// flag back to false, never remap the active cell.
				if (value)
					this.CheckActiveCell();
				wasCollapse = value;
			}
		}

		/// <summary>
		/// Gets or sets the size.
		/// </summary>
		public Size Size
		{
			get { return size; }
			set { size = value; }
		}

		/// <summary>
		/// Gets or sets value of row shift.
		/// </summary>
		public int RowShift
		{
			get { return rowShift; }
			set { rowShift = value; }
		}

		/// <summary>
		/// Gets or sets value of column shift.
		/// </summary>
		public int ColumnShift
		{
			get { return columnShift; }
			set { columnShift = value; }
		}

		/// <summary>
		/// Gets or sets whether column dimensions are visible.
		/// </summary>
		public bool XDimensionsVisible
		{
			get { return xDimensionsVisible; }
			set { xDimensionsVisible = value; }
		}

		/// <summary>
		/// Gets or sets whether row dimensions are visible.
		/// </summary>
		public bool YDimensionsVisible
		{
			get { return yDimensionsVisible; }
			set { yDimensionsVisible = value; }
		}

		/// <summary>
		/// Gets or sets whether field captions are visible.
		/// </summary>
		public bool FieldsCaptionVisible
		{
			get { return fieldsCaptionVisible; }
			set { fieldsCaptionVisible = value; }
		}

		/// <summary>
		/// Gets or sets whether the title is visible.
		/// </summary>
		public bool TitleVisible
		{
			get { return titleVisible; }
			set { titleVisible = value; }
		}

		/// <summary>
		/// Gets the data cube.
		/// </summary>
		public DataCube DataCube { get { return dataCube; } }

		/// <summary>
		/// Gets the "RowHeight" value.
		/// </summary>
		public int RowHeight { get { return rowHeight; } }
		/// <summary>
		/// Gets the "ShowSingleFact" value.
		/// </summary>
		public bool ShowSingleFact { get { return this.DataCube.ShowSingleFact; } }
		/// <summary>
		/// Gets and sets "XFieldCaptionShift" value.
		/// </summary>
		public int XFieldCaptionShift
		{
			get { return xFieldCaptionShift; }
			set { xFieldCaptionShift = value; }
		}

	    /// <summary>
	    /// Gets active cell in grid.
	    /// </summary>
	    public CellInfo ActiveCell
		{
		    get { return activeCell; }
		}

		/// <summary>
		/// Gets value of the cell in the specified point. 
		/// </summary>
	    public CellInfo CellInfo
	    {
	        get { return cellInfo; }
	    }

		#region Bounds
		private int GetTitleHeight()
		{
			if (!this.TitleVisible)
				return 0;
			return this.RowHeight;
		}

		private int GetXCaptionHeight()
		{
			if (!this.FieldsCaptionVisible)
				return 0;
			return this.RowHeight;
		}

		/// <summary>
		/// Gets the bounds of the table title. 
		/// </summary>
		/// <returns>Bounds of the table title.</returns>
		public Rectangle GetTitleBounds()
		{
			// Width is one full set of fact columns per visible column leaf plus the row-dimension
			// columns, clamped to Size.Width; for example facts 60 and 80 wide, 5 leaves and 120
			// of row columns give 820, shown as 800 in an 800-wide grid.
			int width = this.GetFieldsWidth(this.DataCube.Facts) * this.DataCube.PivotTable.XRoot.GetVisibleSheetCount(this.DataCube.XDimensions) + this.GetYDimensionWidth();
			return new Rectangle(0, 0, Math.Min(width, this.Size.Width), this.GetTitleHeight());
		}

		/// <summary>
		/// Gets the bounds of column dimensions. 
		/// </summary>
		/// <returns>Bounds of column dimensions.</returns>
		public Rectangle GetXDimensionBounds()
		{
			int leftShift = this.GetYDimensionWidth();
			// The column-dimension band sits below the title and caption rows, right of the
			// row-dimension columns, and is as tall as its header rows times RowHeight.
			return new Rectangle(leftShift, this.GetTitleHeight() + this.GetXCaptionHeight(), this.Size.Width - leftShift, this.GetXDimensionHeight());
		}

		/// <summary>
		/// Gets the bounds of caption of column dimensions.
		/// </summary>
		/// <returns>Bounds of caption of column dimensions.</returns>
		public Rectangle GetXFieldCaptionBounds()
		{
			int leftShift = this.GetYDimensionWidth();
			return new Rectangle(leftShift, this.GetTitleHeight(), this.Size.Width - leftShift, this.GetXCaptionHeight());
		}

		/// <summary>
		/// Gets the bounds of row dimensions. 
		/// </summary>
		/// <returns>Bounds of row dimensions.</returns>
		public Rectangle GetYDimensionBounds()
		{
			int topShift = this.GetXDimensionHeight() + this.GetTitleHeight() + this.GetXCaptionHeight();
			return new Rectangle(0, topShift, this.GetYDimensionWidth(), this.Size.Height - topShift);
		}

		/// <summary>
		/// Gets the bounds of caption of row dimensions. 
		/// </summary>
		/// <returns>Bounds of caption of row dimensions.</returns>
		public Rectangle GetYFieldCaptionBounds()
		{
			// The row-dimension caption row is the last row of the column-dimension band, so it
			// shares that row's top edge rather than adding height.
			int topShift = this.GetXDimensionHeight() - this.RowHeight + this.GetTitleHeight() + this.GetXCaptionHeight();
			return new Rectangle(0, topShift, this.GetYDimensionWidth(), this.RowHeight);
		}

		/// <summary>
		/// Gets the table bounds with captions. 
		/// </summary>
		/// <returns>Table bounds with captions.</returns>
		public Rectangle GetFactsTableBounds()
		{
			int leftShift = this.GetYDimensionWidth();
			int topShift = this.GetXDimensionHeight() + this.GetTitleHeight() + this.GetXCaptionHeight();
			return new Rectangle(leftShift, topShift, this.Size.Width - leftShift, this.Size.Height - topShift);
		}

		/// <summary>
		/// Gets the table bounds with dimensions. 
		/// </summary>
		/// <returns>Table bounds with dimensions.</returns>
		public Rectangle GetTableBounds()
		{
			int leftShift = 0;
			int topShift = this.GetTitleHeight() + this.GetXCaptionHeight();
			// Starts at x 0 and below the title and caption rows, and its height is one RowHeight
			// more than the space left under them.
			return new Rectangle(leftShift, topShift, this.Size.Width - leftShift, this.Size.Height + this.RowHeight - topShift);
		}

        /// <summary>
        /// Возвращает размер строки таблицы.
        /// </summary>
        /// <returns>Размер строки таблицы.</returns>
		private int GetRowHeight()
		{
			// Takes the tallest of seven style fonts with a floor of 16 pixels; fonts 13 and 18
			// high give 18, and all fonts under 16 give 16.
			int result = 16;
			result = Math.Max(this.DataCube.StyleSheet.XDimensionStyle.Font.Height, result);
			result = Math.Max(this.DataCube.StyleSheet.YDimensionStyle.Font.Height, result);
			result = Math.Max(this.DataCube.StyleSheet.EvenRowFactStyle.Font.Height, result);
			result = Math.Max(this.DataCube.StyleSheet.TotalStyle.Font.Height, result);
			result = Math.Max(this.DataCube.StyleSheet.GroupTotalStyle.Font.Height, result);
			result = Math.Max(this.DataCube.StyleSheet.MainTotalStyle.Font.Height, result);
			result = Math.Max(this.DataCube.StyleSheet.FieldCaptionStyle.Font.Height, result);
			return result;
		}
		#endregion // Bounds

		#region Count,Width,Heigth

        /// <summary>
        /// Возвращает число строк.
        /// </summary>
        /// <returns>Число строк.</returns>
		public int GetRowCount()
		{
			// Visible row leaves plus the header rows above them; for example 40 leaves, a column
			// tree of depth 2 and a fact row give 43.
			return this.DataCube.PivotTable.YRoot.GetVisibleSheetCount(this.DataCube.YDimensions) + this.GetRowXDimension();
		}

        /// <summary>
        /// Возвращает число столбцов.
        /// </summary>
        /// <returns>Число столбцов.</returns>
		public int GetColumnCount()
		{
			// Each visible column leaf spans one column per fact, plus the row-dimension columns;
			// 5 leaves, 3 facts and 2 row columns give 17.
			return this.DataCube.PivotTable.XRoot.GetVisibleSheetCount(this.DataCube.XDimensions) * this.DataCube.Facts.Count + this.GetColumnYDimension();
		}

        /// <summary>
        /// Возвращает глубину дерева горизонтального измерения.
        /// </summary>
        /// <returns>Глубина дерева горизонтального измерения.</returns>
		private int GetXTreeDepth()
		{
			// Both depths are recomputed here so that a later GetYTreeDepth call finds the flag
			// cleared and returns the cached value without walking the tree again.
			if (this.WasCollapse)
			{
				this.xTreeDepth = this.DataCube.PivotTable.XRoot.GetTreeDepth();
				this.yTreeDepth = this.DataCube.PivotTable.YRoot.GetTreeDepth();
				this.WasCollapse = false;
			}
			return this.xTreeDepth;
		}

        /// <summary>
        /// Возвращает глубину дерева вертикального измерения.
        /// </summary>
        /// <returns>Глубина дерева вертикального измерения.</returns>
		private int GetYTreeDepth()
		{
			if (this.WasCollapse)
			{
				this.xTreeDepth = this.DataCube.PivotTable.XRoot.GetTreeDepth();
				this.yTreeDepth = this.DataCube.PivotTable.YRoot.GetTreeDepth();
				this.WasCollapse = false;
			}
			return this.yTreeDepth;
		}

        /// <summary>
        /// Возвращает число строк горизонтального измерения.
        /// </summary>
        /// <returns>Число строк горизонтального измерения.</returns>
		public int GetRowXDimension()
		{
			if (!this.XDimensionsVisible)
				return 0;
			// Header rows are the column tree depth plus an optional fact caption row, or none at
			// all when column dimensions are hidden.
			return this.GetXTreeDepth() + this.GetFactRow();
		}

        /// <summary>
        /// Возвращает число столбцов вертикального измерения.
        /// </summary>
        /// <returns>Число столбцов вертикального измерения.</returns>
		public int GetColumnYDimension()
		{
			// With no row dimensions or with them hidden there are no header columns on the left.
			if (this.DataCube.YDimensions.Count == 0 || !this.YDimensionsVisible)
				return 0;
			// A row root with a single child uses the dimension count rather than the tree depth
			// as the number of header columns.
			if (this.DataCube.PivotTable.YRoot.ChildItems.Count == 1)
				return this.DataCube.YDimensions.Count;
			return this.GetYTreeDepth();
		}

        /// <summary>
        /// Возвращает число строк для отображения фактов.
        /// </summary>
        /// <returns>Число строк для отображения фактов.</returns>
		public int GetFactRow()
		{
			// The fact caption row is dropped only when there is at most one fact and
			// ShowSingleFact is off.
			if (this.DataCube.Facts.Count <= 1 && !this.ShowSingleFact)
				return 0;
			return 1;
		}

        /// <summary>
        /// Gets the height of the horizontal dimension.
        /// </summary>
        /// <returns>height of the horizontal dimension</returns>
		public int GetXDimensionHeight()
		{
			return this.GetRowXDimension() * this.RowHeight;
		}

        /// <summary>
        /// Gets the width of the vertical dimension.
        /// </summary>
        /// <returns>width of the vertical dimension</returns>
		public int GetYDimensionWidth()
		{
			return this.GetFieldsWidth(this.DataCube.YDimensions, this.GetColumnYDimension());
		}

		/// <summary>
		/// count is an end index, not a length: widths of fields[start] up to fields[count - 1] are
		/// summed. The public overloads always pass start 0, so there the two meanings coincide.
		/// </summary>
		private int GetFieldsWidth(FieldsCollection fields, int start, int count)
		{
			int width = 0;
			for (int j = start; j < count; j++)
				width += fields[j].Width;
			return width;
		}

        /// <summary>
        /// Gets the width of the facts.
        /// </summary>
        /// <param name="fields">Facts</param>
        /// <param name="count">Number of columns to take into account.</param>
        /// <returns>width of the facts</returns>
		public int GetFieldsWidth(FieldsCollection fields, int count)
		{
			return GetFieldsWidth(fields, 0, count);
		}

        /// <summary>
        /// Gets the width of the facts.
        /// </summary>
        /// <param name="fields">Facts</param>
        /// <returns>width of the facts</returns>
		public int GetFieldsWidth(FieldsCollection fields)
		{
			return GetFieldsWidth(fields, 0, fields.Count);
		}

        /// <summary>
        /// Gets the number of the column by the coordinate.
        /// </summary>
        /// <param name="xCoordinate">Coordinate X.</param>
        /// <returns>The number of the column. -1 if invalid coordinates are transferred.</returns>
		public int GetColumnNumber(int xCoordinate)
		{
			// Returns the first column whose right edge, summed from the left of the table, lies
			// beyond xCoordinate; widths 100 and 80 with x 150 give column 1, and x 200 gives -1.
			double width = 0;
			int count = this.GetColumnCount();
			// Stops ColumnShift columns early because GetOneColumnWitdh adds ColumnShift to fact
			// columns, and the columns past that point would lie beyond the last column.
			for (int i = 0; i < count - ColumnShift; i++)
			{
				width += this.GetOneColumnWitdh(i);
				if (width > xCoordinate)
					return i;
			}
			return -1;
		}

        /// <summary>
        /// Gets the cell with specified coordinates.
        /// </summary>
        /// <param name="point">Point.</param>
        /// <returns>Object Cell.</returns>
		public Grid.Cell GetCell(Point point)
		{
			Rectangle table = this.GetTableBounds();
			int row = -1;
			int column = -1;
			// A point on or left of or above the table's top-left edge keeps -1 for both parts;
			// otherwise the row is the whole number of rows below the table top, so RowHeight 18,
			// table top 36 and y 80 give row 2.
			if (point.X > table.X && point.Y > table.Y)
			{
				row = (point.Y - table.Y) / this.RowHeight;
				column = this.GetColumnNumber(point.X);
			}

			// Rows past the last row after scrolling, and points right of the last column, are
			// reported as -1, -1 so callers test one sentinel.
			if (row + this.RowShift >= this.GetRowCount() || column == -1)
			{
				row = -1;
				column = -1;	
			}

			return new Cell(row, column);
		}


        /// <summary>
        /// Gets the bounds of a specified cell.
        /// </summary>
        /// <param name="cell">Cell.</param>
        /// <returns>Cell bounds.</returns>
		public Rectangle GetCellBounds(Cell cell)
		{
			Rectangle table = this.GetTableBounds();
			// Left edge is the total width of all columns before the cell, top is its row times
			// RowHeight, both offset from GetTableBounds; the width follows GetOneColumnWitdh, so
			// scrolled fact columns get their shifted width.
			return new Rectangle(this.GetManyColumnWitdh(cell.Column) + table.X, cell.Row * this.RowHeight + table.Y, this.GetOneColumnWitdh(cell.Column), this.RowHeight);
		}

        /// <summary>
        /// Gets the width of the single column.
        /// </summary>
        /// <param name="columnNumber">The number of the column.</param>
        /// <returns>The width of the single column.</returns>
		public int GetOneColumnWitdh(int columnNumber)
		{
			// Row-dimension columns keep their own width regardless of ColumnShift; only fact
			// columns are shifted and cycle through the facts.
			int column = GetColumnYDimension();
			if (columnNumber < column)
				return this.DataCube.YDimensions[columnNumber].Width;
			columnNumber -= column;
			// For 2 row columns, 3 facts and ColumnShift 4, column 3 gives (3 - 2 + 4) % 3 = 2, so
			// the third fact's width is used.
			return this.DataCube.Facts[(columnNumber + this.ColumnShift) % this.DataCube.Facts.Count].Width;     
		}

		private int GetManyColumnWitdh(int columnCount)
		{
			int result = 0;
			for (int i = 0; i < columnCount; i++)
				result += this.GetOneColumnWitdh(i);
			return result;
		}

		#endregion Count,Width,Heigth

		#region FieldHitTest

		/// <summary>
		/// Walks down from root one level per fieldIndex step, summing the visible leaf counts of
		/// children in display order until leaf number n falls inside one, then descends into that
		/// child. Children 3 and 2 leaves wide with n 4 pass the first (currentN 3) and descend
		/// into the second.
		/// </summary>
		private FieldItem GetItem(int n, int fieldIndex, FieldItem root, bool isFirstRow, FieldsCollection dimensions)
		{
			FieldItem fieldItem = root;
			int currentN = 0;
			int index = 0;
			for (int i = 0; i <= fieldIndex; i++)
			{
				if (fieldItem.ChildItems != null)
				{
					// A collapsed item shows only its last child, so only that child is counted.
					int start = (fieldItem.Collapsed) ? fieldItem.ChildItems.Count - 1: 0;
					for (int j = start; j < fieldItem.ChildItems.Count; j++)
					{
						bool reverse = false;
						// Row children follow the sorted fact's order when the table is sorted by
						// a fact; otherwise the dimension's own sort order picks reverse order,
						// and a single child needs no ordering.
						if (dimensions == this.DataCube.YDimensions && DataCube.PivotTable.SortedFact != null)
							reverse = !(DataCube.PivotTable.SortedFact.SortOrder == SortOrder.Ascending);
						else if (fieldItem.ChildItems.Count > 1)
							reverse = !(dimensions[index].SortOrder == SortOrder.Ascending);
	
						int sheetCount = fieldItem.ChildItems[j, reverse].GetVisibleSheetCount(dimensions, index + 1);
						if (currentN + sheetCount > n)
						{
							fieldItem = fieldItem.ChildItems[j, reverse];
							index++;
							break;
						}
						currentN += sheetCount;
					}
				}
			}
			// A header cell names an item only on that item's first leaf, so n 4 in the example
			// resolves to nothing; the first visible row or column is exempt so an item that began
			// above the scroll still resolves.
			if (n != currentN && !isFirstRow)
				fieldItem = null;
			return fieldItem;
		}


        /// <summary>
        /// Gets the field name by coordinates.
        /// </summary>
        /// <param name="cell">Cell.</param>
        /// <returns>FieldItem object.</returns>
		public FieldItem GetFieldItem(Cell cell)
		{
			// row and column here are scrolled positions, while cell.Row and cell.Column are
			// screen positions; both kinds are used below.
			int row = cell.Row + this.RowShift;
			int column = cell.Column + this.ColumnShift;
			if (column < 0 || row < 0)
				return null;
			int columnDim = GetColumnYDimension();
			int rowDim = GetRowXDimension();
			// Left header columns below the column header rows resolve to row-tree items, with
			// leaf number counted from the first data row.
			if (cell.Column < columnDim && row > rowDim - 1)
				return GetItem(row - rowDim, cell.Column, this.DataCube.PivotTable.YRoot, cell.Row == rowDim, this.DataCube.YDimensions);
			else if (column >= columnDim && cell.Row < rowDim)
			{
				int factCount = this.DataCube.Facts.Count;
				int fieldWidth = column - columnDim;
				// A column header resolves only at the first fact of a leaf's group, or on the
				// first visible fact column; in that case fieldWidth equals ColumnShift, so the
				// first clause always holds there.
				if ((cell.Column == columnDim && fieldWidth % factCount == this.ColumnShift % factCount) || fieldWidth % factCount == 0)
					return GetItem(fieldWidth / factCount, cell.Row, this.DataCube.PivotTable.XRoot, cell.Column == columnDim, this.DataCube.XDimensions);
				else
					return null;
			}
			return null;
		}

		#endregion //FieldHitTest

		#region Visible

        /// <summary>
        /// Возвращает число видимых строк таблицы.
        /// </summary>
        /// <returns>Число видимых строк таблицы.</returns>
		public int GetVisibleRowCount()
		{
			double tableHeight = this.GetFactsTableBounds().Height;
			if (tableHeight < 0)
				return 0;
			// Rounds up so a partly visible bottom row counts: a 100-pixel area with RowHeight 18
			// gives 5 full rows plus 1, so 6.
			return (int)(tableHeight / this.RowHeight) + (tableHeight % this.RowHeight == 0 ? 0 : 1);
		}

        /// <summary>
        /// Возвращает число видимых столбцов таблицы.
        /// </summary>
        /// <returns>Число видимых столбцов таблицы.</returns>
		public int GetVisibleColumnCount()
		{
			int column = GetColumnYDimension();
			float tableWidth = this.Size.Width - this.GetFieldsWidth(this.DataCube.YDimensions, column);
			// GetFactsWidth of the fact count is one full set of fact columns, so this is the
			// available width divided by the average fact width; 500 pixels over facts 100 and 150
			// wide give 4, returned as 5.
			float factsLen = tableWidth / this.GetFactsWidth(this.DataCube.Facts.Count) * this.DataCube.Facts.Count;
			factsLen = Math.Max(factsLen, 0);
			return (int)factsLen + 1;
		}

        /// <summary>
        /// Возвращает видимую высоту таблицы.
        /// </summary>
        /// <returns>Видимая высота таблицы.</returns>
		public int GetVisibleRowHeight()
		{
			// Counts one row fewer than GetVisibleRowCount, so a partly shown last row is left out
			// of the height.
			return (GetVisibleRowCount() - 1) * RowHeight;
		}

        /// <summary>
        /// Возвращает видимую ширину таблицы.
        /// </summary>
        /// <returns>Видимая ширина таблицы.</returns>
		public int GetVisibleColumnsWidth()
		{
			int count = this.DataCube.Facts.Count;
			int totalFactCount = this.DataCube.PivotTable.XRoot.GetVisibleSheetCount(this.DataCube.XDimensions) * this.DataCube.Facts.Count;
			int width = 0;
			int tableWidth = this.Size.Width - this.GetYDimensionWidth();
			int colWidth;
			// Sums fact widths from the first visible fact column, cycling through the facts,
			// until the next one would overflow; 300 pixels with facts 100 and 150 wide give 250.
			for (int i = ColumnShift; i < totalFactCount; i++)
			{
				colWidth = this.DataCube.Facts[i % count].Width;
				if (width + colWidth > tableWidth)
					break;
				width += colWidth;
			}
			// When not even one column fits, the whole available width is returned so callers
			// never get zero.
			if (width == 0)
				width = tableWidth;
			return width;
		}
		#endregion //Visible

		#region FieldItem
		/// <summary>
		/// Gets the fact or dimension by the coordinate.
		/// </summary>
		/// <param name="point">Point.</param>
		/// <param name="accuracy">Accuracy.</param>
		/// <returns>Fact or dimension.</returns>
		public Field GetField(Point point, int accuracy)
		{
			Rectangle tableBounds = GetTableBounds();
			Field field = null;

			// Finds the column whose right border lies within accuracy pixels of the point, so a
			// drag on a border can pick the field to resize.
			if (point.X > tableBounds.X && point.Y > tableBounds.Y && point.X <= tableBounds.Right && point.Y <= tableBounds.Bottom)
			{
				int row = (point.Y - tableBounds.Y)/RowHeight;
				int rowDim = this.GetRowXDimension();
				// Rows from the last header row down qualify, so borders can be grabbed on the
				// caption row as well as in the data.
				if (row + RowShift < GetRowCount() && row >= rowDim - 1)
				{
					int columnNumber = -1;
					double sum = 0;
					int count = GetColumnCount();
					for (int i = 0; i < count; i++)
					{
						sum += GetOneColumnWitdh(i);
						// Borders are summed from the table's left edge; widths 100 and 80 with
						// accuracy 3 and x 182 match column 1, whose border is at 180.
						if (Math.Abs(sum - point.X) < accuracy)
						{
							columnNumber = i;
							break;
						}
					}
					if (columnNumber >= 0 && columnNumber + ColumnShift < GetColumnCount())
					{
						int columnDim = this.GetColumnYDimension();
						if (columnNumber < columnDim)
							field = DataCube.YDimensions[columnNumber];
						else
							field = DataCube.Facts[(columnNumber - columnDim + ColumnShift) % DataCube.Facts.Count];
					}
				}
			}
			return field;
		}

		#endregion //FieldItem

		#region Drawing

        /// <summary>
        /// Строит ячейки таблицы строк.
        /// </summary>
        /// <param name="builder">Построитель.</param>
        /// <param name="item">Элемент таблицы.</param>
        /// <param name="fieldIndex">Индекс поля.</param>
        /// <param name="x">Координата X.</param>
        /// <param name="y">Координата Y.</param>
        /// <param name="x1">Координата X1.</param>
        /// <param name="y1">Координата Y1.</param>
        /// <param name="fieldItems">Поля.</param>
        /// <param name="countField">Число полей.</param>
        private void BuildYDimension(IPivotTableBuilder builder, FieldItem item, int fieldIndex, int x, int y, int x1, int y1, FieldItem[] fieldItems, int countField)
		{
            //Прошли нижнюю границу ячейки -> заканчиваеем построение таблицы строки.
            if (y > y1)
                return;
             
            // The root call passes fieldIndex -1, so it draws nothing itself and only recurses;
            // width stays 0 so its children start at the given x.
            int width = 0;
            int height = 0;

            if (fieldIndex >= 0 && fieldIndex < countField)
            {
                width = DataCube.YDimensions[fieldIndex].Width;
                //Определяем размер таблицы для построение ячейки данного поля.
                int vsc = item.GetVisibleSheetCount(DataCube.YDimensions, fieldIndex + 1);
                height = RowHeight*vsc;

                // A leaf stretches to the right edge of the row-header area, filling the columns
                // of deeper levels it does not reach.
                if (item.ChildItems == null)
                    width = x1 - x;
                
                // position is the number of row leaves already passed, so the item is drawn only
                // if some of its leaves lie at or below the first visible row.
                if (position + vsc > RowShift)
                {
                    //Определяем положение, границы ячейки.
                    int curY = y;
                    // An item that started above the scroll is clipped at the top: with RowShift
                    // 5, position 3 and RowHeight 18, its top moves down 36 pixels and its height
                    // shrinks by 36.
                    if (position < RowShift)
                    {
                        int t = (RowShift - position) * RowHeight;
                        curY += t;
                        height -= t;
                    }
                    // The Shift tells the builder how many rows of this item are hidden above;
                    // none is passed when nothing is hidden.
                    Shift shift = ((RowShift - this.position) > 0) ? new Shift(Orientation.Vertical, RowShift - this.position) : null;

                    //Строим ячейку
                    Field field = (DataCube.YDimensions.Count > 0) ? DataCube.YDimensions[fieldIndex] : null;
                    // Cells running past the bottom are cut at the area's edge but never below one
                    // RowHeight.
                    if (curY + height > y1)
                        height = Math.Max(y1 - curY, RowHeight);
                    CellInfo cellInfo = new CellInfo(null, item, field, position, fieldIndex, RowShift, ColumnShift);
                    CellStyle cellStyle = DataCube.StyleSheet.YDimensionStyle;
                    builder.BuildFieldItem(new PivotTableBuilderParameter(this, new Rectangle(x, curY, width, height),field, cellInfo, cellStyle), item,shift);
                }
            }

            //Строим потомков.
            {
                int curY = y;
                if(item.ChildItems != null)
                {
                    // The same collapse rule as GetItem: a collapsed item contributes only its
                    // last child.
                    int start = (item.Collapsed) ? item.ChildItems.Count - 1 : 0;
                    for(int j=start; j < item.ChildItems.Count; j++)
                    {
                        bool reverse = false;
                        if (DataCube.PivotTable.SortedFact != null)
                            reverse = !(DataCube.PivotTable.SortedFact.SortOrder == SortOrder.Ascending);
                        else if (item.ChildItems.Count > 1)
                            reverse = !(DataCube.YDimensions[fieldIndex + 1].SortOrder == SortOrder.Ascending);

                        // Total children are skipped when the next dimension hides totals, unless
                        // their parent is collapsed, in which case the total is the only child
                        // shown.
                        if (DataCube.YDimensions.Count > fieldIndex+1 && !DataCube.YDimensions[fieldIndex+1].ShowTotal && item.ChildItems[j,reverse].IsTotal && (item.ChildItems[j,reverse].Parent == null || !item.ChildItems[j, reverse].Parent.Collapsed))
                            continue;

                        BuildYDimension(builder, item.ChildItems[j,reverse], fieldIndex + 1, x + width, curY, x1, y1, fieldItems, countField);
                        // The next sibling starts below this child's visible leaves, counted with
                        // the same level argument the child uses for its own height.
                        curY += item.ChildItems[j, reverse].GetVisibleSheetCount(DataCube.YDimensions, fieldIndex + 2) * RowHeight;
                    }
                }
                else//Это последний элемент
                {
                    // Only leaves at or below RowShift are recorded, so yFields[0] is the first
                    // visible row; position still advances for hidden leaves so the clipping tests
                    // above stay aligned.
                    if (position >= RowShift)
                        fieldItems[position - RowShift] = item;
                    position++;
                }
            }
		}

        /// <summary>
        /// Строит ячейки таблицы столбцов.
        /// </summary>
        /// <param name="builder">Построитель.</param>
        /// <param name="item">Элемент таблицы.</param>
        /// <param name="fieldIndex">Индекс поля.</param>
        /// <param name="x">Координата X.</param>
        /// <param name="y">Координата Y.</param>
        /// <param name="x1">Координата X1.</param>
        /// <param name="y1">Координата Y1.</param>
        /// <param name="fieldItems">Поля.</param>
        /// <param name="countField">Число полей.</param>
        private void BuildXDimension(IPivotTableBuilder builder, FieldItem item, int fieldIndex, int x, int y, int x1, int y1, FieldItem[] fieldItems, int countField)
		{
            //Прошли правую границу ячейки -> заканчиваем строительство таблицы для данного столбца.
            if (x > x1)
                return;
            int width = 0;
            int height = 0;
            FieldsCollection facts = DataCube.Facts;
            // factsWid is one full set of fact columns, the width every column leaf spans.
            int factsWid = GetFieldsWidth(facts);
            int vsc = item.GetVisibleSheetCount(DataCube.XDimensions, fieldIndex + 1);
            if (fieldIndex >= 0)
            {
                height = RowHeight;
                // Levels past the dimension count draw nothing here; their y is moved up one row
                // so the children and fact captions keep the same vertical position.
                if (fieldIndex < countField)
                {
                    // A column item spans all fact columns of all its visible leaves.
                    width = vsc * factsWid;
                    // A leaf stretches down to the bottom of the band, leaving only the fact
                    // caption row, so shallow branches fill the rows of deeper levels.
                    if (item.ChildItems == null)
                        height = y1 - y - GetFactRow()*RowHeight;

                    // columnPosition counts fact columns, so with 3 facts and ColumnShift 4 a
                    // one-leaf item at columnPosition 3 is visible (3 + 3 > 4) with one fact
                    // column hidden.
                    if (columnPosition + vsc * facts.Count > ColumnShift)
                    //Данная ячейка видна на экране.
                    {
                        int z = 0;
                        // z is the width of the item's hidden fact columns; its drawn rectangle
                        // starts that far right of its unscrolled x.
                        if (columnPosition < ColumnShift)
                            z = GetFactsWidth(ColumnShift - columnPosition);

                        Shift shift = ((ColumnShift - this.columnPosition) > 0) ? new Shift(Orientation.Horizontal, ColumnShift - columnPosition) : null;

                        // With no column dimensions the facts collection supplies the field for
                        // the cell.
                        FieldsCollection dim = (DataCube.XDimensions.Count > 0) ? DataCube.XDimensions : DataCube.Facts;
                        int wid = width - z;
                        // An item overflowing the right edge is cut there, but kept at least one
                        // fact column wide.
                        if (x + width > x1)
                        {
                            int firstVisibleColumn = (columnPosition < ColumnShift) ? ColumnShift - columnPosition : columnPosition;
                            wid = Math.Max(x1 - x - z, facts[firstVisibleColumn % facts.Count].Width);
                        }
                        //Строим ячейку.
                        Field field = dim[fieldIndex];
                        CellInfo cellInfo = new CellInfo(item, null, field, fieldIndex, 
                                                         columnPosition, RowShift, ColumnShift);
                        CellStyle cellStyle = DataCube.StyleSheet.XDimensionStyle;
                        builder.BuildFieldItem(new PivotTableBuilderParameter(this, new Rectangle(x + z, y, wid, height),
                                                                              field, cellInfo, cellStyle), item, shift);
                    }
                }
                else
                    y -= RowHeight;
            }

            //Строим потомков.
            if(item.ChildItems != null)
            {
                int curX = x;
                int start = (item.Collapsed) ? item.ChildItems.Count - 1 : 0;
                for (int j = start; j < item.ChildItems.Count; j++)
                {
                    // Column children are ordered only by the next dimension's sort order; the
                    // sorted-fact rule used for rows is not applied here.
                    bool reverse = (item.ChildItems.Count > 1) ? !(DataCube.XDimensions[fieldIndex + 1].SortOrder == SortOrder.Ascending) : false;
                    if (DataCube.XDimensions.Count > fieldIndex+1 && !DataCube.XDimensions[fieldIndex + 1].ShowTotal && item.ChildItems[j, reverse].IsTotal && (item.ChildItems[j,reverse].Parent == null || !item.ChildItems[j, reverse].Parent.Collapsed))
                        continue;

                    int w = item.ChildItems[j,reverse].GetVisibleSheetCount(DataCube.XDimensions, fieldIndex + 2) * factsWid;
                    BuildXDimension(builder, item.ChildItems[j, reverse], fieldIndex + 1, curX, y + height, x1, y1, fieldItems, countField);
                    curX += w;
                }
            }
            else//Это последний элемент.
            {
                // Each leaf draws its fact captions on the row after its band, which also advances
                // columnPosition by one set of facts.
                BuildFactCaption(builder, item, x, y + height - RowHeight, width, RowHeight);
                // columnPosition now points past this leaf's facts, so only leaves with at least
                // one column past ColumnShift are recorded, at the position counter, which Build
                // reads as the column leaf count.
                if (columnPosition > ColumnShift)
                    fieldItems[position++] = item;
            }
		}

        /// <summary>
        /// Строить таблицу фактов.
        /// </summary>
        /// <param name="builder">Построитель</param>
        /// <param name="item">Поле</param>
        /// <param name="height">Высота ячейки</param>
        /// <param name="width">Ширина ячейки</param>
        /// <param name="y">Координата Y</param>
        /// <param name="x">Координата X</param>
        private void BuildFactCaption(IPivotTableBuilder builder, FieldItem item, int x, int y, int width,int height)
        {
            int   curX = x;
			FieldsCollection facts = DataCube.Facts;
            // Without a fact caption row nothing is drawn, but columnPosition still advances by
            // the fact count so the scroll tests stay in step.
            if (GetFactRow() > 0)
                //Для каждого факта строим ячейку.
            {
                for (int i = 0; i < facts.Count; i++)
                {
                    int wid = facts[i].Width;
                    // Hidden fact columns still advance curX, so the visible captions land at
                    // their unscrolled offsets from the leaf's x.
                    if (columnPosition >= ColumnShift)
                    {
                        CellInfo cellInfo = new CellInfo(item, null, facts[i], 0, 0);
                        CellStyle cellStyle = DataCube.StyleSheet.FieldCaptionStyle;
                        builder.BuildFieldCaption(new PivotTableBuilderParameter(this, new Rectangle(curX, y + RowHeight, wid, height),
                                                                                  facts[i], cellInfo, cellStyle));
                    }
                    curX += wid;
                    columnPosition++;
                }
            }
            else
                columnPosition += facts.Count;
        }

		private CellStyle GetStyle(FieldItem y, FieldItem x, Field fact)
		{
			// The last child of each root is taken as the grand total column and row.
			FieldItem colTotalItem = DataCube.PivotTable.XRoot.ChildItems[DataCube.PivotTable.XRoot.ChildItems.Count - 1];
			FieldItem rowTotalItem = DataCube.PivotTable.YRoot.ChildItems[DataCube.PivotTable.YRoot.ChildItems.Count - 1];

			CellStyle cellStyle = null;
			if (x == colTotalItem && y == rowTotalItem)
			{
				cellStyle = dataCube.StyleSheet.MainTotalStyle;
			}
			else if (x == colTotalItem || y == rowTotalItem)
			{
				cellStyle = dataCube.StyleSheet.TotalStyle;
			}
			else if (x.Value.GetType() == typeof(GarteTo.Olap.FieldItem.TotalValue) ||
				y.Value.GetType() == typeof(GarteTo.Olap.FieldItem.TotalValue))
			{
				cellStyle = this.DataCube.StyleSheet.GroupTotalStyle;
			}
			else
			{
				// Plain cells alternate by the row item's Index: Index 1 gives 2, an even row, so
				// EvenRowFactStyle.
				cellStyle = ((y.Index + 1) % 2 == 0) ?
					this.DataCube.StyleSheet.EvenRowFactStyle :
					this.DataCube.StyleSheet.OddRowFactStyle;
			}
			return cellStyle;
		}

        /// <summary>
        /// Строит ячейки таблицы фактов.
        /// </summary>
        /// <param name="builder">Построитель.</param>
        /// <param name="xItem">Горизонтальное поле.</param>
        /// <param name="yItem">Вертикальное поле.</param>
        /// <param name="fact">Факт.</param>
        /// <param name="i">Строка.</param>
        /// <param name="j">Номер вертикального в горизонтальном.</param>
        /// <param name="k">Индекс факта.</param>
        /// <param name="curX">Координата X.</param>
        /// <param name="curY">Координата Y.</param>
		private void BuildSingleFact(IPivotTableBuilder builder, FieldItem xItem, FieldItem yItem, Field fact, 
            int i, int j, int k, int curX, int curY)
		{
			// column is the fact cell's place among drawn fact columns: leaf j times the fact
			// count plus fact k, so j 2 and k 1 with 3 facts give 7.
			int column = j * this.DataCube.Facts.Count + k;
			bool isActive = this.ActiveCell != null && this.ActiveCell.XFieldItem == xItem && 
				this.ActiveCell.YFieldItem == yItem && this.ActiveCell.Field == fact;
			CellInfo cellInfo = new CellInfo(xItem, yItem, fact, i, column);
			CellStyle cellStyle = (isActive) ? this.DataCube.StyleSheet.ActiveCellStyle : this.GetStyle(yItem, xItem, fact);

			if (this.dataCube.PivotTable.IsValidFact(yItem, xItem, fact))
			{
				double value;
				if(!fact.ShowPercent)
					value = this.dataCube.PivotTable.GetFactValue(yItem, xItem, fact);
				else
					value = this.dataCube.PivotTable.GetFactPercent(yItem, xItem, fact);
				builder.BuildFact(new PivotTableBuilderParameter(this, new Rectangle(curX, curY, fact.Width, this.RowHeight), 
					fact, cellInfo, cellStyle), value);
			}
			else
				builder.BuildEmptyFact(new PivotTableBuilderParameter(this, new Rectangle(curX, curY, fact.Width, 
					this.RowHeight), fact, cellInfo, cellStyle));
			// The active cell is re-stored with the grid position it was just drawn at, so its Row
			// and Column follow scrolling.
			if (isActive)
				this.CheckActiveCell(i, column);
		}

		private string SplitLine(string str)
		{
			int lastBreak = 0;
			int lastSeparator = 0;
			StringBuilder sb = new StringBuilder();
			// Wraps text so no run goes much past 100 characters, breaking after the latest
			// separator seen since the last break, or appending a break when there is none.
			for(int i =0; i< str.Length; i++)
			{
				if (char.IsSeparator(str[i]))
					lastSeparator = i;
				else if (str[i] == '\n')
					lastBreak = i;
				sb.Append(str[i]);
				if (i - lastBreak > 100)
				{
					if (lastSeparator < i && lastSeparator > lastBreak)
					{
						sb.Insert(lastSeparator+1, "\n");
						lastBreak = lastSeparator+1;
					}
					else
					{
						sb.Append("\n");
						lastBreak = i;
					}
				}
			}
			return sb.ToString();
		}

		private void BuildTable(IPivotTableBuilder builder, int x, int y, int x1, int y1, 
            FieldItem[] xIndexes, int xIndexesCount, FieldItem[] yIndexes, int yIndexesCount, 
            int startFact)
        {
		    PivotTable pivot = this.DataCube.PivotTable;
			// When the pivot table holds an error, a single 700 by 500 cell shows the wrapped
			// error text in red instead of any facts.
			if (pivot.Error != null)
			{
				CellStyle cellStyle = new CellStyle();
                CellInfo cellInfo = new CellInfo();
				cellStyle.Font = new Font("Arial", 10);
				cellStyle.ForeColor = Color.Red;
				cellStyle.ContentAlignment = ContentAlignment.TopLeft;
				cellStyle.BackColor = Color.White;

				builder.BuildCell(new PivotTableBuilderParameter(this, new Rectangle(x, y, 700, 500), null, 
                    cellInfo, cellStyle), SplitLine(pivot.Error.ToString()));
				return;
			}
			FieldsCollection facts = DataCube.Facts;
			int factsWid = GetFieldsWidth(facts);
			int curX = x;
			int curY = y;
			// Moving x left by the widths of facts before startFact puts the first group's hidden
			// facts off to the left; with widths 60, 80, 100 and startFact 1, fact 1 of the first
			// group lands exactly at the original x.
			x -= GetFieldsWidth(facts, startFact);
			int px = 0;

			for (int k = 0; k < facts.Count; k++)
			{
				Field fact = facts[k];
				curY = y;
				for (int i = 0; i < yIndexesCount; i++)
				{
					curX = x + px;
					for (int j = 0; j < xIndexesCount; j++)
					{
						// Only the first column leaf has scrolled-off facts, so facts before
						// startFact are skipped there alone.
						if (k >= startFact || j != 0)
							BuildSingleFact(builder, xIndexes[j], yIndexes[i], fact, i, j, k, curX, curY);

						curX += factsWid;
					}
					curY += RowHeight;
				}
				px += fact.Width;
			}
		}

		private int GetFactsWidth(int count)
		{
			FieldsCollection facts = DataCube.Facts;
			// Width of the first count fact columns cycling through the facts: full sets plus the
			// remainder, so widths 60, 80, 100 and count 5 give 240 + 140 = 380.
			int wid = (count / facts.Count)*GetFieldsWidth(facts);
			return wid + GetFieldsWidth(facts, count % facts.Count);
		}

        
        #region Построение таблиц подвала и шапки

        public void BuildHeader(IPivotTableBuilder builder, Point point, HeadlineSettings head)
        {
            if (head != null)
            {
                //Точка начала таблицы.
                CellInfo cellInfo = new CellInfo();
                Rectangle titleBounds = this.GetTitleBounds();
                Rectangle vertCaptionBounds = this.GetYFieldCaptionBounds();
                Rectangle horCaptionBounds = this.GetXFieldCaptionBounds();
                // The headline spans the visible fact columns plus the row-dimension caption
                // width, head.Height tall, and nothing is drawn when head is null.
                int wi = this.GetVisibleColumnsWidth() + vertCaptionBounds.Width;
                Rectangle rectangle = new Rectangle(point.X, point.Y, wi, head.Height);

                // Full Head
                builder.DrawCellHead(head, new PivotTableBuilderParameter(this, rectangle, null, cellInfo, head.Style));
            }
        }

        //Построение шапки страницы.
        public void BuildPageHeader(IPivotTableBuilder builder, Point point, HeadlineSettings head, int width)
        {
            if (head != null)
            {
                //Точка начала таблицы.
                CellInfo cellInfo = new CellInfo();
                Rectangle titleBounds = this.GetTitleBounds();
                Rectangle vertCaptionBounds = this.GetYFieldCaptionBounds();
                Rectangle horCaptionBounds = this.GetXFieldCaptionBounds();
                // Unlike BuildHeader, the page header takes its width from the caller.
                int wi = width;
                Rectangle rectangle = new Rectangle(point, new Size(wi, head.Height));

                // Full Head
                builder.DrawCellHead(head, new PivotTableBuilderParameter(this, rectangle, null, cellInfo, head.Style));
            }
        }

        //Построение подвала страницы.
        public void BuildPageFooter(IPivotTableBuilder builder, Point point, HeadlineSettings head, int width)
        {
            if (head != null)
            {
                //Точка начала таблицы.
                CellInfo cellInfo = new CellInfo();
                // The page footer is drawn at the given point and width with no geometry of its
                // own.
                Rectangle rectangle = new Rectangle(point.X, point.Y, width, head.Height);
                // Full Head
                builder.DrawCellHead(head, new PivotTableBuilderParameter(this, rectangle, null, cellInfo, head.Style));
            }
        }

        public bool IsEndPage(Size testSize)
        {
            // Remaining rows are the visible row leaves after RowShift plus one; 40 leaves,
            // RowShift 30, row height 18 and an 18-pixel title need 216 pixels, so a 300-pixel
            // page returns true.
            int rowCount = this.DataCube.PivotTable.YRoot.GetVisibleSheetCount(this.DataCube.YDimensions)- this.RowShift + 1;
            int rowsHeight = rowCount*rowHeight + this.GetTitleBounds().Height;
            return rowsHeight < testSize.Height;
        }

        public void BuildFooter(IPivotTableBuilder builder, Point point, HeadlineSettings head)
        {
            if (head != null)
            {
                //Точка начала таблицы.
                CellInfo cellInfo = new CellInfo();
                Rectangle titleBounds = this.GetTitleBounds();
                Rectangle vertCaptionBounds = this.GetYFieldCaptionBounds();
                Rectangle vertBounds = this.GetXDimensionBounds();
                vertCaptionBounds.Height = vertCaptionBounds.Width < 0 ? 0 : vertCaptionBounds.Height;
                Rectangle horCaptionBounds = this.GetXFieldCaptionBounds();


                //кол-во видимых строк в вертик. запросе
                int rowCount = position - RowShift;
                //высота видимых строк
                int rheight = rowCount * rowHeight;
                int visibleRowHeight = this.GetVisibleRowHeight();
                //координата Y начала таблицы фактов
                int factsTableTop = this.GetFactsTableBounds().Location.Y;


                int wi = this.GetVisibleColumnsWidth() + vertCaptionBounds.Width;


                // The footer goes below the rows drawn by the last Build, read from position, plus
                // the title, caption row and column-dimension band, offset by point.Y.
                int height = rheight + titleBounds.Height + horCaptionBounds.Height + point.Y + vertBounds.Height;
                Rectangle rectangle = new Rectangle(point.X, height, wi, head.Height);

                
                // Full Head
                builder.DrawCellHead(head, new PivotTableBuilderParameter(this, rectangle, null, cellInfo, head.Style));
            }

        }

        #endregion



		/// <summary>
		/// Builds the grid to printer.
		/// </summary>
		/// <param name="builder">Builder. Something that we build.</param>
		/// <param name="point">Point where we build.</param>
		public void Build(IPivotTableBuilder builder, Point point)
		{
			int rowDim = GetRowXDimension();
			int columnDim = this.GetColumnYDimension();
			int dimWidth = this.GetFieldsWidth(this.DataCube.YDimensions, columnDim);
			int rowH = this.RowHeight;
			// startFact is the number of whole column leaves scrolled off; the remainder fShift
			// below is the hidden facts of the first shown leaf.
			int startFact = this.ColumnShift / this.DataCube.Facts.Count;
			// The arrays are sized by the trees' total leaf counts minus the scrolled-off part,
			// which is enough for the visible leaves that the passes record.
			FieldItem[] xFields = new FieldItem[this.DataCube.PivotTable.XRoot.GetSheetCount() - startFact];
			FieldItem[] yFields = new FieldItem[this.DataCube.PivotTable.YRoot.GetSheetCount() - RowShift];
			int shiftRowHeight = this.RowShift * this.RowHeight;
			// startShift is the pixel width of all scrolled-off fact columns; the column band is
			// drawn that far to the left so visible items land at the band's left edge.
			int startShift = this.GetFactsWidth(this.columnShift);
			
			// Captions draw first; they read geometry only and do not touch the shared counters.
			this.BuildTableCaption(builder, point);
			this.BuildXFieldCaption(builder, point);
			this.BuildYFieldCaption(builder, point);

			// Both counters must be zero before the column pass, which uses columnPosition for
			// scrolling and position to count recorded leaves.
			this.position = 0;
			this.columnPosition = 0;
			Rectangle bounds = this.GetXDimensionBounds();


			// countField is the header rows minus the fact row, which is the column tree depth
			// when column dimensions are visible.
			this.BuildXDimension(builder, this.DataCube.PivotTable.XRoot, -1, bounds.X + point.X - startShift, 
				bounds.Y + point.Y,  point.X + bounds.Right, bounds.Bottom + point.Y, 
				xFields, rowDim - this.GetFactRow());
			// position now holds the number of recorded column leaves and is reset so the row pass
			// can count rows from zero.
			int xFieldsCount = this.position;
			this.position = 0;
			bounds = this.GetYDimensionBounds();
			this.BuildYDimension(builder, this.DataCube.PivotTable.YRoot, -1, bounds.X + point.X, 
				bounds.Y + point.Y - shiftRowHeight, point.X + bounds.Right, point.Y + bounds.Bottom, 
				yFields, columnDim);
			// The row pass counted every leaf, hidden ones included, so RowShift is taken off to
			// get the rows recorded in yFields.
			int yFieldCount = this.position - RowShift;

			int fShift = this.ColumnShift % this.DataCube.Facts.Count;

			bounds = this.GetFactsTableBounds();
			this.BuildTable(builder, point.X + bounds.X, point.Y + bounds.Y, bounds.Width - startShift, 
				bounds.Height - shiftRowHeight, xFields, xFieldsCount, yFields, yFieldCount, fShift);
		}
        
		private void BuildXFieldCaption(IPivotTableBuilder builder, Point point)
		{
			if (this.FieldsCaptionVisible)
			{
				int count = this.DataCube.XDimensions.Count;
				// Column-dimension captions get a fixed 120-pixel cell each, left to right, so
				// with XFieldCaptionShift 1 the dimension at index 3 starts 240 pixels in.
				int w = 120;
				Rectangle barBounds = this.GetXFieldCaptionBounds();

				for (int j = this.XFieldCaptionShift; j < count; j++)
				{
					Field field = this.DataCube.XDimensions[j];
					Rectangle bounds = new Rectangle(point.X + barBounds.X + w*(j - XFieldCaptionShift), barBounds.Y + point.Y, w, barBounds.Height);
					CellInfo cellInfo = new CellInfo(null, null, field, 0, 0);
					CellStyle cellStyle = this.DataCube.StyleSheet.FieldCaptionStyle;
					builder.BuildFieldCaption(new PivotTableBuilderParameter(this, bounds, field, cellInfo, cellStyle));
				}
			}
		}

		private void BuildYFieldCaption(IPivotTableBuilder builder, Point point)
		{
			if (this.FieldsCaptionVisible)
			{
				// Row-dimension captions sit side by side in the caption row, each as wide as its
				// field, one per header column shown.
				int columnDim = GetColumnYDimension();
				Rectangle barBounds = GetYFieldCaptionBounds();
				int x = barBounds.X + point.X;

				for (int j = 0; j < columnDim; j++)
				{
					Field field = this.DataCube.YDimensions[j];
					Rectangle bounds = new Rectangle(x, barBounds.Y + point.Y, field.Width, barBounds.Height);
					x += field.Width;
					CellInfo cellInfo = new CellInfo(null, null, field, 0, 0);
					CellStyle cellStyle = DataCube.StyleSheet.FieldCaptionStyle;
					builder.BuildFieldCaption(new PivotTableBuilderParameter(this, bounds, field, cellInfo, cellStyle));
				}
			}
		}


		private void BuildTableCaption(IPivotTableBuilder builder, Point point)
		{
			CellInfo cellInfo = new CellInfo();

			Rectangle titleBarBounds = GetTitleBounds();
			if (TitleVisible)
			{
				// The title spans the visible fact columns plus the row-dimension columns to their
				// left.
				int width = GetVisibleColumnsWidth() + GetFactsTableBounds().Location.X;
				Rectangle titleBounds = new Rectangle(point.X + titleBarBounds.X, point.Y + titleBarBounds.Y, width, titleBarBounds.Height);
				builder.BuildCell(new PivotTableBuilderParameter(this, titleBounds, null, cellInfo, this.DataCube.StyleSheet.TableCaptionStyle), this.DataCube.Caption);
			}
			
			Rectangle rowBounds = GetYDimensionBounds();
			Rectangle captionBounds = GetYFieldCaptionBounds();

			// An empty cell fills the corner over the row-header columns, from the title's bottom
			// to the row caption row, even when the title is hidden.
			Rectangle bounds = new Rectangle(point.X + rowBounds.X, point.Y + titleBarBounds.Bottom, rowBounds.Width, captionBounds.Top - titleBarBounds.Bottom);
			builder.BuildCell(new PivotTableBuilderParameter(this, bounds, null, cellInfo, new CellStyle()), String.Empty);
		}

		#endregion //Drawing

		#region SetActiveCell

		/// <summary>
		/// Set select cell in grid.
		/// </summary>
		/// <param name="tableRectangle"></param>
		public void SetActiveCell(Rectangle tableRectangle)
		{
			// Re-applies the stored active cell's row and column against a new table rectangle;
			// ActiveCell must already be set.
			SetActiveCell(ActiveCell.Row, ActiveCell.Column, tableRectangle);
		}

		/// <summary>
		/// Set select cell in grid.
		/// </summary>
		/// <param name="point">Point.</param>
		/// <param name="tableRectangle"></param>
		public void SetActiveCell(Point point, Rectangle tableRectangle)
		{
			CellInfo cellInfo = GetCellInfo(point, tableRectangle);
			if (cellInfo != null)
			{
			    this.cellInfo = cellInfo;
			    // cellInfo is kept for any resolved point, but only cells in the fact area with a
			    // field become the active cell.
			    if (cellInfo.Column >= GetColumnYDimension() && cellInfo.Row >= GetRowXDimension()
			        && cellInfo.Field != null)
			        activeCell = cellInfo;
			}
		}




		/// <summary>
		/// Set select cell in grid.
		/// </summary>
		/// <param name="row">Row.</param>
		/// <param name="column">Column.</param>
		/// <param name="tableRectangle"></param>
		public void SetActiveCell(int row, int column, Rectangle tableRectangle)
		{
			// Turns a row and column into a point one pixel right of the column's left edge and
			// (row + 2) rows plus 2 pixels below the rectangle top; row 0 with RowHeight 18 gives
			// top + 38.
			Point point = new Point(GetManyColumnWitdh(column) + 1,
				tableRectangle.Top + ((row + 2) * RowHeight + 2));
			SetActiveCell(point, tableRectangle);
		}


		/// <summary>
		/// Gets value of the cell in the specified point. 
		/// </summary>
		/// <param name="point">Point.</param>
		/// <param name="tableRectangle"></param>
		/// <returns>Value of the cell.</returns>
		public CellInfo GetCellInfo(Point point, Rectangle tableRectangle)
		{
			CellInfo cellInfo = null;
			// The cell is found in coordinates relative to the table rectangle.
			Cell cell = GetCell(new Point(point.X - tableRectangle.X, point.Y - tableRectangle.Y));
			// The column header to look up is on the last header row of the cell's column; the row
			// header is on the last row-header column of the cell's row, or column 0 when there
			// are no row dimensions.
			Cell cellColumnHead = new Cell(GetRowXDimension() - 1, cell.Column);
			Cell cellRowHead = new Cell(cell.Row, DataCube.YDimensions.Count == 0 ? 0 : GetColumnYDimension() - 1);
			FieldItem fieldItemColumnHead = GetActiveFieldItem(cellColumnHead);
			// A column header only resolves at the first fact of a group, so this steps left up to
			// the fact count times to reach it.
			for (int i = 0; i < DataCube.Facts.Count && fieldItemColumnHead == null; i++)
			{
				cellColumnHead = new Cell(cellColumnHead.Row, cellColumnHead.Column - 1);
				fieldItemColumnHead = GetActiveFieldItem(cellColumnHead);
			}
			FieldItem fieldItemRowHead = GetActiveFieldItem(cellRowHead);
			// The field is looked up with the unadjusted point, unlike the cell above.
			Field field = GetFieldByPoint(point);
			if (cell.Column != -1 && cell.Row != -1)
			{
				// A fact cell with a field whose row header did not resolve falls back to the row
				// root's first child, when there is one.
				if (cell.Column >= GetColumnYDimension() && cell.Row >= GetRowXDimension() && field != null
					 && fieldItemRowHead == null && DataCube.PivotTable.YRoot.ChildItems.Count != 0)
					fieldItemRowHead = DataCube.PivotTable.YRoot.ChildItems[0];

                // When the leftward search stepped into the row-header columns, the cell is a row
                // header: the column item is dropped and the row item is lifted to the level of
                // the clicked column.
                if (cellColumnHead.Column < GetColumnYDimension())
                {
                    fieldItemColumnHead = null;
                    fieldItemRowHead = MoveUp(fieldItemRowHead, cell.Column);
                }
                // Likewise a cell in the column header rows drops the row item and lifts the
                // column item to the level of the clicked row.
                if (cellRowHead.Row < GetRowXDimension()) 
                {
                    fieldItemRowHead = null;
                    fieldItemColumnHead = MoveUp(fieldItemColumnHead, cell.Row);
                }
                cellInfo = new CellInfo(fieldItemColumnHead, fieldItemRowHead, field,
                    cell.Row, cell.Column, RowShift, ColumnShift);
			}
			return cellInfo;
		}
		
		private FieldItem MoveUp(FieldItem item, int level) 
        {
			FieldItem result = item;
			if (item != null) 
            {
				FieldItem f = item;
				ArrayList list = new ArrayList();
				// Collects the chain from item up to, but not including, the root, so list[0] is
				// the item and the last entry is its top-level ancestor.
				while (f.Parent != null) 
                {
					list.Add(f);
				    f = f.Parent;
				}

				// Picks the ancestor at depth level, counting 0 as top level: a chain C, B, A with
				// level 1 gives B; a level at or past the depth leaves the item itself.
				if (level < list.Count)
					result = (FieldItem) list[list.Count - level - 1];
			}
			return result;
		}


		/// <summary>
		/// Gets value of the cell in the specified point. 
		/// </summary>
		/// <param name="row">Row.</param>
		/// <param name="column">Column.</param>
		/// <param name="tableRectangle"></param>
		/// <returns>Value of the cell.</returns>
		public CellInfo GetCellInfo(int row, int column, Rectangle tableRectangle)
		{
			Point point = new Point(GetManyColumnWitdh(column) + 1,
				tableRectangle.Top + ((row + 2) * RowHeight + 2));
			return GetCellInfo(point, tableRectangle);
		}

		private Field GetFieldByPoint(Point point)
		{
			Rectangle tableBounds = GetTableBounds();
			Field field = null;

			if (point.X > tableBounds.X && point.Y > tableBounds.Y && point.X <= tableBounds.Right && point.Y <= tableBounds.Bottom)
			{
				int row = (point.Y - tableBounds.Y) / RowHeight;
				int rowDim = this.GetRowXDimension();
				// Rows 1 up to the last header row map straight to the column dimension at row -
				// 1.
				if (row > 0 && row < rowDim && this.DataCube.XDimensions.Count > 0)
					return this.DataCube.XDimensions[row - 1];
				// This bound allows one row more than GetField does.
				if (row + RowShift <= GetRowCount())
				{
					int columnNumber = -1;
					double sum = 0;
					double oldsum;
					int count = GetColumnCount();
					for (int i = 0; i < count; i++)
					{
						oldsum = sum;
						sum += GetOneColumnWitdh(i);
						// A point must lie strictly inside a column, so one exactly on a border
						// matches no column and yields null.
						if (point.X < sum && point.X > oldsum)
						{
							columnNumber = i;
							break;
						}
					}
					if (columnNumber >= 0 && columnNumber + ColumnShift < GetColumnCount())
					{
						int columnDim = this.GetColumnYDimension();
						if (columnNumber < columnDim)
							field = DataCube.YDimensions[columnNumber];
						else
							field = DataCube.Facts[(columnNumber - columnDim + ColumnShift) % DataCube.Facts.Count];
					}
				}
			}
			return field;
		}


		private FieldItem GetActiveItem(int n, int fieldIndex, FieldItem root, bool isFirstRow, FieldsCollection dimensions)
		{
			FieldItem fieldItem = root;
			int currentN = 0;
			int index = 0;
			for(int i = 0; i <= fieldIndex; i++)
			{
				// Same walk as GetItem, but an empty child list is treated like a leaf.
				if (fieldItem.ChildItems != null && fieldItem.ChildItems.Count > 0)
				{
					int start = (fieldItem.Collapsed) ? fieldItem.ChildItems.Count - 1 : 0;
					for (int j = start ; j < fieldItem.ChildItems.Count; j++)
					{
						bool reverse = false;
						if (dimensions == this.dataCube.YDimensions && DataCube.PivotTable.SortedFact != null)
							reverse = !(DataCube.PivotTable.SortedFact.SortOrder == SortOrder.Ascending);
						else if (fieldItem.ChildItems.Count > 1)
							reverse = !(dimensions[index].SortOrder == SortOrder.Ascending);
	
						int sheetCount = fieldItem.ChildItems[j, reverse].GetVisibleSheetCount(dimensions, index + 1);
						if (currentN + sheetCount > n)
						{
							fieldItem = fieldItem.ChildItems[j, reverse];
							index++;
							break;
						}
						currentN += sheetCount;
					}
					// Each time the item reached is not a total and still has children, fieldIndex
					// grows by one, so the walk goes one level deeper for every such item.
					if (fieldItem != null && !(fieldItem.Value is FieldItem.TotalValue) && fieldItem.ChildItems != null)
						fieldIndex++;
				}
			}
			if (n != currentN && !isFirstRow)
				fieldItem = null;
			return fieldItem;
		}


		private FieldItem GetActiveFieldItem(Cell cell)
		{
			int row = cell.Row + RowShift;
			int column = cell.Column + ColumnShift;
			if (column < 0 || row < 0)
				return null;
			int columnDim = GetColumnYDimension();
			int rowDim = GetRowXDimension();
			// Same cell-to-tree mapping as GetFieldItem, using the deeper GetActiveItem walk.
			if (cell.Column < columnDim && row > rowDim - 1)
				return GetActiveItem(row - rowDim, cell.Column, this.DataCube.PivotTable.YRoot, cell.Row == rowDim, this.DataCube.YDimensions);
			else if (column >= columnDim && cell.Row < rowDim)
			{
				int factCount = this.DataCube.Facts.Count;
				int fieldWidth = column - columnDim;
				if ((cell.Column == columnDim && fieldWidth % factCount == this.ColumnShift % factCount) || (fieldWidth % factCount == 0))
					return GetActiveItem(fieldWidth / factCount, cell.Row, this.DataCube.PivotTable.XRoot, cell.Column == columnDim, this.DataCube.XDimensions);
				else
					return null;
			}
			return null;
		}


		private void CheckActiveCell()
		{
			if (ActiveCell == null)
				return;

			FieldItem xFieldItem = ActiveCell.XFieldItem;
			FieldItem yFieldItem = ActiveCell.YFieldItem;
			FieldItem temp = ActiveCell.XFieldItem;
			// Walks up from the active column item; every collapsed ancestor replaces it with that
			// ancestor's last child, and since the walk goes upward, the outermost collapsed
			// ancestor wins.
			if (temp != null)
				for (; temp != null; temp = temp.Parent)
					if (temp.Collapsed && temp.ChildItems != null)
						xFieldItem = temp.ChildItems[temp.ChildItems.Count - 1];
			temp = ActiveCell.YFieldItem;
			if (temp != null)
				for (; temp != null; temp = temp.Parent)
					if (temp.Collapsed && temp.ChildItems != null)
						yFieldItem = temp.ChildItems[temp.ChildItems.Count - 1];
			
			// The active cell is replaced only when a collapse hid one of its items, and the
			// replacement carries no scroll offsets.
			if (xFieldItem != ActiveCell.XFieldItem || yFieldItem != ActiveCell.YFieldItem)
				this.activeCell = new CellInfo(xFieldItem, yFieldItem,
					ActiveCell.Field, ActiveCell.Row, ActiveCell.Column);
		}

		private void CheckActiveCell(int row, int column)
		{
			// delta is the index of the first visible fact in the first shown column leaf, so the
			// stored column counts from the left of the grid: row 2, column 7, 2 header rows, 2
			// row columns and delta 1 give row 4, column 8.
			int delta = this.DataCube.Facts.IndexOf(this.DataCube.Facts[ColumnShift % this.DataCube.Facts.Count]);
			this.activeCell = new CellInfo(ActiveCell.XFieldItem, ActiveCell.YFieldItem, ActiveCell.Field,
				row + this.GetRowXDimension(), column + this.GetColumnYDimension() - delta, this.RowShift, this.ColumnShift);
		}
		#endregion //SetActiveCell
	}
}
