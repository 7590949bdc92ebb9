/*
 * Identifies one data cell of a report by its X and Y field items, its Field and its row and
 * column. Optional shifts are also stored. Instances are immutable once constructed.
 */
namespace GarteTo.Olap
{
    /// <summary>
    /// Defines a class caonatining the information about data cell.
    /// </summary>
    public class CellInfo
    {
        public CellInfo()
            : this(null, null, null, 0, 0)
        {
        }

        /// <summary>
        /// Shifts default to 0 when this overload is used.
        /// </summary>
        public CellInfo(FieldItem xItem, FieldItem yItem, Field field, int row, int column)
            : this(xItem, yItem, field, row, column, 0, 0)
        {
        }

        public CellInfo(FieldItem xItem, FieldItem yItem, Field field, int row, int column, int rowShift, int columnShift)
        {
            this.xFieldItem = xItem;
            this.yFieldItem = yItem;
            this.field = field;
            this.row = row;
            this.column = column;
            this.columnShift = columnShift;
            this.rowShift = rowShift;
        }

        public FieldItem XFieldItem
        {
            get
            {
                return xFieldItem;
            }
        }

        public FieldItem YFieldItem
        {
            get
            {
                return yFieldItem;
            }
        }

        public Field Field
        {
            get
            {
                return field;
            }
        }

        public int RowShift
        {
            get
            {
                return rowShift;
            }
        }

        public int Row
        {
            get
            {
                return row;
            }
        }

        public int ColumnShift
        {
            get
            {
                return columnShift;
            }
        }

        public int Column
        {
            get
            {
                return column;
            }
        }

        /// <summary>
        /// Two cells are equal when Field matches by == and both field items are the very same
        /// objects. Row, column and shifts are ignored, so the same item pair at another position
        /// still counts as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            bool areOK = this.Field == ((CellInfo)obj).Field && 
				object.ReferenceEquals(this.XFieldItem, ((CellInfo)obj).XFieldItem) &&
				object.ReferenceEquals(this.YFieldItem, ((CellInfo)obj).YFieldItem);
            return areOK;

        }

        public override int GetHashCode()
        {
            // Hash built from the X and Y item references, which Equals compares by reference.
            int xHash = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this.xFieldItem);
            int yHash = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this.yFieldItem);
            // The multiply-then-XOR makes the hash depend on which item is X and which is Y.
            // Unchecked lets the multiplication wrap on overflow instead of throwing.
            return unchecked(xHash * 397 ^ yHash);
        }

        
        private FieldItem xFieldItem;
        private FieldItem yFieldItem;
        private Field field;
        private int rowShift;
        private int row;
        private int columnShift;
        private int column;
    }
}
