using System;
using System.IO;

namespace GarteTo.Writers.Excel
{
    /// <summary>
    /// Block of cells by zero-based first and last row and column.
    /// </summary>
    internal class CellRange
    {
        private int                             firstRow;
        private int                             lastRow;
        private int                             firstColumn;
        private int                             lastColumn;

        public CellRange(int firstRow, int lastRow, int firstColumn, int lastColumn)
        {
            this.firstRow = firstRow;
            this.lastRow = lastRow;
            this.firstColumn = firstColumn;
            this.lastColumn = lastColumn;
        }

        public int FirstRow
        {
            get{return firstRow;}
        }

        public int LastRow
        {
            get{return lastRow;}
        }

        public int FirstColumn
        {
            get{return firstColumn;}
        }

        public int LastColumn
        {
            get{return lastColumn;}
        }

        /// <summary>
        /// Writes the range as first row, last row, first column, last column, 2 bytes each.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            // Each bound is cast to UInt16, so values above 65535 wrap without error.
            writer.Write((UInt16)firstRow);
            writer.Write((UInt16)lastRow);
            writer.Write((UInt16)firstColumn);
            writer.Write((UInt16)lastColumn);
        }

        public override bool Equals(object obj)
        {
            CellRange range = obj as CellRange;
            // Equal only when all four bounds match; null or another type is never equal.
            return range != null && range.firstRow == firstRow && range.lastRow == lastRow
                && range.firstColumn == firstColumn && range.lastColumn == lastColumn;
        }

        public override int GetHashCode()
        {
            // Equal ranges always hash alike; bounds above 255 overlap in the shifted bits, which
            // only makes collisions likelier.
            return firstRow ^ (lastRow << 8) ^ (firstColumn << 16) ^ (lastColumn << 24);
        }
    }
}
