using System;

namespace GarteTo.Writers.Excel
{
    /// <summary>
    /// One cell of the sheet: zero-based position, the index of its style in the sheet and its
    /// value (a string, a double, or null for an empty cell).
    /// </summary>
    internal class Cell
    {
        private int                             row;
        private int                             column;
        private int                             style;
        private object                          value;

        public Cell(int row, int column, int style, object value)
        {
            this.row = row;
            this.column = column;
            this.style = style;
            this.value = value;
        }

        public int Row
        {
            get{return row;}
        }

        public int Column
        {
            get{return column;}
        }

        public int Style
        {
            get{return style;}
        }

        public object Value
        {
            get{return value;}
        }
    }
}
