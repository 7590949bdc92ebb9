/*
 * Orders Cell objects by top edge and then by left edge. Coordinates that differ by no more than
 * the accuracy count as equal, so cells on roughly the same line sort left to right.
 */
using System.Collections.Generic;
using System.Collections;

#pragma warning disable 1591

namespace GarteTo.Reporting.Export.Tracing
{
    internal class CellComparer : IComparer
    {
        /// <summary>
        /// Точность, с которой сравниваются ячейки
        /// </summary>
        private double accuracy = 1;

        public CellComparer(double accuracy)
        {
            this.accuracy = accuracy;
        }

        #region IComparer Members

        int IComparer.Compare(object o1, object o2)
        {
            Cell c1 = o1 as Cell;
            Cell c2 = o2 as Cell;
            // With accuracy 1, tops of 10.0 and 10.8 differ by 0.8, so the left edges decide the
            // order.
            if ((c1.Bounds.Top - c2.Bounds.Top) > accuracy) return 1;
            if ((c2.Bounds.Top - c1.Bounds.Top) > accuracy) return -1;

            if ((c1.Bounds.Left - c2.Bounds.Left) > accuracy) return 1;
            if ((c2.Bounds.Left - c1.Bounds.Left) > accuracy) return -1;

            return 0;
        }

        #endregion
    }
}

#pragma warning restore 1591
