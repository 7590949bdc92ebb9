using System;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;

namespace GarteTo.Olap
{
    /// <summary>
    /// Provides data for the cell event of a report cell.
    /// </summary>
    /// <remarks>An instance of the <see cref='GarteTo.Olap.CellEventArgs'/> class contains a <see cref='GarteTo.Olap.CellEventArgs.CellInfo'/> property that indicates the cell on which the event was raised.</remarks>
    public class CellEventArgs : EventArgs
    {
        /// <summary>
        /// Set once by the constructor and never changed; may be null if null was passed.
        /// </summary>
        private CellInfo cellInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref='GarteTo.Olap.CellEventArgs'/> class with the specified <paramref name='cellInfo'/>.
        /// </summary>
        /// <param name="cellInfo">Cell of the report.</param>
        public CellEventArgs(CellInfo cellInfo)
        {
            this.cellInfo = cellInfo;
        }

        /// <summary>
        /// Gets the value of data cell.
        /// </summary>
        /// <value>The value that permits to define a report cell coordinates and the value of a data cell.</value>
        public CellInfo CellInfo
        {
            get
            {
                return cellInfo;
            }
        }
    }
}
