/*
 * Encodes a digit string as codewords in this order: a descriptor codeword, the mode value 902,
 * the digits in groups of up to 44 converted to base 900, filler codewords sized from the data
 * count, and error codewords computed over everything before them. Create builds a configured
 * instance for the caller.
 */
using System;
using System.Collections.Generic;

namespace GarteTo.Framework.Drawing.PDF417BarCode
{
    internal class PDF417NumericMode : PDF417Logic
    {
        #region Constructor.Public
        public PDF417NumericMode()
        {
        }

        public PDF417NumericMode(string data, int colCount, int rowCount, int errorLevel)
            : base(data, colCount, rowCount, errorLevel)
        {
        }
        #endregion

        #region Methods.Public.Overrides 
        public override PDF417Logic Create(string dataString, int colCount, int rowCount, int errorLevel)
        {
            return new PDF417NumericMode(dataString, colCount, rowCount, errorLevel);
        }
        #endregion

        #region Methods.Internal.Overrides 
        internal override List<int> GetCodeWords()
        {
            List<int> CW = new List<int>();
            CW.Add(this.GetCodeWordDescriptor(this.AmountCodeWordErrorLevel));
            List<int> DCW = this.GetCodeWordsForNumeric(this.Data);
            CW.AddRange(DCW);
            CW.AddRange(this.GetCodeWordsFiller(DCW.Count));
            CW.AddRange(this.GetCodeWordsForError(CW));
            return CW;
        }

        #endregion

        #region Methods.Private
        private List<int> GetCodeWordsForNumeric(string data)
        {
            List<int> result = new List<int>();

            List<int> CW_GroupDigit = new List<int>();
            result.Add(902);

            // The digits are taken in groups of at most 44, so 100 digits become groups of 44, 44
            // and 12, each converted on its own.
            for (int i = 0; i < data.Length; i += 44)
            {
                int length_Substr = Math.Min(44, data.Length - i);
                CW_GroupDigit = this.GetCodeWordsForGroupDigit(data.Substring(i, length_Substr));
                // Remainders come out least significant first, so reversing them puts the most
                // significant base-900 digit first.
                CW_GroupDigit.Reverse();
                result.AddRange(CW_GroupDigit);
            }
            return result;
        }

        private List<int> GetCodeWordsForGroupDigit(string p)
        {
            // Non-digit input makes the parse throw.
            System.Numerics.BigInteger dVal = System.Numerics.BigInteger.Parse("1" + p);

            List<int> result = new List<int>(15);

            // Prefixing "1" when parsing keeps leading zeros. For example, "007" becomes 1007,
            // which yields remainder 107 and then 1. The value is never zero, so each group gives
            // at least one codeword.
            while (dVal > 0)
            {
                result.Add((int)(dVal % 900));
                dVal = dVal / 900;
            }

            return result;
        }
        #endregion
    }
}
