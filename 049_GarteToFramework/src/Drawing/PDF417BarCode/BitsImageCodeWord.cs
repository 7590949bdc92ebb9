/*
 * Holds one codeword's picture as a vector of run widths, read in order. Painter draws them as
 * bar, space, bar and so on, moving right by each entry times the module width.
 */
using System;
using System.Collections.Generic;

namespace GarteTo.Framework.Drawing.PDF417BarCode
{
    internal class BitsImageCodeWord
    {
        // n-счетный вектор чисел, которые характеризуют
        // картинку, что соответствует кодовому слову 
        private int[] bitsArray;

        /// <summary>
        /// The default instance holds eight zeros.
        /// </summary>
        public BitsImageCodeWord()
            : this(new int[8])
        {
        }

        public BitsImageCodeWord(int[] bits)
        {
            // Copies the caller's array, so later changes to the source array do not alter this
            // picture.
            bitsArray = new int[bits.Length];
            bits.CopyTo(bitsArray, 0);
        }

        public int this[int index]
        {
            get { return bitsArray[index]; }
            set { bitsArray[index] = value; }
        }

        public int Length
        {
            get { return bitsArray.Length; }
        }

        public override bool Equals(object codeWord)
        {
            // Compares entries only up to this instance's length.
            for (int i = 0; i < bitsArray.Length; i++)
            {
                if (bitsArray[i] != ((BitsImageCodeWord)codeWord)[i])
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Joins the widths as digits with no separator, for example {8,1,1,1,1,1,1,3} gives
            // "81111113".
            string res = "";
            for (int i = 0; i < bitsArray.Length; i++)
            {
                res += bitsArray[i].ToString();
            }
            return res;
        }
    }
}
