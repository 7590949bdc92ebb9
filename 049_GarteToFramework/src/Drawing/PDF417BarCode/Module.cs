/*
 * Converts a target area into the size of one module for an already built symbol, and paints runs
 * of modules as filled rectangles. ComputeSizeModule reads the codeword count of row 0 and the row
 * count of a SymbolBitsImage, so that image must be filled first.
 */
using System;
using System.Drawing;

namespace GarteTo.Framework.Drawing.PDF417BarCode
{
    internal class Module
    {
        #region Fields.Private
        private float width;
        private float height;
        #endregion

        #region Properties.Public
        public float Width
        {
            get { return width; }
            set { width = value; }
        }

        public float Height
        {
            get { return height; }
            set { height = value; }
        }
        #endregion

        #region Constructor.Public
        public Module(float width, float height)
        {
            Width = width;
            Height = height;
        }


        #endregion

        #region Methods.Public
        public static void Draw(System.Drawing.Graphics grfx, 
            Module module, 
            float x, 
            float y, Color color, int amount)
        {
            // A run of amount adjacent same-color modules is drawn as one rectangle; for example,
            // amount 3 with Width 2 gives a bar 6 wide.
            RectangleF rect = new RectangleF(x, y, amount * module.Width, module.Height);
            grfx.FillRectangle(new SolidBrush(color), rect);
        }

        public static Module ComputeSizeModule(bool isCompact, float width, float height, SymbolBitsImage symbol)
        {
             float width_Module = 0;
            float height_Module = 0;
            float constColCount = isCompact ? 1 : 18;
            if ( symbol != null && symbol.RowCount != 0) 
            {
                // For example, 5 codewords in row 0, not compact, width 340: 340 / ((5-1)*17 + 18
                // + 4) = 340 / 90 ≈ 3.78 per module.
                width_Module = width / ((symbol.Strings(0).Count - 1)* 17 +constColCount + 4);
                // Four module widths are taken off the height before the rest is split evenly
                // among the rows.
                height_Module = (height - 4 * width_Module) / symbol.RowCount;
            }
            else 
            {
                throw new ArgumentNullException("symbol == null || symbol.RowCount == 0");
            }

            return new Module(width_Module, height_Module);
        }	
        #endregion
    }
}
