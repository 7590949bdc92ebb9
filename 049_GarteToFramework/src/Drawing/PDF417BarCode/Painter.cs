/*
 * Paints a SymbolBitsImage onto a Graphics surface. Rows go top to bottom, each module.Height
 * tall, and every row is drawn left to right from x0. Symbol must be assigned first; a null or
 * empty symbol draws nothing.
 */
using System.Drawing;
using System.Drawing.Text;

namespace GarteTo.Framework.Drawing.PDF417BarCode
{
    internal class Painter
    {
        private SymbolBitsImage symbol;

        public SymbolBitsImage Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public Painter()
        {
        }

        public void Draw(Graphics grfx, Color barColor, Module module, float x0, float y0, float width, float height)
        {
            if (Symbol == null || Symbol.RowCount == 0)
                return;

            float x = x0;
            float y = y0;

            for (int i = 0; i < Symbol.RowCount; i++)
            {
                x = x0;

                for (int j = 0; j < Symbol.Strings(i).Count; j++)
                {
                    // x is passed by reference so each codeword starts where the previous one
                    // ended.
                    DrawCodeWordsBitsImage(grfx, barColor, module, Symbol.Strings(i)[j], ref x, y);
                }
                y += module.Height;
            }
        }

        private void DrawCodeWordsBitsImage(Graphics grfx, Color barColor, Module module, BitsImageCodeWord codeWordBitsImage, ref float x, float y)
        {
            // Every codeword starts with a bar and then alternates with white spaces.
            bool barDraw = true;

            for (int i = 0; i < codeWordBitsImage.Length; i++)
            {
                Module.Draw(grfx, module, x, y, (barDraw) == true ? barColor : Color.White, codeWordBitsImage[i]);

                // With widths 8, 1 and a module width of 2, the first bar spans 16 units and the
                // next space starts there.
                x += module.Width * codeWordBitsImage[i];
                barDraw = !barDraw;
            }
        }
    }
}
