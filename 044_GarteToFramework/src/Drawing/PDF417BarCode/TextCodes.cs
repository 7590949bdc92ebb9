/*
 * Builds a fixed lookup table that maps each supported character, plus several EscapeChars values,
 * to a ModeCode pairing a TextCompactionMode with a code value from 0 to 29. The static
 * constructor fills the table once, before any lookup runs, and the two GetModeCode overloads only
 * read it afterwards, so no locking is involved. A character that belongs to more than one mode
 * has a single entry whose combined mode names every mode it belongs to. That single entry works
 * only because the character has the same code value in each of those modes.
 */
using System.Collections;

namespace GarteTo.Framework.Drawing.PDF417BarCode
{
    /// <summary>
    /// All members are static, and the table is populated exactly once by the static constructor.
    /// </summary>
    internal static class TextCodes
    {
        /// <summary>
        /// Keys are boxed chars and EscapeChars values. Hashtable compares keys with Equals, so a
        /// lookup matches only a key of the same type and value.
        /// </summary>
        private static Hashtable table;
        /// <summary>
        /// 30 code values per mode (0 to 29) across 4 modes. These counts are used only to size the
        /// table.
        /// </summary>
        private static readonly int amountCodes;
        private static readonly int amountModes;

        /// <summary>
        /// Hashtable.Add throws ArgumentException on a duplicate key. In a static constructor that
        /// exception surfaces as TypeInitializationException, and every later use of TextCodes then
        /// fails. Any new row must therefore use a character not already present, and a shared
        /// character must be added once with a combined mode.
        /// </summary>
        static TextCodes()
        {
            amountCodes = 30;
            amountModes = 4;

            // 30 * 4 = 120 is only an initial capacity hint. It does not limit how many entries
            // may be added.
            table = new Hashtable(amountCodes*amountModes);

            /// 1
            table.Add('A', new ModeCode(TextCompactionMode.Alpha, 0));
            // Uppercase letters run from 0 for 'A' to 25 for 'Z', so each letter's value is its
            // offset from 'A'. For example, 'H' gives 7.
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
            // Space is 26 in the alpha, lower and mixed sets, so one entry with
            // AlphaOrLowerOrMixed covers all three.
            table.Add(' ', new ModeCode(TextCompactionMode.AlphaOrLowerOrMixed, 26));
            // Values 27 to 29 in this block are escape entries. Each is shared with another mode
            // in which it holds the same value.
            table.Add(EscapeChars.LLChar, 
                new ModeCode(TextCompactionMode.AlphaOrMixed, 27));
            table.Add(EscapeChars.MLChar, 
                new ModeCode(TextCompactionMode.AlphaOrLower, 28));
            table.Add(EscapeChars.PSChar, 
                new ModeCode(TextCompactionMode.AlphaOrLowerOrMixed, 29));

            //2
            table.Add('a', new ModeCode(TextCompactionMode.Lower, 0));
            // Lowercase letters mirror the uppercase layout. 'a' is 0 and 'z' is 25, so 'h' gives
            // 7 just as 'H' does, and the mode tells the two apart.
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
            // Lower value 26 is the shared space entry. Values 28 and 29 are the ML and PS entries
            // already added as AlphaOrLower and AlphaOrLowerOrMixed.
            table.Add(EscapeChars.ASChar, 
                new ModeCode(TextCompactionMode.Lower, 27));

            //3
            table.Add('0', new ModeCode(TextCompactionMode.Mixed, 0));
            // Digits take values 0 to 9 in the mixed set, so '7' gives 7.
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
            // Characters marked MixedOrPunctuation have the same value in both sets. For example,
            // ',' is 13 in each, which is why the punctuation block has no rows for 11 to 14, 16
            // to 19 or 22.
            table.Add('\r', 
                new ModeCode(TextCompactionMode.MixedOrPunctuation, 11));
            table.Add('\t', 
                new ModeCode(TextCompactionMode.MixedOrPunctuation, 12));
            table.Add(',', 
                new ModeCode(TextCompactionMode.MixedOrPunctuation, 13));
            table.Add(':', 
                new ModeCode(TextCompactionMode.MixedOrPunctuation, 14));
            // '#' is mixed only at 15. Punctuation value 15 belongs to '\n', so the two cannot
            // share one entry.
            table.Add('#', new ModeCode(TextCompactionMode.Mixed, 15));
            table.Add('-', 
                new ModeCode(TextCompactionMode.MixedOrPunctuation, 16));
            table.Add('.', 
                new ModeCode(TextCompactionMode.MixedOrPunctuation, 17));
            table.Add('$', 
                new ModeCode(TextCompactionMode.MixedOrPunctuation, 18));
            table.Add('/', 
                new ModeCode(TextCompactionMode.MixedOrPunctuation, 19));
            table.Add('+', new ModeCode(TextCompactionMode.Mixed, 20));
            table.Add('%', new ModeCode(TextCompactionMode.Mixed, 21));
            table.Add('*', 
                new ModeCode(TextCompactionMode.MixedOrPunctuation, 22));
            table.Add('=', new ModeCode(TextCompactionMode.Mixed, 23));
            table.Add('^', new ModeCode(TextCompactionMode.Mixed, 24));
            table.Add(EscapeChars.PLChar, 
                new ModeCode(TextCompactionMode.Mixed, 25));
            table.Add(EscapeChars.ALMixedChar, 
                new ModeCode(TextCompactionMode.MixedOrPunctuation, 28));

            //4
            table.Add(';', new ModeCode(TextCompactionMode.Punctuation, 0));
            // Punctuation values skip 11 to 14, 16 to 19 and 22 because those slots are held by
            // the shared MixedOrPunctuation entries above. The value 15 here is '\n'.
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
            table.Add('\"', new ModeCode(TextCompactionMode.Punctuation, 20));
            table.Add('|', new ModeCode(TextCompactionMode.Punctuation, 21));
            table.Add('(', new ModeCode(TextCompactionMode.Punctuation, 23));
            table.Add(')', new ModeCode(TextCompactionMode.Punctuation, 24));
            table.Add('?', new ModeCode(TextCompactionMode.Punctuation, 25));
            table.Add('{', new ModeCode(TextCompactionMode.Punctuation, 26));
            table.Add('}', new ModeCode(TextCompactionMode.Punctuation, 27));
            table.Add('\'', new ModeCode(TextCompactionMode.Punctuation, 28));
            table.Add(EscapeChars.ALPunctChar, 
                new ModeCode(TextCompactionMode.Punctuation, 29));
        }

        /// <summary>
        /// Boxes the char and reads the table. For a character with no entry, such as an accented
        /// letter, the indexer yields null, and the outcome then depends on how the cast to
        /// ModeCode treats null.
        /// </summary>
        public static ModeCode GetModeCode(char value)
        {
            return (ModeCode)table[value];
        }

        /// <summary>
        /// The value is boxed as EscapeChars, so it can only match entries added with EscapeChars
        /// keys and never a plain char key.
        /// </summary>
        public static ModeCode GetModeCode(EscapeChars value)
        {
            return (ModeCode)table[value];
        }

    }
}
