/*
 * Holds a row's height and its cells in a SortedList. The order of the cells depends on the keys
 * that callers use.
 */
using System.Collections.Generic;
using System.Collections;
using GarteTo.Framework;

#pragma warning disable 1591

namespace GarteTo.Reporting.Export.Tracing
{
    [ExcludeDocumentation]
    internal class Row
    {
        public SortedList Cells
        {
            get { return this.cells; }
        }

        public double Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        private double height;
        /// <summary>
        /// Created empty with the row and never replaced, so the same list is always returned.
        /// </summary>
        private SortedList cells = new SortedList();
    }
}

#pragma warning restore 1591
