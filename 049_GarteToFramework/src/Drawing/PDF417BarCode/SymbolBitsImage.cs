/*
 * Holds a symbol as rows of BitsImageCodeWord lists, appended in order by AddStringbitsImage and
 * read back through RowCount and Strings(row); Module.ComputeSizeModule uses both to size modules.
 */
using System.Collections.Generic;

namespace GarteTo.Framework.Drawing.PDF417BarCode
{
    internal class SymbolBitsImage
    {
        List<List<BitsImageCodeWord>> image;

        public SymbolBitsImage()
        {
            image = new List<List<BitsImageCodeWord>>();
        }

        public void AddStringbitsImage(List<BitsImageCodeWord> str)
        {
            image.Add(str);
        }

        public int RowCount
        {
            get
            {
                return this.image.Count;
            }
        }


        public List<BitsImageCodeWord> Strings(int row)
        {
            return image[row];
        }
    }
}
