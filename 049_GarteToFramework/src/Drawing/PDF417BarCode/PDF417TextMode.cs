/*
 * Encodes text as codewords using four sub-modes: Alpha, Lower, Mixed and Punctuation. The data is
 * cut into runs of characters that fit one mode. A run that would need a move from Alpha or Lower
 * into Punctuation, or from Lower into Alpha, is split into single characters so each can be
 * shifted rather than latched. Each piece then becomes symbol values, with any latch or shift
 * value in front, while a ref currentMode tracks the sub-mode in force. The symbol values are
 * paired into codewords, and GetCodeWords wraps them with descriptor, filler and error codewords.
 */
using System;
using System.Collections.Generic;
namespace GarteTo.Framework.Drawing.PDF417BarCode
{
    internal class PDF417TextMode:PDF417Logic
    {

        #region Constructor.Public
        public  PDF417TextMode()
        {
        }

        public PDF417TextMode(string dataString, 
            int colCount,
            int rowCount, 
            int errorLevel) :base( dataString, 
                colCount, 
                rowCount, 
                errorLevel)
	    {
	    }
	    #endregion

	    #region Methods.Internal.Overrides
        internal override List<int> GetCodeWords()
        {
	   	    List<int> CW = new List<int>();
		    CW.Add(this.GetCodeWordDescriptor(this.AmountCodeWordErrorLevel));
		    List<int> DCW = this.GetCodeWordsForDataString();
		    CW.AddRange(DCW);
		    CW.AddRange(this.GetCodeWordsFiller(DCW.Count));
		    // The error codewords are computed over the descriptor, data and filler already in CW,
		    // so this must remain the last step.
		    CW.AddRange(this.GetCodeWordsForError(CW));
		    return CW;
	    }

	    #endregion

	    #region Methods.Public.Overrides
        public override PDF417Logic Create(string dataString, int colCount, int rowCount, int errorLevel)
        {
		    return new PDF417TextMode(dataString, colCount, rowCount, errorLevel);
	    }
	    #endregion

	    #region Methods.Private
	    List<int> GetCodeWordsForDataString()
	    {
	        TextCompactionMode currentMode;
	        // The encoding starts in Alpha, which is also the start state FixCuttingDataString
	        // assumes, so the latches it planned for are the ones produced here.
	        currentMode = TextCompactionMode.Alpha;

		    List<int> codesSymbol = new List<int>();
		    List<int> resultCW = new List<int>();
		    List<string> cuttingString = this.CutDataString(this.Data);

            for (int i = 0; i < cuttingString.Count; i++)
		    {
			    // currentMode is passed by ref through every piece, so each piece is encoded from
			    // the sub-mode the previous one left in force.
			    codesSymbol.AddRange(this.String2SymbolCode(ref currentMode, (string)cuttingString[i]));
            }

		    // Two symbol values make one codeword, so an odd count is padded with the PS value 29.
		    if (codesSymbol.Count % 2 != 0)
		    {
                codesSymbol.Add(TextCodes.GetModeCode(EscapeChars.PSChar).Code);
		    }

		    int left = 0;
		    int righth = 0;
		    for (int i = 0; i < codesSymbol.Count; i += 2)
		    {
			    left = codesSymbol[i];
			    righth = codesSymbol[i + 1];
			    // For example, 'A' (0) and 'B' (1) pack to 0*30+1 = 1, and 'Z' (25) with the
			    // padding PS (29) gives 25*30+29 = 779.
			    resultCW.Add(left * 30 + righth);
		    }		
		    return resultCW;
	    }


        private List<string> CutDataString(string dataString)
        {
            List<string> result = new List<string>();
            string curSubstr;
            TextCompactionMode currentMode;

            curSubstr = dataString[0].ToString();
            // The first run takes its mode from the first character, so dataString must hold at
            // least one character.
            currentMode = TextCodes.GetModeCode(dataString[0]).Mode;

            for (int i = 1; i < dataString.Length; i++)
            {
                // A character joins the run only when masking its mode with the run's mode leaves
                // the run's mode unchanged. Otherwise the run is closed and a new one starts,
                // keyed to this character's mode.
                if (currentMode == (currentMode & TextCodes.GetModeCode(dataString[i]).Mode))
                {
                    curSubstr += dataString[i].ToString();
                }
                else
                {
                    result.Add(curSubstr);
                    curSubstr = dataString[i].ToString();
                    currentMode = TextCodes.GetModeCode(dataString[i]).Mode;
                }
            }

            // The last open run is added after the loop, because the loop only closes runs when
            // the mode changes.
            result.Add(curSubstr);
            result = this.FixCuttingDataString(result);
            return result;
        }


        private List<string> FixCuttingDataString(List<string> cuttingDataString)
        {
            List<string> result = new List<string>();
            TextCompactionMode currentMode = TextCompactionMode.Alpha;

            for (int i = 0; i < cuttingDataString.Count; i++)
            {
                int firstPiece = result.Count;
                // Runs that need a move from Alpha to Punctuation, or from Lower to Alpha or
                // Punctuation, are broken into single characters. String2SymbolCode can then give
                // each character a PS or AS shift, because GetCodeFixator has no latch for those
                // moves and would throw. Only the first character's mode is compared exactly, so a
                // run led by a MixedOrPunctuation character is not split here.
                bool alphaToPunctuation = (currentMode == TextCompactionMode.Alpha && TextCodes.GetModeCode(cuttingDataString[i][0]).Mode == TextCompactionMode.Punctuation);
                bool lowerToAlpha = (currentMode == TextCompactionMode.Lower && TextCodes.GetModeCode(cuttingDataString[i][0]).Mode == TextCompactionMode.Alpha);
                bool lowerToPunctuation = (currentMode == TextCompactionMode.Lower && TextCodes.GetModeCode(cuttingDataString[i][0]).Mode == TextCompactionMode.Punctuation);
                bool shiftFromLower = lowerToAlpha || lowerToPunctuation;
                if (alphaToPunctuation || shiftFromLower)
                {
                   for (int j = 0; j < cuttingDataString[i].Length; j++)
                    {
                        result.Add(cuttingDataString[i][j].ToString());
                    }
                }
                else
                {
                    result.Add(cuttingDataString[i]);
                }
                // The next run is judged against the sub-mode that encoding the emitted pieces leaves
                // in force; a character reached by a shift leaves it unchanged.
                for (int j = firstPiece; j < result.Count; j++)
                {
                    this.String2SymbolCode(ref currentMode, result[j]);
                }
            }
            return result;
        }

	    List<int> String2SymbolCode(ref TextCompactionMode currentMode, string subString)
	    {
		    TextCompactionMode subStringMode  = TextCodes.GetModeCode(subString[0]).Mode;
		    List<int> resultCodesSymbol = new List<int>();
		
		    // From Punctuation, GetCodeFixator has no latch to Lower or Mixed, so an AL to Alpha
		    // is added first and the latch continues from Alpha. For example, in Punctuation the
		    // run "ab" gives 29 (AL), 27 (LL), 0, 1.
		    if (currentMode == TextCompactionMode.Punctuation)
		    {
			    if (subStringMode == TextCompactionMode.Lower || subStringMode == TextCompactionMode.Mixed)
			    {
				    currentMode = TextCompactionMode.Alpha;
				    resultCodesSymbol.Add(TextCodes.GetModeCode(EscapeChars.ALPunctChar).Code);
			    }
		    }
		
		    // A single character that GetCodeRegister can shift to is written as the shift value
		    // plus its own code, and currentMode is left unchanged. For example, "!" in Alpha
		    // gives 29 (PS), 10.
		    if (subString.Length == 1)
		    {
			    EscapeChars codeRegister = this.GetCodeRegister(currentMode, subStringMode);
                if (codeRegister != EscapeChars.NULLChar)
			    {
				    resultCodesSymbol.Add(TextCodes.GetModeCode(codeRegister).Code);
				    resultCodesSymbol.Add(TextCodes.GetModeCode( subString[0]).Code);
				    return resultCodesSymbol;
			    }
		    }

             // Otherwise a latch may be needed; GetCodeFixator also moves currentMode to the run's
             // sub-mode, so later pieces start from there.
             EscapeChars codeFixator = this.GetCodeFixator(ref currentMode, subStringMode);

             if (codeFixator != EscapeChars.NULLChar)
             {
                resultCodesSymbol.Add(TextCodes.GetModeCode(codeFixator).Code);
            }
		
		    for (int i = 0; i < subString.Length; i++)
		    {
			    resultCodesSymbol.Add(TextCodes.GetModeCode( subString[i]).Code);
		    }
		    return resultCodesSymbol;		
	    }


	    EscapeChars GetCodeRegister(TextCompactionMode currentMode, TextCompactionMode subStringMode)
	    {
		    EscapeChars result = EscapeChars.NULLChar;
		    // Only two shifts are produced: AS from Lower for a character usable in Alpha, and PS
		    // from Alpha, Lower or Mixed for one usable in Punctuation. Any other pair returns
		    // NULLChar, which means no shift.
		    if ((TextCompactionMode.Alpha & subStringMode) == TextCompactionMode.Alpha) 
		    {
                switch (currentMode)
                {
                    case TextCompactionMode.Lower:
                        result = EscapeChars.ASChar;
                        break;
                }
		    }
            else if ((TextCompactionMode.Punctuation & subStringMode) == TextCompactionMode.Punctuation)
			    switch (currentMode) 
			    { 
				    case TextCompactionMode.Alpha:
				    case TextCompactionMode.Lower:
				    case TextCompactionMode.Mixed:
					    result = EscapeChars.PSChar;
					    break;
			    }
		    return result;
	    }

        EscapeChars GetCodeFixator(ref TextCompactionMode currentMode, TextCompactionMode subStringMode)
        {
            EscapeChars result = EscapeChars.NULLChar;
            // A run whose characters also stand in the current sub-mode needs no latch.
            if ((currentMode & subStringMode) == currentMode)
            {
                return result;
            }

            // Flags are tested in the order Alpha, Lower, Mixed, Punctuation, so a run whose mode
            // carries several flags latches to the first one it has. Each target accepts only the
            // starting sub-modes listed; any other throws with both mode names. This is why the
            // callers route around Lower to Alpha, Alpha or Lower to Punctuation, and Punctuation
            // to Lower or Mixed.
            if ((TextCompactionMode.Alpha & subStringMode) == TextCompactionMode.Alpha)
            {
                switch (currentMode)
                {
                    case TextCompactionMode.Mixed:
                        currentMode = TextCompactionMode.Alpha;
                        result = EscapeChars.ALMixedChar;
                        break;

                    case TextCompactionMode.Punctuation:
                        currentMode = TextCompactionMode.Alpha;
                        result = EscapeChars.ALPunctChar;
                        break;

                    default:
                        throw new Exception(currentMode.ToString() + " " + subStringMode.ToString());
                }
            }
            else if ((TextCompactionMode.Lower & subStringMode) == TextCompactionMode.Lower)
            {
                switch (currentMode)
                {
                    case TextCompactionMode.Mixed:
                    case TextCompactionMode.Alpha:
                        currentMode = TextCompactionMode.Lower;
                        result = EscapeChars.LLChar;
                        break;

                    default:
                        throw new Exception(currentMode.ToString() + " " + subStringMode.ToString());
                }
            }
            else if ((TextCompactionMode.Mixed & subStringMode) == TextCompactionMode.Mixed)
            {
                switch (currentMode)
                {
                    case TextCompactionMode.Lower:
                    case TextCompactionMode.Alpha:
                        currentMode = TextCompactionMode.Mixed;
                        result = EscapeChars.MLChar;
                        break;

                    default:
                        throw new Exception(currentMode.ToString() + " " + subStringMode.ToString());
                }
            }
            else if ((TextCompactionMode.Punctuation & subStringMode) == TextCompactionMode.Punctuation)
            {
                switch (currentMode)
                {
                    case TextCompactionMode.Mixed:
                        currentMode = TextCompactionMode.Punctuation;
                        result = EscapeChars.PLChar;
                        break;

                    default:
                        throw new Exception(currentMode.ToString() + " " + subStringMode.ToString());
                }
            }
            else
            {
                throw new Exception(currentMode.ToString() + " " + subStringMode.ToString());
            }
            return result;
        }

	    #endregion
    }
}
