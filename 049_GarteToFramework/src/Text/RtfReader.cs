/*
 * Converts an RTF string into calls on an IFormattedText that add paragraphs, styled text runs and
 * line breaks. AppendText sets up per-call state and a token-to-handler table, then RtfParse pulls
 * tokens from RtfScaner one at a time and dispatches them. Braces push and pop the current text
 * style, and control words change either the current text style or the current paragraph style.
 * Text is buffered in textFragment and flushed as one run by AddFragment before any character
 * style change, so each run carries the style in force when it was read. The font and colour
 * tables are read by their own loops over the same scanner; they fill fontsTable and colorsTable,
 * which later \f and \cf words index into.
 */
namespace GarteTo.Framework.Text
{
    using System;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Text;
    using System.Collections;
    using GarteTo.Framework.Drawing;
    using GarteTo.Framework.Logging;

    /// <exclude/>
    [ExcludeDocumentation]
    public class RtfReader : FormattedTextReader
    {
        #region Constants RTF file format tokens

        /// <summary>
        /// Used when the font table has no entry for index 0, or none for the index a \f word asks
        /// for.
        /// </summary>
        private const string defaultFontName = "Times New Roman";

        /// <summary>
        /// Point size of the default style, also used when \fs has no positive parameter.
        /// </summary>
        private const int defaultFontSize = 12;

        /// <summary>
        /// Code page for decoding \'hh bytes until \ansicpg changes it; it is also restored
        /// whenever decoding with another code page throws.
        /// </summary>
        private const int defaultCodePage = 1252; // ANSI Latin 1; Western European (Windows)

        #endregion

        #region Representatives of paragraphs style

        // Representativies of paragraphs style
        internal struct PStyle
        {
            /// <summary>
            /// PStyle is a mutable struct held by value in currentParagraphStyle, so handlers
            /// change its fields in place and GetParagraphStyle turns it into the ParagraphStyle
            /// handed to AddParagraph.
            /// </summary>
            public ParagraphAlignment Alligment;
            public int FirstIndent;
            public int LeftIndent;
            public int RightIndent;
            public int TopIndent;
            public int BottomIndent;
            public int LineSpacing;

            /// <summary>
            /// Set by \dbch and cleared by \loch and \hich; while set, AnsiSymbolHandle joins
            /// consecutive \'hh bytes in pairs before decoding them.
            /// </summary>
            public bool IsDoubleCharacter;

            public PStyle(
                ParagraphAlignment aligment,
                int leftIndent,
                int topIndent,
                int rightIndent,
                int bottomIndent,
                int firstIndent,
                int lineSpacing)
            {
                Alligment = aligment;
                FirstIndent = firstIndent;
                LeftIndent = leftIndent;
                RightIndent = rightIndent;
                TopIndent = topIndent;
                BottomIndent = bottomIndent;
                LineSpacing = lineSpacing;
                IsDoubleCharacter = false;
            }

            public ParagraphStyle GetParagraphStyle()
            {
                // The int fields are passed as floats, in the same order as this struct's
                // constructor takes them.
                return new ParagraphStyle(
                    Alligment, (float)LeftIndent,
                    (float)TopIndent,
                    (float)RightIndent,
                    (float)BottomIndent,
                    (float)FirstIndent,
                    (float)LineSpacing);
            }

            public static PStyle GetDefault()
            {
                // Left-aligned with every indent and the spacing at zero; \pard returns to this,
                // as does each AppendText call.
                return new PStyle(ParagraphAlignment.Left, 0, 0, 0, 0, 0, 0);
            }
        }

        #endregion

        #region Fields for Color Default

        private static readonly Color defaultTextColor = Color.Black;
        /// <summary>
        /// An alpha of zero makes the default background fully transparent; \cb and \highlight both
        /// set this value.
        /// </summary>
        private static readonly Color defaultBackgroundColor = Color.FromArgb(0, Color.White);

        #endregion

        /// <summary>
        /// Sixteen colours read by GetHighlightColor, which treats its argument as one-based.
        /// </summary>
        private static Color[] backColors = new Color[16] {
            Color.Black, 
            Color.Blue, 
            Color.Cyan, 
            Color.Green, 
            Color.Magenta,
            Color.Red, 
            Color.Yellow, 
            Color.White, 
            Color.DarkBlue, 
            Color.DarkCyan, 
            Color.DarkGreen,
            Color.DarkMagenta, 
            Color.DarkRed, 
            Color.Brown, 
            Color.DarkGray, 
            Color.LightGray            
        };

        /// <summary>
        /// Changed by \ansicpg and reset to defaultCodePage when decoding fails; AppendText does
        /// not reset it, so it carries over to the next call.
        /// </summary>
        private int codePage = defaultCodePage;

        private RtfScaner scaner;

        /// <summary>
        /// Receives paragraphs, runs and line breaks; it is set only for the duration of
        /// AppendText.
        /// </summary>
        private IFormattedText formattedText;

        /// <summary>
        /// Colours in colour-table order; GetColor never returns the entry at index 0.
        /// </summary>
        private ArrayList colorsTable;

        /// <summary>
        /// Maps the number from \fN inside the font table to that font's name.
        /// </summary>
        private Hashtable fontsTable;

        /// <summary>
        /// Holds one style for each opening brace still waiting for its closing brace.
        /// </summary>
        private ArrayList styleStack = new ArrayList();

        private TextStyle currentTextStyle;

        private PStyle currentParagraphStyle;

        /// <summary>
        /// True once a paragraph has been opened for the current content; \par clears it so the
        /// next text or line break opens a new paragraph.
        /// </summary>
        bool isParagraphExist;

        /// <summary>
        /// Text read since the last flush, all of it in currentTextStyle.
        /// </summary>
        private StringBuilder textFragment;

        /// <summary>
        /// Maps RtfToken values to RtfCommandHandler delegates; RtfParse ignores tokens that have
        /// no entry here.
        /// </summary>
        private Hashtable commandsTable;

        /// <summary>
        /// Default style for text
        /// </summary>
        /// <returns></returns>
        private TextStyle GetDefaultTextStyle()
        {
            // At the start of AppendText the table is still null, so the first default style uses
            // defaultFontName; later calls from \pard or from an empty style stack pick font 0
            // once \fonttbl has filled the table.
            string fontName = (fontsTable != null) && fontsTable.ContainsKey(0) ?
                (string) fontsTable[0] :
                defaultFontName;

            // Use the first font of the table (or times new roman) 12pt, no bold, regular, no underline text, 
            // black foreground and transparent background as default text style.
            FontDescriptor fontDescriptor = new FontDescriptor(
                fontName,
                defaultFontSize,
                FontStyleMode.Off,
                FontStyleMode.Off,
                FontStyleMode.Off);

            return new TextStyle(fontDescriptor, defaultTextColor, defaultBackgroundColor);
        }

        /// <summary>
        /// Get colors
        /// </summary>
        /// <param name="index">index of background color</param>
        /// <returns></returns>
        private Color GetHighlightColor(int index)
        {
            // The argument is one-based: 1 gives Black, 16 gives LightGray, and 0 or anything
            // above 16 gives the transparent default.
            index--;
            return (0 <= index && index < backColors.Length) ?
                 backColors[index] :
                 defaultBackgroundColor;
        }

        /// <summary>
        /// Add formatted text to formattedText
        /// </summary>
        /// <param name="formattedText">formatted text</param>
        /// <param name="text">rtf text</param>
        public override void AppendText(IFormattedText formattedText, string text)
        {
            // Cleared so that the first text of this call opens a new paragraph.
            isParagraphExist = false;

            try
            {
                // The default styles are chosen before the tables are created; GetDefaultTextStyle
                // explains which font name this picks.
                currentTextStyle = GetDefaultTextStyle();
                currentParagraphStyle = PStyle.GetDefault();

                colorsTable = new ArrayList();
                fontsTable = new Hashtable();

                this.scaner = new RtfScaner(text.ToCharArray());
                this.formattedText = formattedText;
                this.textFragment = new StringBuilder();

                commandsTable = new Hashtable();
                CommandsTableInit();
                // Runs until the outermost group closes or the text ends.
                RtfParse();
            }
            finally
            {
                // These per-call references are released in finally even if parsing throws;
                // styleStack, codePage, firstCharacter and currentParagraphStyle are left as they
                // are.
                colorsTable = null;
                fontsTable = null;
                scaner = null;
                formattedText = null;
                this.textFragment = null;
                commandsTable = null;
                currentTextStyle = null;
            }
        }

        /// <summary>
        /// Get Font name by index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private string GetFontName(int index)
        {
            // An index with no table entry gives defaultFontName, so \f5 with no font 5 gives
            // Times New Roman.
            return (fontsTable.Contains(index)) ?
                (string) fontsTable[index] :
                defaultFontName;
        }

        /// <summary>
        /// Get Color by index
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="defaultColor">defaultColor</param>
        /// <returns></returns>
        private Color GetColor(int index, Color defaultColor)
        {
            // Only indexes from 1 to Count-1 are looked up; 0 and out-of-range indexes give
            // defaultColor. With {\colortbl;\red255\green0\blue0;} the table holds white and then
            // red, so \cf1 gives red and \cf0 gives black.
            return (0 < index && index < colorsTable.Count) ?
                (Color) colorsTable[index] :
                defaultColor;
        }

        /// <summary>
        /// рекурсивный спуск по RTF документу.
        /// </summary>
        private void RtfParse()
        {
            string lex = "";
            int number = 0;
            // depth counts the braces this loop has opened; the loop ends as soon as depth is back
            // to zero, so a document is read only up to the brace that closes its first group.
            int depth = 0; // глубина вложенности

            RtfToken token = RtfToken.EndOfText;

            do
            {
                token = scaner.Scan(out lex, out number);

                if (token == RtfToken.OpeningBraket)
                {
                    // Pending text is flushed in the outer style before that style is saved, so
                    // changes made inside the group do not reach it.
                    AddFragment();
                    PushStyle();
                    depth++;
                }
                else if (token == RtfToken.ClosingBraket)
                {
                    // Text read inside the group is flushed with the group's style, and then the
                    // style saved at the matching opening brace is restored.
                    AddFragment();
                    PopStyle();
                    depth--;
                }
                else
                    if (commandsTable.Contains(token))
                        ((RtfCommandHandler) commandsTable[token])(lex, number);
            }
            // пока грамматика не будет нарушена или пока код не дойдет до конца.
            while (depth != 0 && token != RtfToken.EndOfText);
            // Flushes any text still buffered when the loop stops because the input ran out.
            AddFragment();
        }
        
        /// <summary>
        /// анализ таблица шрифтов.
        /// </summary>
        private void ParseFontsTable()
        {
            // поля доя хранения лексемы и ее состав
            string lex = "";
            // depth below starts at one because RtfParse has already read the opening brace of the
            // group holding \fonttbl.
            int number = 0;

            RtfToken token = RtfToken.EndOfText;

            // глубина вложенности
            int depth = 1;

            // -1 means no \fN has been seen in the current entry; each closing brace resets it, so
            // text after an entry's group ends is not stored.
            int fontNumber = -1;

            do
            {
                token = scaner.Scan(out lex, out number);
                switch (token)
                {
                    case RtfToken.OpeningBraket:
                        depth++;
                        break;
                    case RtfToken.ClosingBraket:
                        depth--;
                        fontNumber = -1;
                        break;
                    // An entry such as {\f0\fswiss Arial;} yields F with 0, then Fswiss, then Text
                    // "Arial"; the scanner ends text at ';', which arrives as Semicolon and falls
                    // to default.
                    case RtfToken.F:
                        fontNumber = number;
                        break;
                    case RtfToken.Text:
                        if (fontNumber >= 0)
                        {
                            // Each Text token after \fN replaces the stored name, so the last text
                            // in an entry wins.
                            if (fontsTable.Contains(fontNumber))
                                fontsTable[fontNumber] = lex;
                            else
                                fontsTable.Add(fontNumber, lex);
                        }
                        break;
 
                    default:
                        break;
                }
            }
            // пока грамматика не будет нарушена или пока код не дойдет до конца.
            while (depth != 0 && token != RtfToken.EndOfText);
            // The loop has consumed the brace that closes the table's group; BackStep rewinds over
            // that one token so RtfParse reads it, flushes and pops the style it pushed for this
            // group.
            scaner.BackStep();
        }

        /// <summary>
        /// пропуск блока (информация, таблица стилей).
        /// </summary>
        private void ParseInfo()
        {
            // поля доя хранения лексемы и ее состав
            string lex = "";
            int number = 0;

            RtfToken token = RtfToken.EndOfText;

            // глубина вложенности
            int depth = 1;

            do
            {
                // Every token, text included, is discarded until the braces around the block
                // balance; the closing brace is consumed here and not stepped back.
                token = scaner.Scan(out lex, out number);
                switch (token)
                {
                    case RtfToken.OpeningBraket:
                        depth++;
                        break;
                    case RtfToken.ClosingBraket:
                        depth--;
                        break;
               
                    default:
                        break;
                }
            }
            // пока грамматика не будет нарушена или пока код не дойдет до конца.
            while (depth != 0 && token != RtfToken.EndOfText);
        }

        /// <summary>
        /// анализ таблицы цветов.
        /// </summary>
        private void ParseColorsTable()
        {
            string lex = "";
            int number = 0;
            RtfToken token = RtfToken.EndOfText;

            // A component missing from an entry stays at 255, so a bare ";" adds white and
            // "\red0;" adds (0, 255, 255).
            int red = 255;
            int green = 255;
            int blue = 255;

            int depth = 1; // глубина вложенности

            do
            {
                token = scaner.Scan(out lex, out number);
                switch (token)
                {
                    case RtfToken.OpeningBraket:
                        depth++;
                        break;
                    case RtfToken.ClosingBraket:
                        depth--;
                        break;
                    case RtfToken.Semicolon:
                        // Each semicolon ends one entry and appends it, so entry positions line up
                        // with the numbers used by \cf.
                        colorsTable.Add(Color.FromArgb(red, green, blue));
                        red = 255;
                        green = 255;
                        blue = 255;
                        break;
                    case RtfToken.Red:
                        // Values are wrapped into 0..255: \red300 gives 44, and a missing
                        // parameter (Int32.MinValue) gives 0.
                        red = Math.Abs(number % 256);
                        break;
                    case RtfToken.Green:
                        green = Math.Abs(number % 256);
                        break;
                    case RtfToken.Blue:
                        blue = Math.Abs(number % 256);
                        break;
                    default:
                        break;
                }
            }
            while (depth != 0 && token != RtfToken.EndOfText);
            // As in ParseFontsTable, the closing brace is handed back so that RtfParse pops the
            // style for this group.
            scaner.BackStep();
        }

        /// <summary>
        /// Pushes a copy of the current formatting in the stack. <para/>
        /// When we work with a new formatting, we work with duplicate. <para/>
        /// This protects our original formatting and allows us to get the original
        /// format after calling the method PopStyle method.
        /// </summary>
        private void PushStyle()
        {
            // Saves a new TextStyle built from the current one; PopStyle makes it current again at
            // the matching closing brace.
            styleStack.Add(new TextStyle(currentTextStyle));
        }

        /// <summary>
        /// Pops a formatting of frtm. We do take old formatting.
        /// </summary>
        private void PopStyle()
        {
            // A closing brace with nothing on the stack resets the text to the default style.
            if (styleStack.Count > 0)
            {
                currentTextStyle = (TextStyle)styleStack[styleStack.Count - 1];
                styleStack.RemoveAt(styleStack.Count - 1);
            }
            else
                currentTextStyle = GetDefaultTextStyle();
        }
        
        private void AddText(string text)
        {
            textFragment.Append(text);
        }

        private void AddText(char c)
        {
            textFragment.Append(c);
        }

        private void AddFragment()
        {
            // With an empty buffer nothing happens, so style changes on their own never open a
            // paragraph.
            if (textFragment.Length > 0)
            {
                
                // The paragraph is opened on its first text, using whatever paragraph style is
                // current at that moment.
                if (!isParagraphExist)
                {
                    formattedText.AddParagraph(currentParagraphStyle.GetParagraphStyle());
                    
                }
                isParagraphExist = true;
                formattedText.AddText(textFragment.ToString(), new TextStyle(currentTextStyle));
                textFragment.Remove(0, textFragment.Length);
            }
        }

        private void AddFragmentAndParagraph()
        {
            
            // Unlike AddFragment, this opens a paragraph even when there is no text, so "\par\par"
            // produces an empty paragraph.
            if (!isParagraphExist)
            {
                formattedText.AddParagraph(currentParagraphStyle.GetParagraphStyle());
                
            }
            isParagraphExist = true;
            if (textFragment.Length > 0)
            {
                formattedText.AddText(textFragment.ToString(), new TextStyle(currentTextStyle));
                textFragment.Remove(0, textFragment.Length);
            }
        }

        #region Commands Table Operations

        /// <summary>
        /// lexeme is the scanned text and number is the parameter, or Int32.MinValue when the word
        /// has none.
        /// </summary>
        private delegate void RtfCommandHandler(string lexeme, int number);

        private void CommandsTableInit()
        {
            commandsTable.Clear();
            commandsTable.Add(RtfToken.Sl, new RtfCommandHandler(SlHandle));
            commandsTable.Add(RtfToken.Sa, new RtfCommandHandler(SaHandle));
            commandsTable.Add(RtfToken.Sb, new RtfCommandHandler(SbHandle));
            commandsTable.Add(RtfToken.Fi, new RtfCommandHandler(FiHandle));
            commandsTable.Add(RtfToken.Li, new RtfCommandHandler(LiHandle));
            commandsTable.Add(RtfToken.Ri, new RtfCommandHandler(RiHandle));
            commandsTable.Add(RtfToken.Ql, new RtfCommandHandler(QlHandle));
            commandsTable.Add(RtfToken.Qr, new RtfCommandHandler(QrHandle));
            commandsTable.Add(RtfToken.Qj, new RtfCommandHandler(QjHandle));
            commandsTable.Add(RtfToken.Qc, new RtfCommandHandler(QcHandle));
            commandsTable.Add(RtfToken.F, new RtfCommandHandler(FHandle));
            commandsTable.Add(RtfToken.Fs, new RtfCommandHandler(FsHandle));
            commandsTable.Add(RtfToken.Tab, new RtfCommandHandler(TabHandle));
            commandsTable.Add(RtfToken.Colortbl, new RtfCommandHandler(ColortblHandle));
            commandsTable.Add(RtfToken.Fonttbl, new RtfCommandHandler(FonttblHandle));
            commandsTable.Add(RtfToken.Ul, new RtfCommandHandler(UlHandle));
            commandsTable.Add(RtfToken.Ulnone, new RtfCommandHandler(UlnoneHandle));
            commandsTable.Add(RtfToken.B, new RtfCommandHandler(BHandle));
            commandsTable.Add(RtfToken.I, new RtfCommandHandler(IHandle));
            commandsTable.Add(RtfToken.Cb, new RtfCommandHandler(CbHandle));
            commandsTable.Add(RtfToken.Cf, new RtfCommandHandler(CfHandle));
            commandsTable.Add(RtfToken.Highlight, new RtfCommandHandler(HighlightHandle));
            commandsTable.Add(RtfToken.Stylesheet, new RtfCommandHandler(PassBlockHandle));
            commandsTable.Add(RtfToken.Ansicpg, new RtfCommandHandler(AnsicpgHandle));
            commandsTable.Add(RtfToken.U, new RtfCommandHandler(UHandle));
            commandsTable.Add(RtfToken.Par, new RtfCommandHandler(ParHandle));
            commandsTable.Add(RtfToken.Pard, new RtfCommandHandler(PardHandle));
            commandsTable.Add(RtfToken.AnsiSymbol, new RtfCommandHandler(AnsiSymbolHandle));
            commandsTable.Add(RtfToken.Line, new RtfCommandHandler(LineHandle));
            // Outside the colour and font tables a semicolon is ordinary text, so it is handled
            // the same as Text.
            commandsTable.Add(RtfToken.Semicolon, new RtfCommandHandler(TextHandle));
            commandsTable.Add(RtfToken.Text, new RtfCommandHandler(TextHandle));
            commandsTable.Add(RtfToken.Info, new RtfCommandHandler(PassBlockHandle));
            // \loch and \hich return to single-byte decoding, and \dbch switches to byte pairs.
            commandsTable.Add(RtfToken.Loch, new RtfCommandHandler(SingleByteBlockHandle));
            commandsTable.Add(RtfToken.Hich, new RtfCommandHandler(SingleByteBlockHandle));
            commandsTable.Add(RtfToken.Dbch, new RtfCommandHandler(DoubleByteBlockHandle));
        }

        /// <summary>
        /// First byte of a two-byte character, held until the next \'hh arrives; it survives
        /// between calls of AnsiSymbolHandle and of AppendText.
        /// </summary>
        byte? firstCharacter = null;

        private void DoubleByteBlockHandle(string lexeme, int number)
        {
            currentParagraphStyle.IsDoubleCharacter = true;
        }

        private void SingleByteBlockHandle(string lexeme, int number)
        {
            currentParagraphStyle.IsDoubleCharacter = false;
        }

        /// <summary>
        /// Used for \stylesheet and \info, whose groups are read and dropped whole.
        /// </summary>
        private void PassBlockHandle(string lexeme, int number)
        {
            ParseInfo();
        }

        private void TextHandle(string lexeme, int number)
        {
            AddText(lexeme);
        }

        private void LineHandle(string lexeme, int number)
        {
            // Buffered text is flushed and a paragraph is ensured before the break, so the break
            // comes after that text and inside a paragraph.
            AddFragment();
            if (!isParagraphExist)
            {
                formattedText.AddParagraph(currentParagraphStyle.GetParagraphStyle());
            }

            isParagraphExist = true;
            formattedText.LineBreak(currentTextStyle);
        }

        private void AnsiSymbolHandle(string lexeme, int number)
        {
            try
            {
                // In double-byte mode the first \'hh byte is held and the second completes the
                // pair; for \'81\'40 the bytes 0x81 and 0x40 are decoded together, and only the
                // first resulting char is kept.
                if (currentParagraphStyle.IsDoubleCharacter)
                {
                    if (firstCharacter == null)
                    {
                        firstCharacter = (byte)number;
                    }
                    else
                    {
                        AddText(Encoding.GetEncoding(codePage).GetChars(new byte[] { firstCharacter.Value, (byte)number })[0]);
                        firstCharacter = null;
                    }
                }
                else
                {
                    // Single-byte case: \'e9 arrives as 233 and is decoded with the current code
                    // page.
                    AddText(Encoding.GetEncoding(codePage).GetChars(new byte[] { (byte)number })[0]);
                }
            }
            catch (Exception ex)
            {
                // GetEncoding throws for code page numbers it does not support; the error is
                // logged, codePage falls back to 1252 for this and every later symbol, and the
                // byte is decoded on its own.
                string message = String.Format(
                    "Cannot add text for code page {0} : {1}",
                    codePage, ex.ToString());
                Logger.WriteDebug(message);
                codePage = defaultCodePage;
                AddText(Encoding.GetEncoding(codePage).GetChars(new byte[] { (byte)number })[0]);
            }
        }

        private void AnsicpgHandle(string lexeme, int number)
        {
            // The number is stored unchecked; an unusable value only shows up when the next \'hh
            // is decoded.
            codePage = number;
        }

        private void FonttblHandle(string lexeme, int number)
        {
            ParseFontsTable();
        }

        private void ColortblHandle(string lexeme, int number)
        {
            ParseColorsTable();
        }

        private void FHandle(string lexeme, int number)
        {
            // Each character-format handler flushes first, so text read before the change keeps
            // the old style.
            AddFragment();
            currentTextStyle.Font.FamilyName = GetFontName(number);
        }

        private void CfHandle(string lexeme, int number)
        {
            AddFragment();
            currentTextStyle.TextColor = GetColor(number, defaultTextColor);
        }

        private void FsHandle(string lexeme, int number)
        {
            AddFragment();
            // \fs is given in half-points: \fs24 gives 12, and so does \fs25 by integer division;
            // a zero, negative or missing parameter gives 12.
            currentTextStyle.Font.Size = (number > 0) ? number / 2 : defaultFontSize;
        }

        private void CbHandle(string lexeme, int number)
        {
            AddFragment();
            // Both \cb and \highlight set the transparent default, whatever their parameter is.
            currentTextStyle.BackgroundColor = defaultBackgroundColor;
        }

        private void HighlightHandle(string lexeme, int number)
        {
            AddFragment();
            currentTextStyle.BackgroundColor = defaultBackgroundColor;
        }

        private void UlHandle(string lexeme, int number)
        {
            AddFragment();
            currentTextStyle.Font.Underline =
                GetFontStyle(number == 0 ? false : true);
            // TextStyle keeps underline apart from its font, so the style is rebuilt to take it.
            currentTextStyle = new TextStyle(currentTextStyle.Font, currentTextStyle.TextColor, currentTextStyle.BackgroundColor);
        }

        private void UlnoneHandle(string lexeme, int number)
        {
            AddFragment();
            currentTextStyle.Font.Underline = FontStyleMode.Off;
            currentTextStyle = new TextStyle(currentTextStyle.Font, currentTextStyle.TextColor, currentTextStyle.BackgroundColor);
        }

        private void UHandle(string lexeme, int number)
        {
            char c = (char)number;
            AddText(c);
        }

        private void IHandle(string lexeme, int number)
        {
            AddFragment();
            currentTextStyle.Font.Italic =
                GetFontStyle(number == 0 ? false : true);
        }

        private void BHandle(string lexeme, int number)
        {
            AddFragment();
            currentTextStyle.Font.Bold =
                GetFontStyle(number == 0 ? false : true);
        }

        private void ParHandle(string lexeme, int number)
        {
            // Ends the paragraph: its text is flushed, opening it first if it is still empty, and
            // the flag is cleared so the following content starts a new one.
            AddFragmentAndParagraph();
            isParagraphExist = false;
        }

        private void PardHandle(string lexeme, int number)
        {
            // \pard resets both paragraph and character formatting, after flushing the text read
            // under the old style.
            AddFragment();
            currentParagraphStyle = PStyle.GetDefault();
            currentTextStyle = GetDefaultTextStyle();
        }

        private void QlHandle(string lexeme, int number)
        {
            // Alignment takes effect only if it is set before the paragraph's first text, because
            // AddParagraph reads the paragraph style at that point.
            currentParagraphStyle.Alligment = ParagraphAlignment.Left;
        }

        private void QrHandle(string lexeme, int number)
        {
            currentParagraphStyle.Alligment = ParagraphAlignment.Right;
        }

        private void QcHandle(string lexeme, int number)
        {
            currentParagraphStyle.Alligment = ParagraphAlignment.Center;
        }

        private void QjHandle(string lexeme, int number)
        {
            currentParagraphStyle.Alligment = ParagraphAlignment.Justify;
        }

        private void FiHandle(string lexeme, int number)
        {
            currentParagraphStyle.FirstIndent = 0;
        }

        private void LiHandle(string lexeme, int number)
        {
            currentParagraphStyle.LeftIndent = 0;
        }

        private void RiHandle(string lexeme, int number)
        {
            currentParagraphStyle.RightIndent = 0;
        }

        private void SaHandle(string lexeme, int number)
        {
            currentParagraphStyle.TopIndent = 0;
        }

        private void SbHandle(string lexeme, int number)
        {
            currentParagraphStyle.BottomIndent = 0;
        }

        private void SlHandle(string lexeme, int number)
        {
            currentParagraphStyle.LineSpacing = 0;
        }

        private void TabHandle(string lexeme, int number)
        {
            // The tab goes into the current run as a literal tab character.
            AddText("\t");
        }

        private FontStyleMode GetFontStyle(bool mode)
        { 
            return (mode) ? FontStyleMode.On : FontStyleMode.Off;
        }

        #endregion
    }
}
