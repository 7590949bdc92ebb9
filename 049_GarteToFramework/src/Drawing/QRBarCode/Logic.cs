/*
 * Turns a string into the codeword sequence of a QR or Micro QR symbol. The value is split into
 * runs that each use one encoding mode, and each run becomes a list of single bits (one byte per
 * bit, 0 or 1) behind a mode header from StringHead. A terminator is added, the bits are packed
 * into 8-bit codewords, and alternating pad codewords fill the data capacity from
 * ErrorCorrectionCharacteristics. Error-correction codewords then come from a polynomial division
 * done per block. For full QR, the blocks' data and error codewords are interleaved column by
 * column; Micro QR keeps one block and appends its error codewords. All members are static and
 * share no state, and each step depends on the list the previous one built.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;

namespace GarteTo.Framework.Drawing.QRBarCode
{
    /// <summary>
    /// Bits are kept as byte lists holding 0 or 1, most significant bit first, so packing and
    /// padding can count bits directly.
    /// </summary>
    internal class Logic
    {

        /// <summary>
        /// Pads first, then checks the count, then builds a single block: the data run is followed
        /// directly by its error codewords, with no interleaving.
        /// </summary>
        internal static List<Codeword> GetMicroSymbolCodewords(string value, MicroQRCodeSettings settings)
        {
            List<Codeword> dataCodeWordList = GetMicroDataCodewords(value, settings);
            AddMicroPads(settings.Version, settings.ErrorCorrectionLevel, dataCodeWordList);
            ObjectErrorCorrection microCorrection = ErrorCorrectionCharacteristics.GetMicroObjectErrorCorrection(settings.Version, settings.ErrorCorrectionLevel);

            int totalCodewords = 0;

            foreach (ErrorCorrectionPerBlock item in microCorrection.ErrorCorrectionPerBlock)
            {
                // CodePerBlock[0] is taken as total codewords per block and CodePerBlock[1] as
                // data codewords per block; for example, one entry with 1 block of 10 codewords
                // and 5 error codewords expects 5 data codewords.
                totalCodewords += (item.ErrorBlocks * item.CodePerBlock[0]);
            }

            // AddMicroPads only grows the list up to its data capacity, so a value that encodes
            // into more codewords than the version and level allow reaches this throw.
            if (dataCodeWordList.Count != (totalCodewords - microCorrection.ErrorCodewords))
            {
                throw ExceptionBuilder.GetDataCodewordsException();
            }

            ErrorCorrectionBlock erBlock = new ErrorCorrectionBlock();

            int CodewordsIndex = 0;

            // Only the first block description is read, and its data count decides how many
            // codewords go into the single block.
            for (int i = 0; i < microCorrection.ErrorCorrectionPerBlock[0].CodePerBlock[1]; i++)
            {
                erBlock.DataCodewords.Add(dataCodeWordList[CodewordsIndex++]);
            }

            // Passing 1 as the block count gives this block all of ErrorCodewords.
            erBlock.ErrorCorrectionCodeword.AddRange(GetErrorCodewords(erBlock.DataCodewords, microCorrection, 1));

            List<Codeword> retCodeWords = new List<Codeword>();

            retCodeWords.AddRange(erBlock.DataCodewords);
            retCodeWords.AddRange(erBlock.ErrorCorrectionCodeword);

            return retCodeWords;

        }

        /// <summary>
        /// Same mode-by-mode encoding as the full QR path, but the terminator length depends on the
        /// Micro version and is clipped to the bit capacity.
        /// </summary>
        private static List<Codeword> GetMicroDataCodewords(string value, MicroQRCodeSettings settings)
        {
            List<OneModeString> mixingList = SplitMixingSequence(value, settings.Version);
            List<byte> resultModesBodyByteList = new List<byte>();

            for (int i = 0; i < mixingList.Count; i++)
            {
                switch (mixingList[i].StringMode)
                {
                    case QRCodeMode.AlphanumericMode:
                        resultModesBodyByteList.AddRange(ValueToAlphanumericSequence(mixingList[i].StringValue, settings));
                        break;
                    case QRCodeMode.ByteMode:
                        resultModesBodyByteList.AddRange(ValueToByteSequence(mixingList[i].StringValue, settings));
                        break;
                    case QRCodeMode.Kanji:
                        resultModesBodyByteList.AddRange(ValueToKanjiSequence(mixingList[i].StringValue, settings));
                        break;
                    case QRCodeMode.NumericMode:
                        resultModesBodyByteList.AddRange(ValueToNumericSequence(mixingList[i].StringValue, settings));
                        break;
                }
            }

            // The micro terminator (3, 5, 7 or 9 zero bits for M1 to M4) is cut short where the
            // data capacity ends; M1 and M3 end on a 4-bit codeword.
            ObjectErrorCorrection microCorrection = ErrorCorrectionCharacteristics.GetMicroObjectErrorCorrection(settings.Version, settings.ErrorCorrectionLevel);
            // The capacity is in bits. For example, with 5 data codewords, version 3 gives 8 * 5 -
            // 4 = 36 bits and version 2 gives 40.
            int capacity = 8 * microCorrection.ErrorCorrectionPerBlock[0].CodePerBlock[1] - (settings.Version % 2 == 1 ? 4 : 0);
            // With version 2, a 40-bit capacity and 38 bits used, Min(5, 2) adds 2 zero bits; Max
            // keeps the count at zero when the data already exceeds capacity.
            resultModesBodyByteList.AddRange(new byte[Math.Max(0, Math.Min(2 * settings.Version + 1, capacity - resultModesBodyByteList.Count))]);
            List<Codeword> resultCw = new List<Codeword>();
            List<byte> currentCwList = new List<byte>();

            // Every full group of 8 bits becomes one codeword, in order.
            for (int i = 0; i < resultModesBodyByteList.Count; i++)
            {
                currentCwList.Add(resultModesBodyByteList[i]);
                if (currentCwList.Count == 8)
                {
                    resultCw.Add(new Codeword(currentCwList.ToArray()));
                    currentCwList = new List<byte>();
                }
            }

            // A partial last group is filled with zeros on the right, so 5 leftover bits 10110
            // become 10110000.
            if (currentCwList.Count > 0)
            {
                while (currentCwList.Count < 8)
                {
                    currentCwList.Add(0);
                }
                resultCw.Add(new Codeword(currentCwList.ToArray()));
            }

            return resultCw;
        }

        /// <summary>
        /// Fills the data list with alternating pad codewords up to its data capacity, then
        /// shortens the last codeword to 4 bits for versions 1 and 3.
        /// </summary>
        private static void AddMicroPads(int version, QRCodeErrorCorrectionLevel level, List<Codeword> data)
        {
            ObjectErrorCorrection microCorrection = ErrorCorrectionCharacteristics.GetMicroObjectErrorCorrection(version, level);
            int tmpDataCapacity = 0;
            foreach (ErrorCorrectionPerBlock item in microCorrection.ErrorCorrectionPerBlock)
            {
                // The capacity is the sum of blocks times data codewords per block over all block
                // descriptions.
                tmpDataCapacity += (item.ErrorBlocks * item.CodePerBlock[1]);
            }

            Codeword[] Pads = new Codeword[] { new Codeword(new byte[] { 1, 1, 1, 0, 1, 1, 0, 0 }), new Codeword(new byte[] { 0, 0, 0, 1, 0, 0, 0, 1 }) };
            int pi = 0;
            bool _isPadded = false;

            while (data.Count < tmpDataCapacity)
            {
                _isPadded = true;
                data.Add(Pads[pi]);
                // Toggles between the two pads; 3 missing codewords are filled as 11101100,
                // 00010001, 11101100.
                pi = (pi == 0 ? 1 : 0);

            }

            if (version == 1 || version == 3)
            {
                // A padded list ends in a pad codeword, which becomes four zero bits. Otherwise
                // the last data codeword keeps only its first four bits, the high half, because
                // bits are stored most significant first.
                if (_isPadded)
                    data[data.Count - 1] = new Codeword(new byte[] { 0, 0, 0, 0 });
                else
                {
                    Codeword tmpCw = data[data.Count - 1];
                    data[data.Count - 1] = new Codeword(new byte[] { tmpCw[0], tmpCw[1], tmpCw[2], tmpCw[3] });
                }
            }
        }

        /// <summary>
        /// The terminator is limited by the data capacity in bits. The data is padded and checked,
        /// cut into blocks in table order, and each block gets its error codewords. The result is
        /// interleaved: first data codeword of every block, then the second, and so on, followed by
        /// error codewords in the same pattern.
        /// </summary>
        internal static List<Codeword> GetSymbolCodewords(string value, QRCodeSettings settings)
        {
            ObjectErrorCorrection correction = ErrorCorrectionCharacteristics.GetObjectErrorCorrection(settings.Version, settings.ErrorCorrectionLevel);

            int totalCodewords = 0;

            foreach (ErrorCorrectionPerBlock item in correction.ErrorCorrectionPerBlock)
            {
                totalCodewords += (item.ErrorBlocks * item.CodePerBlock[0]);
            }

            // The bit capacity given here lets GetDataCodewords decide whether a 4-bit terminator
            // still fits.
            List<Codeword> dataCodeWordList = GetDataCodewords(value, settings, 8 * (totalCodewords - correction.ErrorCodewords));

            AddPads(settings.Version, settings.ErrorCorrectionLevel, dataCodeWordList);

            // After AddPads the list is at least the data capacity long, so a value too long for
            // the version and level makes the count too large and reaches this throw.
            if (dataCodeWordList.Count != (totalCodewords - correction.ErrorCodewords))
            {
                throw ExceptionBuilder.GetDataCodewordsException();
            }

            List<ErrorCorrectionBlock> ErBlockList = new List<ErrorCorrectionBlock>();

            int CodewordsIndex = 0;

            // Data codewords are taken in order: every block of the first description, then every
            // block of the next.
            for (int i = 0; i < correction.ErrorCorrectionPerBlock.Count; i++)
            {
                ErrorCorrectionPerBlock tmpBlock = correction.ErrorCorrectionPerBlock[i];

                for (int j = 0; j < tmpBlock.ErrorBlocks; j++)
                {
                    ErrorCorrectionBlock erBlock = new ErrorCorrectionBlock();

                    for (int k = 0; k < tmpBlock.CodePerBlock[1]; k++)
                    {
                        erBlock.DataCodewords.Add(dataCodeWordList[CodewordsIndex++]);
                    }
                    ErBlockList.Add(erBlock);

                }
            }

            foreach (ErrorCorrectionBlock tmpErrBlock in ErBlockList)
            {
                // The block count divides ErrorCodewords evenly, so every block gets the same
                // number of error codewords; for example, 52 over 2 blocks gives 26 each.
                tmpErrBlock.ErrorCorrectionCodeword.AddRange(GetErrorCodewords(tmpErrBlock.DataCodewords, correction, ErBlockList.Count));
            }

            List<Codeword> retCodeWords = new List<Codeword>();

            // Block descriptions can differ in data length, so the interleave runs to the longest
            // block.
            int maxDataCapacity = ErBlockList[0].DataCodewords.Count;
            for (int i = 1; i < ErBlockList.Count; i++)
            {
                if (ErBlockList[i].DataCodewords.Count > maxDataCapacity)
                {
                    maxDataCapacity = ErBlockList[i].DataCodewords.Count;
                }
            }

            for (int i = 0; i < maxDataCapacity; i++)
            {
                for (int j = 0; j < ErBlockList.Count; j++)
                {
                    ErrorCorrectionBlock tmpBlock = ErBlockList[j];
                    // With blocks of 15, 15, 16 and 16 data codewords, rows 0 to 14 take one from
                    // each block and row 15 takes only from the last two.
                    if (i < tmpBlock.DataCodewords.Count)
                    {
                        retCodeWords.Add(tmpBlock.DataCodewords[i]);
                    }
                }
            }

            // Every block has the same error count, so the first block's count sets the number of
            // rows.
            for (int i = 0; i < ErBlockList[0].ErrorCorrectionCodeword.Count; i++)
            {
                for (int j = 0; j < ErBlockList.Count; j++)
                {
                    ErrorCorrectionBlock tmpBlock = ErBlockList[j];
                    retCodeWords.Add(tmpBlock.ErrorCorrectionCodeword[i]);
                }
            }

            return retCodeWords;
        }
        
        /// <summary>
        /// A capacity of 0 means no terminator is appended.
        /// </summary>
        internal static List<Codeword> GetDataCodewords(string value, QRCodeSettings settings)
        {
            return GetDataCodewords(value, settings, 0);
        }
        
       /// <summary>
       /// The capacity is in data bits; when it is nonzero, a 4-bit zero terminator is added only
       /// if all four bits fit.
       /// </summary>
       private static  List<Codeword> GetDataCodewords(string value, QRCodeSettings settings, int capacity)
        {
            List<OneModeString> mixingList = SplitMixingSequence(value, settings.Version);
            List<byte> resultModesBodyByteList = new List<byte>();

            for (int i = 0; i < mixingList.Count; i++)
            {
                switch (mixingList[i].StringMode)
                {
                    case QRCodeMode.AlphanumericMode:
                        resultModesBodyByteList.AddRange(ValueToAlphanumericSequence(mixingList[i].StringValue, settings));
                        break;
                    case QRCodeMode.ByteMode:
                        resultModesBodyByteList.AddRange(ValueToByteSequence(mixingList[i].StringValue, settings));
                        break;
                    case QRCodeMode.Kanji:
                        resultModesBodyByteList.AddRange(ValueToKanjiSequence(mixingList[i].StringValue, settings));
                        break;
                    case QRCodeMode.NumericMode:
                        resultModesBodyByteList.AddRange(ValueToNumericSequence(mixingList[i].StringValue, settings));
                        break;
                }
            }
            
           
            
            // For example, with capacity 152 and 150 bits used, no terminator is added, and
            // packing still zero-fills the last codeword to 8 bits.
            if ((capacity != 0) && (capacity >= resultModesBodyByteList.Count + 4))
           {
                resultModesBodyByteList.AddRange(new byte[4]);
           }

            List<Codeword> resultCw = new List<Codeword>();
            List<byte> currentCwList = new List<byte>();

            for (int i = 0; i < resultModesBodyByteList.Count; i++)
            {
                currentCwList.Add(resultModesBodyByteList[i]);
                if (currentCwList.Count == 8)
                {
                    resultCw.Add(new Codeword(currentCwList.ToArray()));
                    currentCwList = new List<byte>();
                }
            }

            if (currentCwList.Count > 0)
            {
                if (currentCwList.Count < 8)
                {
                     while (currentCwList.Count < 8)
                    {
                        currentCwList.Add(0);
                    }
                }
                resultCw.Add(new Codeword(currentCwList.ToArray()));
            }

            return resultCw;
        }


        /// <summary>
        /// Pads the full QR data list with alternating 11101100 and 00010001 codewords until it
        /// reaches the summed data capacity, with no 4-bit handling.
        /// </summary>
        private static void  AddPads(int version, QRCodeErrorCorrectionLevel level, List<Codeword> data)
        {
            ObjectErrorCorrection correction = ErrorCorrectionCharacteristics.GetObjectErrorCorrection(version, level);

            int tmpDataCapacity = 0;

            foreach (ErrorCorrectionPerBlock item in correction.ErrorCorrectionPerBlock)
            {
                tmpDataCapacity += (item.ErrorBlocks * item.CodePerBlock[1]);
            }

            Codeword[] Pads = new Codeword[] { new Codeword(new byte[] { 1, 1, 1, 0, 1, 1, 0, 0 }), new Codeword(new byte[] { 0, 0, 0, 1, 0, 0, 0, 1 }) };
            int pi = 0;
            while (data.Count < tmpDataCapacity)
            {
                data.Add(Pads[pi]);
                pi = (pi == 0 ? 1 : 0);

            }
        }
        /// <summary>
        /// Digits are taken in groups of three, each written in 10 bits, with a last group of two
        /// in 7 bits and a last group of one in 4 bits. For example, "01234567" gives groups 12,
        /// 345 and 67, written in 10, 10 and 7 bits. Int32.Parse throws on any non-digit character.
        /// </summary>
        internal static byte[] ValueToNumericSequence(string value, CodeSettings settings)
        {
            List<byte> byteList = new List<byte>(StringHead.GetModeIndicator(settings, QRCodeMode.NumericMode, value));
            // This rounds up: 8 digits give (8 + 2) / 3 = 3 groups.
            int strToParseCount = (value.Length + 2) / 3;
            int[] strParsed = new int[strToParseCount];
            int parseCounter = 0;
            int remainder = 0;

            for (int i = 0; i < value.Length; i += 3)
            {
                int curLength = ((i + 3) > value.Length) ? value.Length - i : 3;
                // After the loop this holds the length of the last group only, 1 to 3; a length of
                // 3 keeps 10 bits.
                remainder = curLength;
                strParsed[parseCounter++] = Int32.Parse(value.Substring(i, curLength));
            }

            for (int i = 0; i < strParsed.Length; i++)
            {
                int number = strParsed[i];
                // BitArray puts the int's least significant bit at index 0, so setting Length
                // keeps the low bits; the loop below writes them from high to low.
                BitArray ba = new BitArray(new int[] { number });
                ba.Length = 10;
                if (i == strParsed.Length - 1)
                {
                    switch (remainder)
                    {
                        case 2:
                            ba.Length = 7;
                            break;
                        case 1:
                            ba.Length = 4;
                            break;
                    }
                }
                for (int j = ba.Length - 1; j >= 0; j--)
                {
                    if (ba.Get(j) == true)
                    {
                        byteList.Add(1);
                    }
                    else
                    {
                        byteList.Add(0);
                    }
                }
            }
            return byteList.ToArray();
        }

        /// <summary>
        /// Symbol codes are paired as first * 45 + second and written in 11 bits; an odd last code
        /// is written alone in 6 bits. For example, codes 10 and 12 give 462 as 00111001110. The
        /// largest pair, 44 * 45 + 44 = 2024, still fits in 11 bits.
        /// </summary>
        internal static byte[] ValueToAlphanumericSequence(string value, CodeSettings settings)
        {
            List<byte> byteList = new List<byte>(StringHead.GetModeIndicator(settings, QRCodeMode.AlphanumericMode, value));

            int[] strParsed = new int[value.Length];

            for (int i = 0; i < value.Length; i++)
            {
                strParsed[i] = AlphanumericModeTable.GetSymbolCode(value[i]);

            }

            for (int i = 0; i < strParsed.Length; i += 2)
            {
                int number = 0;
                if (i + 1 >= strParsed.Length)
                {
                    number = strParsed[i];
                }
                else
                {
                    number = strParsed[i] * 45 + strParsed[i + 1];
                }

                BitArray ba = new BitArray(new int[] { number });
                ba.Length = 11;
                // Because i steps by two from zero, it reaches the last index only when the length
                // is odd, which is the single-code case.
                if (i == strParsed.Length - 1)
                {
                    if (strParsed.Length % 2 != 0)
                    {
                        ba.Length = 6;
                    }
                }

                for (int j = ba.Length - 1; j >= 0; j--)
                {
                    if (ba.Get(j) == true)
                    {
                        byteList.Add(1);
                    }
                    else
                    {
                        byteList.Add(0);
                    }
                }
            }
            return byteList.ToArray();
        }

        /// <summary>
        /// Only the low 8 bits of each char code are written. The splitter classifies only chars up
        /// to 0xFF as byte mode, so its runs lose nothing.
        /// </summary>
        internal static byte[] ValueToByteSequence(string value, CodeSettings settings)
        {
            List<byte> byteList = new List<byte>(StringHead.GetModeIndicator(settings, QRCodeMode.ByteMode, value));
            for (int i = 0; i < value.Length; i++)
            {
                BitArray ba = new BitArray(new int[] { value[i] });
                ba.Length = 8;
                for (int j = ba.Length - 1; j >= 0; j--)
                {
                    if (ba.Get(j) == true)
                    {
                        byteList.Add(1);
                    }
                    else
                    {
                        byteList.Add(0);
                    }
                }
            }
            return byteList.ToArray();
        }

        /// <summary>
        /// Each character's Shift JIS code is shifted down by range, split into bytes, and folded
        /// as high * 0xC0 + low into 13 bits. For example, 0x935F minus 0x8140 is 0x121F, and 0x12
        /// * 0xC0 + 0x1F = 3487.
        /// </summary>
        internal static byte[] ValueToKanjiSequence(string value, CodeSettings settings)
        {
            List<byte> byteList = new List<byte>(StringHead.GetModeIndicator(settings, QRCodeMode.Kanji, value));
            for (int i = 0; i < value.Length; i++)
            {
                int shiftJisCode = ShiftJISToUnicode.GetShiftJISFromUnicode(value[i]);
                if (shiftJisCode >= 0x8140 && shiftJisCode <= 0x9FFC)
                {
                    shiftJisCode -= 0x8140;

                }
                else if (shiftJisCode >= 0xE040 && shiftJisCode <= 0xEBBF)
                {
                    shiftJisCode -= 0xC140;
                }
                else
                {
                    // A character outside both ranges ends the method with an empty array,
                    // dropping the mode header and any characters already written.
                    return new byte[0];
                }

                // BitConverter uses little-endian order here, so index 0 holds the low byte and
                // index 1 the high byte.
                byte[] tmpTSBytes = BitConverter.GetBytes(shiftJisCode);
                int tmpVal = tmpTSBytes[1] * 0xC0;

                tmpVal += tmpTSBytes[0];

                BitArray ba = new BitArray(new int[] { tmpVal });
                ba.Length = 13;
                for (int j = ba.Length - 1; j >= 0; j--)
                {
                    if (ba.Get(j) == true)
                    {
                        byteList.Add(1);
                    }
                    else
                    {
                        byteList.Add(0);
                    }
                }
            }
            return byteList.ToArray();
        }

        /// <summary>
        /// Returns true only if the next N characters from stringIndex all have sequenceMode as
        /// their exclusive mode. N is value1, value2 or value3 by version range, and reaching the
        /// end of the string first gives false; for example, version 5 with 13 needs 13 such
        /// characters.
        /// </summary>
        private static bool CheckSwitchNeed(string value, int version, int stringIndex, int value1,
            int value2, int value3, QRCodeMode sequenceMode)
        {
            int sequenceLenght = GetCheckSequenceLenght(value1, value2, value3, version);

            for (int i = stringIndex; i < sequenceLenght + stringIndex; i++)
            {
                if ((i == value.Length) || (GetSymbolExclusiveMode(value[i]) != sequenceMode))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Leaves numeric mode at the first character that is not a digit, taking that character's
        /// exclusive mode.
        /// </summary>
        private static QRCodeMode CheckSwitchNeedForNumericMode(string value,
            QRCodeMode currentMode, int stringIndex)
        {
            if (GetSymbolExclusiveMode(value[stringIndex]) == QRCodeMode.Kanji)
            {
                return QRCodeMode.Kanji;
            }
            else if (GetSymbolExclusiveMode(value[stringIndex]) == QRCodeMode.ByteMode)
            {
                return QRCodeMode.ByteMode;
            }
            else if (GetSymbolExclusiveMode(value[stringIndex]) == QRCodeMode.AlphanumericMode)
            {
                return QRCodeMode.AlphanumericMode;
            }
            return QRCodeMode.NumericMode;
        }

        /// <summary>
        /// A Kanji or byte character forces an immediate switch. Numeric is chosen only when a run
        /// of 13, 15 or 17 digits (by version range) starts here, so shorter digit runs stay in
        /// alphanumeric mode.
        /// </summary>
        private static QRCodeMode CheckSwitchNeedForAlphanumericMode(string value, int version, 
            QRCodeMode currentMode, int stringIndex)
        {
            if (GetSymbolExclusiveMode(value[stringIndex]) == QRCodeMode.Kanji)
            {
                return QRCodeMode.Kanji;
            }
            else if (GetSymbolExclusiveMode(value[stringIndex]) == QRCodeMode.ByteMode)
            {
                return QRCodeMode.ByteMode;
            }
            else if (CheckSwitchNeed(value, version, stringIndex, 13, 15, 17, QRCodeMode.NumericMode))
            {
                return QRCodeMode.NumericMode;
            }
            return QRCodeMode.AlphanumericMode;
        }

        /// <summary>
        /// Digits have NumericMode as their exclusive mode, so letters mixed with digits fail the
        /// alphanumeric run test. Together, the two numeric tests switch on a run of 6, 7 or 8
        /// digits by version range.
        /// </summary>
        private static QRCodeMode CheckSwitchNeedForByteMode(string value, int version, int stringIndex)
        {
            if (GetSymbolExclusiveMode(value[stringIndex]) == QRCodeMode.Kanji)
            {
                return QRCodeMode.Kanji;
            }
            else if (CheckSwitchNeed(value, version, stringIndex, 11, 15, 16, QRCodeMode.AlphanumericMode))
            {
                return QRCodeMode.AlphanumericMode;
            }
            else if (CheckSwitchNeed(value, version, stringIndex, 6, 8, 9, QRCodeMode.NumericMode))
            {
                return QRCodeMode.NumericMode;
            }
            else if (CheckSwitchNeed(value, version, stringIndex, 6, 7, 8, QRCodeMode.NumericMode))
            {
                return QRCodeMode.NumericMode;
            }
            return QRCodeMode.ByteMode;
        }

        /// <summary>
        /// Digits are numeric; space, $, %, *, +, :, -, ., / and A to Z are alphanumeric. Every
        /// other code up to 0xFF, including lowercase letters and the comma, is byte mode. Higher
        /// codes are Kanji if the Shift JIS table knows them, and anything else throws.
        /// </summary>
        public static QRCodeMode GetSymbolExclusiveMode(char symbol)
        {
            int curr_char = (int)symbol;

            if (curr_char >= 0x30 && curr_char <= 0x39)
            {
                return QRCodeMode.NumericMode;
            }
            else if ((curr_char == 0x20) ||
                (curr_char == 0x24) ||
                (curr_char == 0x25) ||
                (curr_char == 0x2a) ||
                (curr_char == 0x2b) ||
                (curr_char == 0x3a))
            {
                return QRCodeMode.AlphanumericMode;
            }
            else if (curr_char >= 0x2D && curr_char <= 0x2F)
            {
                return QRCodeMode.AlphanumericMode;
            }
            else if (curr_char >= 0x41 && curr_char <= 0x5A)
            {
                return QRCodeMode.AlphanumericMode;
            }

            // These range tests run only after the numeric and alphanumeric tests, so they catch
            // the remaining codes up to 0xFF.
            if (curr_char >= 0x00 && curr_char <= 0x1F)
            {
                return QRCodeMode.ByteMode;
            }
            else if ((curr_char >= 0x21 && curr_char <= 0x23))
            {
                return QRCodeMode.ByteMode;
            }
            else if ((curr_char >= 0x26 && curr_char <= 0x29))
            {
                return QRCodeMode.ByteMode;
            }
            else if (curr_char >= 0x3b && curr_char <= 0x40)
            {
                return QRCodeMode.ByteMode;
            }
            else if (curr_char >= 0x5B && curr_char <= 0xFF)
            {
                return QRCodeMode.ByteMode;
            }
            else if (curr_char == 0x2c)
            {
                return QRCodeMode.ByteMode;
            }
            else if (ShiftJISToUnicode.IsKanjiSymbol(curr_char))
            {
                return QRCodeMode.Kanji;
            }
            else
            {
                throw ExceptionBuilder.GetUnknownSymbolException(symbol.ToString());
            }
        }

        /// <summary>
        /// Picks a threshold by version range: 1 to 9, 10 to 26, and 27 or above; Micro versions 1
        /// to 4 always use value1.
        /// </summary>
        private static int GetCheckSequenceLenght(int value1, int value2, int value3, int version)
        {
            if (version < 10)
            {
                return value1;
            }
            else if (version < 27)
            {
                return value2;
            }
            return value3;
        }

        /// <summary>
        /// Picks the first run's mode from the opening characters, with each window clipped to the
        /// string length. An all-alphanumeric window gives alphanumeric. A byte character with no
        /// digit or Kanji in the window gives byte, as does one among digits in a 4 or 5 character
        /// window. All digits give numeric, and digits mixed with alphanumeric characters give
        /// alphanumeric. For example, version 1 with "123ABC" ends in the third scan as
        /// alphanumeric.
        /// </summary>
        internal static QRCodeMode SelectInitialMode(string value, int version)
        {
            int sequenceLenght = 0;
            if (GetSymbolExclusiveMode(value[0]) == QRCodeMode.Kanji)
            {
                return QRCodeMode.Kanji;
            }
            sequenceLenght = GetCheckSequenceLenght(6, 7, 8, version);

            bool checkSequenceTrue = true;
            bool checkSequenceERROR = false;

            // A digit or Kanji character stops this scan and clears both flags, so the following
            // scans decide.
            for (int j = 0; j < sequenceLenght && j < value.Length; j++)
            {
                QRCodeMode symbolMode = GetSymbolExclusiveMode(value[j]);
                if (symbolMode != QRCodeMode.AlphanumericMode)
                {
                    checkSequenceTrue = false;
                    if (symbolMode == QRCodeMode.ByteMode)
                    {
                        checkSequenceERROR = true;
                    }
                    else
                    {
                        checkSequenceTrue = false;
                        checkSequenceERROR = false;
                        break;
                    }
                }
            }

            if (checkSequenceTrue)
            {
                return QRCodeMode.AlphanumericMode;
            }
            else if (checkSequenceERROR)
            {
                return QRCodeMode.ByteMode;
            }

            sequenceLenght = GetCheckSequenceLenght(4, 4, 5, version);

            checkSequenceTrue = true;
            checkSequenceERROR = false;

            for (int j = 0; j < sequenceLenght && j < value.Length; j++)
            {
                QRCodeMode symbolMode = GetSymbolExclusiveMode(value[j]);
                if (symbolMode != QRCodeMode.NumericMode)
                {
                    checkSequenceTrue = false;
                    if (symbolMode == QRCodeMode.ByteMode)
                    {
                        checkSequenceERROR = true;
                    }
                    else
                    {
                        checkSequenceTrue = false;
                        checkSequenceERROR = false;
                        break;
                    }
                }
            }
            if (checkSequenceERROR)
            {
                return QRCodeMode.ByteMode;
            }

            // checkSequenceTrue is not reset here, so it carries over from the second scan; the
            // second scan's window is the start of this one.
            bool checkSequenceAM = false;

            sequenceLenght = GetCheckSequenceLenght(7, 8, 9, version);

            for (int j = 0; j < sequenceLenght && j < value.Length; j++)
            {
                QRCodeMode symbolMode = GetSymbolExclusiveMode(value[j]);
                if (symbolMode != QRCodeMode.NumericMode)
                {
                    checkSequenceTrue = false;
                    if (symbolMode == QRCodeMode.AlphanumericMode)
                    {
                        checkSequenceAM = true;
                    }
                    else
                    {
                        checkSequenceTrue = false;
                        checkSequenceAM = false;
                        break;
                    }
                }
            }
            if (checkSequenceTrue)
            {
                return QRCodeMode.NumericMode;
            }
            else if (checkSequenceAM)
            {
                return QRCodeMode.AlphanumericMode;
            }

            // Reached, for example, by "12345a": the 4-digit scan passes, but the 7-character scan
            // meets a byte character, so the first character's mode, numeric, is used.
            return GetSymbolExclusiveMode(value[0]);
        }

        /// <summary>
        /// Returns an empty list for a null or empty value. Each pass of the loop either appends
        /// the current character to the run and advances, or closes the run and changes mode
        /// without advancing. After a change, the same character is checked again under the new
        /// mode.
        /// </summary>
        internal static  List<OneModeString> SplitMixingSequence(string value, int version)
        {
            if (string.IsNullOrEmpty(value))
            {
                return new List<OneModeString>();
            }

            List<OneModeString> tmpList = new List<OneModeString>();

            StringBuilder tmpBuildString = new StringBuilder();
            
            QRCodeMode tmpQRMode = SelectInitialMode(value, version);
            int i = 0;
            while (i < value.Length)
            {
                if (tmpQRMode == QRCodeMode.Kanji)
                {
                    tmpQRMode = GetSymbolExclusiveMode(value[i]);

                    if (tmpQRMode != QRCodeMode.Kanji)
                    {
                        tmpList.Add(new OneModeString(QRCodeMode.Kanji, tmpBuildString.ToString()));
                        tmpBuildString = new StringBuilder(string.Empty);
                    }
                    else
                    {
                        tmpBuildString.Append(value[i++].ToString());
                    }
                }
                else if (tmpQRMode == QRCodeMode.ByteMode)
                {
                    tmpQRMode = CheckSwitchNeedForByteMode(value, version, i);

                    if (tmpQRMode != QRCodeMode.ByteMode)
                    {
                        tmpList.Add(new OneModeString(QRCodeMode.ByteMode, tmpBuildString.ToString()));
                        tmpBuildString = new StringBuilder(string.Empty);
                    }
                    else
                    {
                        tmpBuildString.Append(value[i++].ToString());
                    }
                }
                else if (tmpQRMode == QRCodeMode.AlphanumericMode)
                {
                    tmpQRMode = CheckSwitchNeedForAlphanumericMode(value, version, tmpQRMode, i);

                    if (tmpQRMode != QRCodeMode.AlphanumericMode)
                    {
                        tmpList.Add(new OneModeString(QRCodeMode.AlphanumericMode, tmpBuildString.ToString()));
                        tmpBuildString = new StringBuilder(string.Empty);
                    }
                    else
                    {
                        tmpBuildString.Append(value[i++].ToString());
                    }
                }
                else if (tmpQRMode == QRCodeMode.NumericMode)
                {
                    tmpQRMode = CheckSwitchNeedForNumericMode(value, tmpQRMode, i);
                    if (tmpQRMode != QRCodeMode.NumericMode)
                    {
                        tmpList.Add(new OneModeString(QRCodeMode.NumericMode, tmpBuildString.ToString()));
                        tmpBuildString = new StringBuilder(string.Empty);
                    }
                    else
                    {
                        tmpBuildString.Append(value[i++].ToString());
                    }
                }
            }

            // The loop can only end right after an append, so the current mode always matches the
            // contents of this last run.
            tmpList.Add(new OneModeString(tmpQRMode, tmpBuildString.ToString()));

            return tmpList;


        }

        /// <summary>
        /// Divides the data polynomial, extended by ErrorCodewords / bloksCount zero terms, by the
        /// generator polynomial; the remainder becomes the error codewords. The generator and each
        /// leading term are kept as exponents, and multiplication is done by adding exponents and
        /// looking up the result in GFTables.
        /// </summary>
        private static  List<Codeword> GetErrorCodewords(List<Codeword> blockDataCodeword, ObjectErrorCorrection correction, int bloksCount)
        {
            int errorCodewordsPerBlock = correction.ErrorCodewords / bloksCount;

            int[] _codewords = new int[errorCodewordsPerBlock + blockDataCodeword.Count];

            

            // The 4-bit last data codeword of M1 and M3 counts as the high half of an 8-bit one.
            for (int i = 0; i < blockDataCodeword.Count; i++)
            {
                // A 4-bit codeword 1011 is shifted left by 4 to become 10110000.
                _codewords[i] = (int)blockDataCodeword[i] << (8 - blockDataCodeword[i].Length);
            }

            for (int i = 0; i < blockDataCodeword.Count; i++)
            {
                // A zero leading term has no exponent, so this step skips the subtraction and only
                // shifts.
                if (_codewords[0] != 0)
                {
                    int k = GFTables.GetIndexOF(_codewords[0]);

                    // The generator has errorCodewordsPerBlock + 1 terms. The XOR clears position
                    // 0, which the following shift then drops.
                    for (int j = 0; j <= errorCodewordsPerBlock; j++)
                    {
                        int index = GeneratorPolynomials.GetPolynomial(errorCodewordsPerBlock)[j] + k;
                        // Exponents wrap at 255, the number of nonzero elements in an 8-bit Galois
                        // field.
                        index = index % 255;

                        _codewords[j] ^= GFTables.GetAlphaTo(index);
                    }
                }

                // Shifting left by one moves the division to the next term; after one shift per
                // data codeword, the first errorCodewordsPerBlock slots hold the remainder.
                for (int j = 1; j < _codewords.Length; j++)
                {
                    _codewords[j - 1] = _codewords[j];
                }
                _codewords[_codewords.Length - 1] = 0;
            }

            List<Codeword> retData = new List<Codeword>();

            // Each remainder coefficient becomes one error-correction codeword, highest term
            // first.
            for (int i = 0; i < errorCodewordsPerBlock; i++)
            {
                retData.Add(new Codeword(_codewords[i]));
            }

            return retData;
        }
    }
}
