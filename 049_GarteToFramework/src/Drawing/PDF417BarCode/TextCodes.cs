/*
 * Maps every character the text encoder accepts, and every escape value, to a ModeCode that pairs
 * its sub-mode flags with its value within that sub-mode. A static constructor fills a Hashtable
 * once, keyed by char for data characters and by EscapeChars for latches and shifts, and the two
 * GetModeCode overloads read it back. PDF417TextMode uses the mode to plan runs, latches and
 * shifts, and uses the code as the symbol value it packs two to a codeword. A character valid in
 * several sub-modes is entered once with a combined mode, and its one code is used in each of
 * them.
 */
namespace GarteTo.Framework.Drawing.PDF417BarCode
{
    /// <summary>
    /// Because this is a struct, each GetModeCode call unboxes a copy, so setting Mode or Code on
    /// the result leaves the table entry unchanged.
    /// </summary>
    internal struct ModeCode
    {
        TextCompactionMode mode;
        /// <summary>
        /// This is a value within the sub-mode. PDF417TextMode packs two values per codeword as
        /// left*30+right, so keeping every value at 29 or below keeps a codeword at 29*30+29 = 899
        /// or less.
        /// </summary>
        int code;

        public ModeCode( TextCompactionMode modeValue, int codeValue)
        {
            mode = modeValue;
            code = codeValue;
        }

        public TextCompactionMode Mode 
        {
            get { return mode; }
            set { mode = value; }
        }

        public int Code 
        {
            get { return code; }
            set { this.code = value; }
        }
    }

    internal static class TextCodes
    {
        #region Fields.Private.Const
        /// <summary>
        /// Keys are either boxed char or boxed EscapeChars. Hashtable compares keys with Equals,
        /// and a boxed char never equals a boxed enum, so escape entries cannot clash with
        /// character entries even when their numbers match.
        /// </summary>
        static System.Collections.Hashtable table;
        static readonly int amountCodes;
        static readonly int amountModes;
        #endregion

        #region Constructor.Public
        static TextCodes()
        {
            // The capacity of 30 values times 4 sub-modes is only a sizing hint; the table
            // actually holds 105 entries.
            amountCodes = 30;
            amountModes = 4;
            table = new System.Collections.Hashtable(amountCodes*amountModes);
            // Mode Alpha
            table.Add('A', new ModeCode(TextCompactionMode.Alpha, 0));
            table.Add('B', new ModeCode(TextCompactionMode.Alpha, 1));
            table.Add('C', new ModeCode(TextCompactionMode.Alpha, 2));
            table.Add('D', new ModeCode(TextCompactionMode.Alpha, 3));
            table.Add('E', new ModeCode(TextCompactionMode.Alpha, 4));
            table.Add('F', new ModeCode(TextCompactionMode.Alpha, 5));
            table.Add('G', new ModeCode(TextCompactionMode.Alpha, 6));
            table.Add('H', new ModeCode(TextCompactionMode.Alpha, 7));
            table.Add('I', new ModeCode(TextCompactionMode.Alpha, 8));
            table.Add('J', new ModeCode(TextCompactionMode.Alpha, 9));
            table.Add('K', new ModeCode(TextCompactionMode.Alpha, 10));
            table.Add('L', new ModeCode(TextCompactionMode.Alpha, 11));
            table.Add('M', new ModeCode(TextCompactionMode.Alpha, 12));
            table.Add('N', new ModeCode(TextCompactionMode.Alpha, 13));
            table.Add('O', new ModeCode(TextCompactionMode.Alpha, 14));
            table.Add('P', new ModeCode(TextCompactionMode.Alpha, 15));
            table.Add('Q', new ModeCode(TextCompactionMode.Alpha, 16));
            table.Add('R', new ModeCode(TextCompactionMode.Alpha, 17));
            table.Add('S', new ModeCode(TextCompactionMode.Alpha, 18));
            table.Add('T', new ModeCode(TextCompactionMode.Alpha, 19));
            table.Add('U', new ModeCode(TextCompactionMode.Alpha, 20));
            table.Add('V', new ModeCode(TextCompactionMode.Alpha, 21));
            table.Add('W', new ModeCode(TextCompactionMode.Alpha, 22));
            table.Add('X', new ModeCode(TextCompactionMode.Alpha, 23));
            table.Add('Y', new ModeCode(TextCompactionMode.Alpha, 24));
            table.Add('Z', new ModeCode(TextCompactionMode.Alpha, 25));
            // Hashtable.Add throws on a duplicate key when the type initializes, so a character
            // shared by sub-modes, such as space, must appear exactly once with a combined mode.
            table.Add(' ', new ModeCode(TextCompactionMode.AlphaOrLowerOrMixed, 26));
            // LL (27) is valid from Alpha and Mixed, ML (28) from Alpha and Lower, and PS (29)
            // from Alpha, Lower and Mixed. Each escape is entered once with the combined mode,
            // which is why the Lower and Mixed sections skip those numbers.
            table.Add(EscapeChars.LLChar, new ModeCode(TextCompactionMode.AlphaOrMixed, 27));
            table.Add(EscapeChars.MLChar, new ModeCode(TextCompactionMode.AlphaOrLower, 28));
            table.Add(EscapeChars.PSChar, new ModeCode(TextCompactionMode.AlphaOrLowerOrMixed, 29));
            // Mode Lower
            table.Add('a', new ModeCode(TextCompactionMode.Lower, 0));
            table.Add('b', new ModeCode(TextCompactionMode.Lower, 1));
            table.Add('c', new ModeCode(TextCompactionMode.Lower, 2));
            table.Add('d', new ModeCode(TextCompactionMode.Lower, 3));
            table.Add('e', new ModeCode(TextCompactionMode.Lower, 4));
            table.Add('f', new ModeCode(TextCompactionMode.Lower, 5));
            table.Add('g', new ModeCode(TextCompactionMode.Lower, 6));
            table.Add('h', new ModeCode(TextCompactionMode.Lower, 7));
            table.Add('i', new ModeCode(TextCompactionMode.Lower, 8));
            table.Add('j', new ModeCode(TextCompactionMode.Lower, 9));
            table.Add('k', new ModeCode(TextCompactionMode.Lower, 10));
            table.Add('l', new ModeCode(TextCompactionMode.Lower, 11));
            table.Add('m', new ModeCode(TextCompactionMode.Lower, 12));
            table.Add('n', new ModeCode(TextCompactionMode.Lower, 13));
            table.Add('o', new ModeCode(TextCompactionMode.Lower, 14));
            table.Add('p', new ModeCode(TextCompactionMode.Lower, 15));
            table.Add('q', new ModeCode(TextCompactionMode.Lower, 16));
            table.Add('r', new ModeCode(TextCompactionMode.Lower, 17));
            table.Add('s', new ModeCode(TextCompactionMode.Lower, 18));
            table.Add('t', new ModeCode(TextCompactionMode.Lower, 19));
            table.Add('u', new ModeCode(TextCompactionMode.Lower, 20));
            table.Add('v', new ModeCode(TextCompactionMode.Lower, 21));
            table.Add('w', new ModeCode(TextCompactionMode.Lower, 22));
            table.Add('x', new ModeCode(TextCompactionMode.Lower, 23));
            table.Add('y', new ModeCode(TextCompactionMode.Lower, 24));
            table.Add('z', new ModeCode(TextCompactionMode.Lower, 25));
            // Values 26, 28 and 29 in Lower come from the space, ML and PS entries above; only AS
            // is specific to Lower.
            table.Add(EscapeChars.ASChar, new ModeCode(TextCompactionMode.Lower, 27));
            // Mode Mixed
            table.Add('0', new ModeCode(TextCompactionMode.Mixed, 0));
            table.Add('1', new ModeCode(TextCompactionMode.Mixed, 1));
            table.Add('2', new ModeCode(TextCompactionMode.Mixed, 2));
            table.Add('3', new ModeCode(TextCompactionMode.Mixed, 3));
            table.Add('4', new ModeCode(TextCompactionMode.Mixed, 4));
            table.Add('5', new ModeCode(TextCompactionMode.Mixed, 5));
            table.Add('6', new ModeCode(TextCompactionMode.Mixed, 6));
            table.Add('7', new ModeCode(TextCompactionMode.Mixed, 7));
            table.Add('8', new ModeCode(TextCompactionMode.Mixed, 8));
            table.Add('9', new ModeCode(TextCompactionMode.Mixed, 9));
            table.Add('&', new ModeCode(TextCompactionMode.Mixed, 10));
            // These MixedOrPunctuation entries also supply Punctuation values 11 to 14, 16 to 19
            // and 22, which is why the Punctuation section skips those numbers.
            table.Add('\r', new ModeCode(TextCompactionMode.MixedOrPunctuation, 11));
            table.Add('\t', new ModeCode(TextCompactionMode.MixedOrPunctuation, 12));
            table.Add(',', new ModeCode(TextCompactionMode.MixedOrPunctuation, 13));
            table.Add(':', new ModeCode(TextCompactionMode.MixedOrPunctuation, 14));
            table.Add('#', new ModeCode(TextCompactionMode.Mixed, 15));
            table.Add('-', new ModeCode(TextCompactionMode.MixedOrPunctuation, 16));
            table.Add('.', new ModeCode(TextCompactionMode.MixedOrPunctuation, 17));
            table.Add('$', new ModeCode(TextCompactionMode.MixedOrPunctuation, 18));
            table.Add('/', new ModeCode(TextCompactionMode.MixedOrPunctuation, 19));
            table.Add('+', new ModeCode(TextCompactionMode.Mixed, 20));
            table.Add('%', new ModeCode(TextCompactionMode.Mixed, 21));
            table.Add('*', new ModeCode(TextCompactionMode.MixedOrPunctuation, 22));
            table.Add('=', new ModeCode(TextCompactionMode.Mixed, 23));
            table.Add('^', new ModeCode(TextCompactionMode.Mixed, 24));
            table.Add(EscapeChars.PLChar, new ModeCode(TextCompactionMode.Mixed, 25));
            // In Mixed, value 28 is an AL back to Alpha, while value 28 in Alpha and Lower is ML.
            // These escapes are separate EscapeChars keys, so the same number maps to different
            // latches in different sub-modes.
            table.Add(EscapeChars.ALMixedChar, new ModeCode(TextCompactionMode.Mixed, 28));
            //Punctuation Mode
            table.Add(';', new ModeCode(TextCompactionMode.Punctuation, 0));
            table.Add('<', new ModeCode(TextCompactionMode.Punctuation, 1));
            table.Add('>', new ModeCode(TextCompactionMode.Punctuation, 2));
            table.Add('@', new ModeCode(TextCompactionMode.Punctuation, 3));
            table.Add('[', new ModeCode(TextCompactionMode.Punctuation, 4));
            table.Add('\\', new ModeCode(TextCompactionMode.Punctuation, 5));
            table.Add(']', new ModeCode(TextCompactionMode.Punctuation, 6));
            table.Add('_', new ModeCode(TextCompactionMode.Punctuation, 7));
            table.Add('`', new ModeCode(TextCompactionMode.Punctuation, 8));
            table.Add('~', new ModeCode(TextCompactionMode.Punctuation, 9));
            table.Add('!', new ModeCode(TextCompactionMode.Punctuation, 10));
            table.Add('\n', new ModeCode(TextCompactionMode.Punctuation, 15));
            table.Add('"', new ModeCode(TextCompactionMode.Punctuation, 20));
            table.Add('|', new ModeCode(TextCompactionMode.Punctuation, 21));
            table.Add('(', new ModeCode(TextCompactionMode.Punctuation, 23));
            table.Add(')', new ModeCode(TextCompactionMode.Punctuation, 24));
            table.Add('?', new ModeCode(TextCompactionMode.Punctuation, 25));
            table.Add('{', new ModeCode(TextCompactionMode.Punctuation, 26));
            table.Add('}', new ModeCode(TextCompactionMode.Punctuation, 27));
            table.Add('\'', new ModeCode(TextCompactionMode.Punctuation, 28));
            // In Punctuation, 29 latches back to Alpha. This is the only way out of Punctuation
            // that String2SymbolCode and GetCodeFixator use.
            table.Add(EscapeChars.ALPunctChar, new ModeCode(TextCompactionMode.Punctuation, 29));
        }
        #endregion

        static public ModeCode GetModeCode(char value)
        {
            // A character with no entry, such as 'é', makes the indexer return null, and unboxing
            // null to ModeCode throws. Callers therefore get an exception rather than a default
            // code for unsupported text.
            return (ModeCode)table[value];
        }

        static public ModeCode GetModeCode(EscapeChars value)
        {
            // Only the escapes added above resolve. NULLChar has no entry, which is why
            // String2SymbolCode checks for it before looking anything up.
            return (ModeCode)table[value];
        }
    }
}
