/*
 * Encodes the data string in PDF417 byte compaction. GetCodeWords builds the full codeword
 * sequence in a fixed order: the length descriptor, a mode latch with the byte codewords, 900
 * fillers up to grid capacity, and error-correction codewords. Each complete group of six bytes
 * becomes five base-900 codewords. Any leftover bytes become one codeword each.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarteTo.Framework.Drawing.PDF417BarCode
{
    internal class PDF417ByteMode : PDF417Logic
    {
        /// <summary>
        /// Powers of 256 that pack six bytes into one 48-bit long, with the first byte most
        /// significant.
        /// </summary>
        private long pow256_5 = 0x10000000000;
        private long pow256_4 = 0x100000000;
        private long pow256_3 = 0x1000000;
        private long pow256_2 = 0x10000;
        private long pow256_1 = 0x100;
        private long pow256_0 = 0x1;

        public PDF417ByteMode() { }

        public PDF417ByteMode(String dataByte, int colCount, int rowCount, int errorLevel)
            : base(dataByte, colCount, rowCount, errorLevel)
        {
        }

        public override PDF417Logic Create(string dataByte, int colCount, int rowCount, int errorLevel)
        {
            return new PDF417ByteMode(dataByte, colCount, rowCount, errorLevel);
        }

        internal override List<int> GetCodeWords()
        {
            byte[] dataBytes = GetByteData(Data);
            List<int> dataCodeWords = new List<int>();

            // The descriptor goes first because the error-correction pass below covers it too.
            dataCodeWords.Add(GetCodeWordDescriptor(AmountCodeWordErrorLevel));

            List<int> byteCodeWords = GetCodeWordsForBytes(dataBytes);
            dataCodeWords.AddRange(byteCodeWords);
            // The filler count uses byteCodeWords.Count, which already includes the latch
            // codeword.
            dataCodeWords.AddRange(GetCodeWordsFiller(byteCodeWords.Count));

            // Error codewords are computed over descriptor, data and filler together, then
            // appended, so the total reaches RowCount * ColCount.
            dataCodeWords.AddRange(GetCodeWordsForError(dataCodeWords));

            return dataCodeWords;
        }

        private List<int> GetCodeWordsForBytes(byte[] bytes)
        {
            List<int> codeWords = new List<int>();
            List<int> codecSymbol = new List<int>();

            // Largest multiple of six not above the length: 14 bytes give 12, so two six-byte
            // groups are packed and the last 2 bytes are emitted raw.
            int bytes_ceil = bytes.Length - bytes.Length % 6;
            for (int i = 0; i < bytes_ceil; i += 6)
            {
                codecSymbol = GetCodeWordsForSixBytes(bytes, i);
                // GetCodeWordsForSixBytes yields the least significant base-900 digit first, so
                // reversing puts the most significant first.
                codecSymbol.Reverse();
                codeWords.AddRange(codecSymbol);
            }
            for (int i = bytes_ceil; i < bytes.Length; i++)
            {
                codeWords.Add(bytes[i]);
            }

            // Latch 924 is used when every byte went into six-byte groups, and 901 when raw
            // trailing bytes remain.
            if (bytes.Length % 6 == 0)
            {
                codeWords.Insert(0, 924);
            }
            else
            {
                codeWords.Insert(0, 901);
            }

            return codeWords;
        }

        private List<int> GetCodeWordsForSixBytes(byte[] bytes, int currByte)
        {
            List<int> codeWords = new List<int>(5);
            long L = 0;

            L = bytes[currByte] * pow256_5
                + bytes[currByte + 1] * pow256_4
                + bytes[currByte + 2] * pow256_3
                + bytes[currByte + 3] * pow256_2
                + bytes[currByte + 4] * pow256_1
                + bytes[currByte + 5] * pow256_0;

            // Five base-900 digits suffice because 900^5 exceeds 256^6.
            for (int i = 0; i < 5; i++)
            {
                codeWords.Add((int)(L % 900));
                L = L / 900;
            }
            return codeWords;
        }

        private byte[] GetByteData(String data)
        {
            // Convert.ToByte on a char throws OverflowException for characters above 255, so only
            // single-byte characters can be encoded.
            byte[] dataByte = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
                dataByte[i] = Convert.ToByte(data[i]);

            return dataByte;
        }
    }
}
