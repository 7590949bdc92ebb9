/*
 * Event data for drawing one grid item: the Graphics to draw with, the item's bounds, its cell
 * info, style and text. A handler may replace Value and set Handled; everything else is fixed at
 * construction.
 */
using System;
using System.Drawing;
using GarteTo.Framework;

namespace GarteTo.Olap
{
    /// <summary>
    /// Summary description for DrawGridItemEventArgs.
    /// </summary>
    public class DrawGridItemEventArgs : EventArgs
    {
        /// <summary>
        /// False until a handler sets it.
        /// </summary>
        private bool					handled;

        private System.Drawing.Graphics graphics;
        private CellInfo       cellInfo;
        private CellStyle     cellStyle;
        private Rectangle             bounds;
        /// <summary>
        /// The shorter constructor passes an empty string; the longer one stores whatever it is
        /// given.
        /// </summary>
        private string                  value=String.Empty;

        public DrawGridItemEventArgs( System.Drawing.Graphics graphics, 
                                      Rectangle bounds,
                                      CellInfo        cellInfo,
                                      CellStyle      cellStyle, 
                                      string         value ) 
        {
            this.cellInfo = cellInfo;		
            this.graphics = graphics;
            this.cellStyle = cellStyle;
            this.bounds = bounds;
            this.value=value;
        }

        public DrawGridItemEventArgs( System.Drawing.Graphics graphics,
                                      Rectangle bounds,
                                      CellInfo       cellInfo,
                                      CellStyle     cellStyle) :
                  this(graphics,bounds,cellInfo,cellStyle,String.Empty)
            {
            }

        /// <summary>
        /// GridItem is already handled.
        /// </summary>
        public bool Handled
        {
            get
            {
                return handled;
            }
            set
            {
                handled = value;
            }
        }

        /// <summary>
        /// Interface to create 2D graphics.
        /// </summary>
        public Graphics Graphics 
        {
            get
            {
                return graphics;
            }
        }
        /// <summary>
        /// Draw cell coordinates.
        /// </summary>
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
        }
        public Rectangle Bounds
        {
            get
            {
                return bounds;
            }
        }

        /// <summary>
        /// Settable so a handler can supply different text for the item.
        /// </summary>
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value=value;
            }
        }
    }
}
