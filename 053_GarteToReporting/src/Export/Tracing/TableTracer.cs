using System;
using System.Collections;
using GarteTo.Framework;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;

#pragma warning disable 1591

namespace GarteTo.Reporting.Export.Tracing
{
    /// <summary>
    /// Lays the controls of a page out as a table: their edges give the column lines
    /// <see cref="X"/> and row lines <see cref="Y"/> (lines closer than <see cref="Accuracy"/>
    /// are one), each control takes the cells it covers and the rest are empty cells.
    /// </summary>
    [ExcludeDocumentation]
    public class TableTracer
    {
        /// <summary>
        /// Called for every traced control, in page order.
        /// </summary>
        public delegate void RenderControlCallback(ReportControl control);

        private double accuracy = 1;
        private DoubleCollection x = new DoubleCollection();
        private DoubleCollection y = new DoubleCollection();
        private ArrayList cells = new ArrayList();
        private ArrayList rows;

        public double Accuracy
        {
            get { return this.accuracy; }
            set { this.accuracy = value; }
        }

        /// <summary>
        /// The column lines, ascending.
        /// </summary>
        public DoubleCollection X
        {
            get { return this.x; }
        }

        /// <summary>
        /// The row lines, ascending.
        /// </summary>
        public DoubleCollection Y
        {
            get { return this.y; }
        }

        /// <summary>
        /// Forgets the traced controls; the table starts with lines at 0.
        /// </summary>
        public void ClearTable()
        {
            this.x.Clear();
            this.y.Clear();
            this.cells.Clear();
            this.rows = null;
            this.x.Add(0);
            this.y.Add(0);
        }

        public void Trace(IContainerControl container)
        {
            Trace(container, null);
        }

        /// <summary>
        /// Adds the visible controls of the container and of the containers in it.
        /// </summary>
        public void Trace(IContainerControl container, RenderControlCallback callback)
        {
            foreach (ReportControl control in container.Controls)
            {
                if (!control.Visible)
                    continue;
                if (control is IContainerControl && ((IContainerControl)control).Controls.Count > 0)
                {
                    Trace((IContainerControl)control, callback);
                    continue;
                }
                VectorRectangle bounds = control.VisualBounds;
                if (bounds.Width <= 0 || bounds.Height <= 0)
                    continue;
                AddLine(this.x, bounds.Left);
                AddLine(this.x, bounds.Right);
                AddLine(this.y, bounds.Top);
                AddLine(this.y, bounds.Bottom);
                this.cells.Add(new Cell(bounds, control));
                this.rows = null;
                if (callback != null)
                    callback(control);
            }
        }

        private void AddLine(DoubleCollection lines, double value)
        {
            if (!lines.Contains(value, this.accuracy))
                lines.Add(value);
        }

        /// <summary>
        /// Gets the number of cells of the row, a cell spanning several columns counted once.
        /// </summary>
        public int CountXCells(int row)
        {
            return GetRow(row).Cells.Count;
        }

        /// <summary>
        /// Gets the index-th cell of the row from the left.
        /// </summary>
        public Cell GetCell(int index, int row)
        {
            return (Cell)GetRow(row).Cells.GetByIndex(index);
        }

        /// <summary>
        /// Gets the columns (X) and rows (Y) the index-th cell of the row spans.
        /// </summary>
        public Vector GetCellSpan(int index, int row)
        {
            Cell cell = GetCell(index, row);
            int left = this.x.GetClosestIndex(cell.Bounds.Left);
            int right = this.x.GetClosestIndex(cell.Bounds.Right);
            int top = this.y.GetClosestIndex(cell.Bounds.Top);
            int bottom = this.y.GetClosestIndex(cell.Bounds.Bottom);
            return new Vector(Math.Max(1, right - left), Math.Max(1, bottom - top));
        }

        private Row GetRow(int row)
        {
            if (this.rows == null)
                BuildRows();
            return (Row)this.rows[row];
        }

        /// <summary>
        /// Snaps the controls to the lines and fills every row from left to right with the
        /// controls' cells and empty cells between them; an earlier control keeps a place two
        /// controls overlap.
        /// </summary>
        private void BuildRows()
        {
            this.cells.Sort(new CellComparer(this.accuracy));
            int columns = Math.Max(0, this.x.Count - 1);
            int rowCount = Math.Max(0, this.y.Count - 1);
            Cell[,] grid = new Cell[columns, rowCount];
            foreach (Cell traced in this.cells)
            {
                int left = this.x.GetClosestIndex(traced.Bounds.Left);
                int right = this.x.GetClosestIndex(traced.Bounds.Right);
                int top = this.y.GetClosestIndex(traced.Bounds.Top);
                int bottom = this.y.GetClosestIndex(traced.Bounds.Bottom);
                Cell snapped = new Cell(new VectorRectangle(this.x[left], this.y[top],
                    this.x[right] - this.x[left], this.y[bottom] - this.y[top]), traced.Control);
                for (int c = left; c < right; c++)
                    for (int r = top; r < bottom; r++)
                        if (grid[c, r] == null)
                            grid[c, r] = snapped;
            }
            this.rows = new ArrayList();
            for (int r = 0; r < rowCount; r++)
            {
                Row row = new Row();
                row.Height = this.y[r + 1] - this.y[r];
                for (int c = 0; c < columns; c++)
                {
                    Cell cell = grid[c, r];
                    if (cell == null)
                        cell = new Cell(new VectorRectangle(this.x[c], this.y[r], this.x[c + 1] - this.x[c], row.Height), null);
                    else if (c > 0 && grid[c - 1, r] == cell)
                        continue;
                    row.Cells.Add(c, cell);
                }
                this.rows.Add(row);
            }
        }
    }
}

#pragma warning restore 1591
