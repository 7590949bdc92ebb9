/*
 * Measures a pivot table layout instead of drawing it. Each cell the builder emits adds its left
 * and right x edges to a sorted set with no duplicates and can raise the running bottom maximum.
 * BuildCell also records the grid's row height. After the pass, the sorted edges act as column
 * boundaries and the height divided by the row height gives the row count. GetColumnWidth and
 * GetCell then turn pixel rectangles into row and column indices with spans.
 */
using System.Collections;
using System.Drawing;

namespace GarteTo.Olap.Export
{
	internal class TableTracer : IPivotTableBuilder
	{
		/// <summary>
		/// Grid position and span of a traced rectangle, as computed by GetCell.
		/// </summary>
		public struct Cell 
		{
			private int row;
			private int column;
			private int rowSpan;
			private int columnSpan;
			public Cell(int row, int column, int rowSpan, int columnSpan) 
			{
				this.row = row;
				this.column = column;
				this.rowSpan = rowSpan;
				this.columnSpan = columnSpan;
			}
			public int Row 
			{
				get 
				{
					return row;
				}
			}
			public int Column 
			{
				get 
				{
					return column;
				}
			}
			public int RowSpan 
			{
				get 
				{
					return rowSpan;
				}
			}
			public int ColumnSpan 
			{
				get 
				{
					return columnSpan;
				}
			}
		}

		/// <summary>
		/// Keys are x edges, which SortedList keeps in ascending order, so an edge's index is its
		/// boundary number.
		/// </summary>
		private SortedList xCell = new SortedList();
		private int rowHeight;
		private int maxHeight;

		private void AddCell(PivotTableBuilderParameter param) 
		{
			Rectangle bounds = param.Bounds;
			if (!xCell.ContainsKey(bounds.Left)) 
			{
				xCell.Add(bounds.Left, bounds.Left);
			}
			if (!xCell.ContainsKey(bounds.Right)) 
			{
				xCell.Add(bounds.Right, bounds.Right);
			}
			if (bounds.Bottom > maxHeight) 
			{
				maxHeight = bounds.Bottom;
			}
		}

		public int RowCount 
		{
			get
			{
				return maxHeight / rowHeight;
			}
		}

		public int ColumnCount
		{
			get 
			{
				return xCell.Count;
			}
		}

		public int GetRowHeight(int rowNumber) 
		{
			return rowHeight;
		}

		/// <summary>
		/// Returns the width between boundaries columnNumber-1 and columnNumber; with edges 0, 100,
		/// 250, column 2 is 250 - 100 = 150.
		/// </summary>
		public int GetColumnWidth(int columnNumber) 
		{
			int x1 = (int)xCell.GetByIndex(columnNumber - 1);
			int x2 = (int)xCell.GetByIndex(columnNumber);
			return x2 - x1;
		}

		/// <summary>
		/// With edges 0, 100, 250 and row height 20, bounds Left 100, Right 250, Top 40, Bottom 80
		/// give column 1, span 1, row 2, span 2. An edge that was never traced makes IndexOfKey
		/// return -1.
		/// </summary>
		public Cell GetCell(Rectangle bounds) 
		{
			int column = xCell.IndexOfKey(bounds.Left);
			int columnSpan = xCell.IndexOfKey(bounds.Right) - column;
			int row = bounds.Top / rowHeight;
			int rowSpan = bounds.Bottom / rowHeight - row;
			return new Cell(row, column, rowSpan, columnSpan);
		}

		void IPivotTableBuilder.BuildFieldItem(PivotTableBuilderParameter param, FieldItem fieldItem, Shift shift)
		{
			AddCell(param);
		}
		
		void IPivotTableBuilder.BuildFieldCaption(PivotTableBuilderParameter param)
		{
			AddCell(param);
		}

		void IPivotTableBuilder.BuildFact(PivotTableBuilderParameter param, double value)
		{
			// Fact cells only add edges when they reach below everything traced so far.
			if (param.Bounds.Bottom > maxHeight) 
			{
				AddCell(param);
			}
		}

		void IPivotTableBuilder.BuildEmptyFact(PivotTableBuilderParameter param)
		{
			if (param.Bounds.Bottom > maxHeight) 
			{
				AddCell(param);
			}
		}

		void IPivotTableBuilder.BuildCell(PivotTableBuilderParameter param, string caption)
		{
			AddCell(param);
			// RowCount and GetCell divide by this height, so at least one BuildCell must run
			// before they are read.
			rowHeight = param.Grid.RowHeight;
		}

		void IPivotTableBuilder.DrawCellHead(HeadlineSettings head, PivotTableBuilderParameter param)
		{
		}
	}
}
