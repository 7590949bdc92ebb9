/*
 * Event data for drawing one cell: its info, its style and whether it is the active cell. Only the
 * style can be replaced, so a handler can change how the cell looks but not which cell it is.
 */
using System;

namespace GarteTo.Olap
{
    public class DrawCellEventArgs : EventArgs
    {
        private CellInfo cellInfo;
        private CellStyle cellStyle;
        private bool isActiveCell;

        /// <summary>
        /// Without the flag the cell counts as not active.
        /// </summary>
        public DrawCellEventArgs(CellInfo cellInfo, CellStyle cellStyle)
            : this(cellInfo, cellStyle, false)
        {
        }

        public DrawCellEventArgs(CellInfo cellInfo, CellStyle cellStyle, bool isActiveCell)
        {
            this.cellInfo = cellInfo;
            this.cellStyle = cellStyle;
            this.isActiveCell = isActiveCell;
        }

        public CellInfo CellInfo
        {
            get
            {
                return cellInfo;
            }
        }

        public CellStyle CellStyle
        {
            get
            {
                return cellStyle;
            }
            set
            {
                if (cellStyle != value)
                {
                    this.cellStyle = value;
                }
            }
        }

        public bool IsActiveCell
        {
            get
            {
                return isActiveCell;
            }
        }
    }
}
