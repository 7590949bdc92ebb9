/*
 * Abstract base that turns a subclass's codeword list into rows of bar and space width vectors.
 * GetSymbolBitsImage calls GetCodeWords once. For each row it then emits the start pattern, a left
 * row indicator, ColCount data codewords, and then either a right indicator plus full stop pattern
 * or a compact stop. Each row's cluster is row % 3, which selects both the symbol table and the
 * indicator formula. Subclasses build their codeword list with the shared descriptor, filler and
 * error-correction helpers, so Data, ColCount, RowCount and ErrorLevel must be set before
 * GetCodeWords runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarteTo.Framework.Drawing.PDF417BarCode
{
    internal abstract class PDF417Logic
    {
        private string data;
        private int colCount;
        private int rowCount;
        private int errorLevel;

        public String Data
        {
            get { return data; }
            set { data = value; }
        }

        public int ColCount
        {
            get { return colCount; }
            set { colCount = value; }
        }

        public int RowCount
        {
            get { return rowCount; }
            set { rowCount = value; }
        }

        public int ErrorLevel
        {
            get { return errorLevel; }
            set { errorLevel = value; }
        }

        /// <summary>
        /// Error level e gives 2^(e+1) error codewords: level 0 gives 2, level 2 gives 8.
        /// </summary>
        public int AmountCodeWordErrorLevel
        {
            get { return Convert.ToInt32(Math.Pow(2, ErrorLevel + 1)); }
        }

        private readonly BitsImageCodeWord startCodeWordBitsImage = new BitsImageCodeWord(new int[] { 8, 1, 1, 1, 1, 1, 1, 3 });
        private readonly BitsImageCodeWord stopCodeWordFullBitsImage = new BitsImageCodeWord(new int[] { 7, 1, 1, 3, 1, 1, 1, 2, 1 });
        /// <summary>
        /// The compact stop is a single one-module bar; its trailing zero widths advance x by
        /// nothing when painted.
        /// </summary>
        private readonly BitsImageCodeWord stopCodeWordCompactBitsImage = new BitsImageCodeWord(new int[] { 1, 0, 0, 0, 0, 0, 0, 0, 0 });

        public abstract PDF417Logic Create(string dataString, int colCount, int rowCount, int errorLevel);
        internal abstract List<int> GetCodeWords();

        public PDF417Logic() { }

        public PDF417Logic(String dataString, int colCount, int rowCount, int errorLevel)
        {
            Data = dataString;
            ColCount = colCount;
            RowCount = rowCount;
            ErrorLevel = errorLevel;
        }

        public SymbolBitsImage GetSymbolBitsImage(Boolean isCompact)
        {
            // Null or empty data yields an empty image, which Painter skips.
            if (Data == null || Data.Length == 0)
                return new SymbolBitsImage();

            SymbolBitsImage symbol = new SymbolBitsImage();
            List<int> codeWords = GetCodeWords();

            // Each row reads its own ColCount slice of codeWords, so the list must hold at least
            // RowCount * ColCount entries.
            for (int i = 0; i < RowCount; i++)
            {
                if (!isCompact)
                {
                    symbol.AddStringbitsImage(GetFullStringBitsImage(i, codeWords));
                }
                else
                {
                    symbol.AddStringbitsImage(GetCompactStringBitsImage(i, codeWords));
                }
            }

            return symbol;
        }

        public virtual Boolean IsValidData(String dataString, int colCount, int rowCount, int errorLevel)
        {
            // Checks on a fresh instance from Create. When data fits, the filler pads the list to
            // exactly rowCount * colCount. When data overflows, no filler is added and the count
            // exceeds capacity, giving false.
            int count = Create(dataString, colCount, rowCount, errorLevel).GetCodeWords().Count;

            if (count > rowCount * colCount)
            {
                return false;
            }

            return true;
        }

        protected int GetCodeWordDescriptor(int amountErrorCodeWord)
        {
            // With 4 columns, 10 rows and 4 error codewords, the descriptor is 40 - 4 = 36.
            return (ColCount * RowCount - amountErrorCodeWord) % 900;
        }

        protected List<BitsImageCodeWord> GetDataCodeWordsForString(int cluster, int row, List<int> codeWords)
        {
            List<BitsImageCodeWord> dataCodeWords = new List<BitsImageCodeWord>();

            for (int i = 0; i < ColCount; i++)
            {
                // With ColCount 3, row 2 reads indices 6, 7 and 8.
                dataCodeWords.Add(CodecSymbolsTable.GetAmountOfBitsInCodeWord(cluster, codeWords[ColCount * row + i]));
            }

            return dataCodeWords;
        }

        protected List<BitsImageCodeWord> GetFullStringBitsImage(int row, List<int> codeWords)
        {
            List<BitsImageCodeWord> stringBitsImage = new List<BitsImageCodeWord>();
            // Rows 0, 3, 6 use cluster 0, rows 1, 4, 7 use cluster 1, and so on.
            int cluster = row % 3;

            stringBitsImage.Add(startCodeWordBitsImage);
            stringBitsImage.Add(GetLeftIndicator(cluster, row));
            stringBitsImage.AddRange(GetDataCodeWordsForString(cluster, row, codeWords));
            stringBitsImage.Add(GetRightIndicator(cluster, row));
            stringBitsImage.Add(stopCodeWordFullBitsImage);

            return stringBitsImage;
        }

        protected List<BitsImageCodeWord> GetCompactStringBitsImage(int row, List<int> codeWords)
        {
            List<BitsImageCodeWord> stringBitsImage = new List<BitsImageCodeWord>();
            int cluster = row % 3;

            stringBitsImage.Add(startCodeWordBitsImage);
            stringBitsImage.Add(GetLeftIndicator(cluster, row));
            stringBitsImage.AddRange(GetDataCodeWordsForString(cluster, row, codeWords));
            // Compact rows drop the right indicator and use the short stop.
            stringBitsImage.Add(stopCodeWordCompactBitsImage);

            return stringBitsImage;
        }

        /// <summary>
        /// Runs polynomial division of the codewords modulo 929 as a shift register. Each input
        /// codeword is added to the top register; then every register takes the one below it minus
        /// that sum times its factor. The remainders are then negated and reversed.
        /// </summary>
        protected List<int> GetCodeWordsForError(List<int> dataCodeWord)
        {
            List<int> codeWordsError = new List<int>();
            for (int i = 0; i < AmountCodeWordErrorLevel; i++)
            {
                codeWordsError.Add(0);
            }

            int t1 = 0;
            int t2 = 0;
            int t3 = 0;
            int[] factors = FactorErrorCorrection.GetFactors(ErrorLevel);

            for (int i = 0; i < dataCodeWord.Count; i++)
            {
                t1 = (dataCodeWord[i] + codeWordsError[AmountCodeWordErrorLevel - 1]) % 929;

                for (int j = AmountCodeWordErrorLevel - 1; j > 0; j--)
                {
                    t2 = (t1 * factors[j]) % 929;
                    // 929 - t2 negates modulo 929; when t2 is 0 this gives 929, which the
                    // following % 929 turns back into 0.
                    t3 = 929 - t2;
                    codeWordsError[j] = (codeWordsError[j - 1] + t3) % 929;
                }

                t2 = (t1 * factors[0]) % 929;
                t3 = 929 - t2;
                codeWordsError[0] = t3 % 929;
            }

            for (int i = 0; i < codeWordsError.Count; i++)
            {
                // Zero stays zero, since 929 - 0 would leave the range 0 to 928.
                if (codeWordsError[i] != 0)
                {
                    codeWordsError[i] = 929 - codeWordsError[i];
                }
            }

            // Reversed so the highest register is emitted first.
            codeWordsError.Reverse();

            return codeWordsError;
        }

        protected BitsImageCodeWord GetLeftIndicator(int cluster, int row)
        {
            int codeWord = 0;

            // The three clusters encode row count, error level with row count remainder, and
            // column count, each offset by 30 per group of three rows. With RowCount 10,
            // ErrorLevel 2 and ColCount 4, row 4 falls in cluster 1 and gets 30 + 6 + 0 = 36.
            switch (cluster)
            {
                case 0:
                    codeWord = 30 * (row / 3) + ((RowCount - 1) / 3);
                    break;
                case 1:
                    codeWord = 30 * (row / 3) + (ErrorLevel * 3) + ((RowCount - 1) % 3);
                    break;
                case 2:
                    codeWord = 30 * (row / 3) + (ColCount - 1);
                    break;
                default:
                    // Reached only for a cluster outside 0 to 2.
                    throw new ArgumentOutOfRangeException("cluster not exist");
            }

            return CodecSymbolsTable.GetAmountOfBitsInCodeWord(cluster, codeWord);
        }

        protected BitsImageCodeWord GetRightIndicator(int cluster, int row)
        {
            int codeWord = 0;

            // Uses the same three values as the left indicator, shifted by one cluster: cluster 0
            // carries the column count here.
            switch (cluster)
            {
                case 0:
                    codeWord = 30 * (row / 3) + (ColCount - 1);
                    break;
                case 1:
                    codeWord = 30 * (row / 3) + ((RowCount - 1) / 3);
                    break;
                case 2:
                    codeWord = 30 * (row / 3) + (ErrorLevel * 3) + ((RowCount - 1) % 3);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("cluster not exist");
            }

            return CodecSymbolsTable.GetAmountOfBitsInCodeWord(cluster, codeWord);
        }

        protected List<int> GetCodeWordsFiller(int amountDataCodeWords)
        {
            // The 1 reserves the descriptor slot. With a 12-cell grid, 2 error codewords and 5
            // data codewords, this gives 12 - 1 - 2 - 5 = 4 fillers. A negative result adds none.
            int res = RowCount * ColCount - 1 - AmountCodeWordErrorLevel - amountDataCodeWords;
            List<int> arrayFillerCodeWords = new List<int>();
            for (int i = 0; i < res; i++)
            {
                arrayFillerCodeWords.Add(900);
            }
            return arrayFillerCodeWords;
        }
    }
}
