using GarteTo.Framework;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;

#pragma warning disable 1591

namespace GarteTo.Reporting.Export.Tracing
{
    /// <summary>
    /// A cell of a traced page: the control it holds (null for an empty cell) and its bounds
    /// snapped to the table's lines.
    /// </summary>
    [ExcludeDocumentation]
    public class Cell
    {
        private VectorRectangle bounds;
        private ReportControl control;
        private bool rendered;

        public Cell(VectorRectangle bounds, ReportControl control)
        {
            this.bounds = bounds;
            this.control = control;
        }

        public VectorRectangle Bounds
        {
            get { return this.bounds; }
        }

        public ReportControl Control
        {
            get { return this.control; }
        }

        /// <summary>
        /// Set by a filter once the cell's content is written; a cell spanning several rows is
        /// met once per row.
        /// </summary>
        public bool Rendered
        {
            get { return this.rendered; }
            set { this.rendered = value; }
        }
    }
}

#pragma warning restore 1591
