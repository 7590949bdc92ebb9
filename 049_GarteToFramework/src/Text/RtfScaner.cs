/*
 * Splits an RTF character buffer into tokens one at a time for RtfReader. Scan records where each
 * token starts, skips any {\*\...} groups, and then returns a brace, a semicolon, an escaped
 * character, a run of text or a control word. ScanTag reads a control word's letters and an
 * optional signed decimal parameter, or a \'hh hex byte. The word is looked up in a table filled
 * by Init, and any word not in it gives RtfToken.Unknow. BackStep rewinds to the start of the last
 * token, so a caller can hand that one token back.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace GarteTo.Framework.Text
{
    /// <exclude/>
    [ExcludeDocumentation]
    public class RtfScaner
    {
        /// <summary>
        /// Index of the next character to read; reading stops at length, not at the end of buffer.
        /// </summary>
        int position;
        char[] buffer;
        int length;
        Hashtable tokens = new Hashtable();

        /// <summary>
        /// Start of the token most recently returned by Scan; BackStep returns here, so only one
        /// token can be undone.
        /// </summary>
        int oldPosition;
        public int NotActualNumberValue
        {
            get
            {
                // Marks a token that has no parameter; RtfReader's handlers receive it as an
                // ordinary number.
                return Int32.MinValue;
            }
        }

        public int Position
        {
            get
            {
                return position;
            }
        }

        public RtfScaner(char[] buffer, int length)
        {
            this.buffer = buffer;
            // A length beyond the buffer is clamped to the buffer's size.
            if (buffer.Length < length)
                this.length = buffer.Length;
            else
                this.length = length;
            Reset();
            Init();
        }

        public RtfScaner(char[] buffer)
            : this(buffer, buffer.Length)
        { }

        private void Init()
        {
            // Keys are control words without the backslash or parameter; the key "'" stands for
            // \'hh.
            tokens["stylesheet"] = RtfToken.Stylesheet;
            tokens["cb"] = RtfToken.Cb;
            tokens["cf"] = RtfToken.Cf;
            tokens["highlight"] = RtfToken.Highlight;
            tokens["i"] = RtfToken.I;
            tokens["b"] = RtfToken.B;
            tokens["ul"] = RtfToken.Ul;
            tokens["ulnone"] = RtfToken.Ulnone;
            tokens["fonttbl"] = RtfToken.Fonttbl;
            tokens["fnil"] = RtfToken.Fnil;
            tokens["froman"] = RtfToken.Froman;
            tokens["fswiss"] = RtfToken.Fswiss;
            tokens["fmodern"] = RtfToken.Fmodern;
            tokens["fscript"] = RtfToken.Fscript;
            tokens["fdecor"] = RtfToken.Fdecor;
            tokens["ftech"] = RtfToken.Ftech;
            tokens["fbidi"] = RtfToken.Fbidi;
            tokens["fdeff"] = RtfToken.Fdeff;
            tokens["colortbl"] = RtfToken.Colortbl;
            tokens["red"] = RtfToken.Red;
            tokens["green"] = RtfToken.Green;
            tokens["blue"] = RtfToken.Blue;
            tokens["rtf"] = RtfToken.Rtf;
            tokens["tab"] = RtfToken.Tab;
            tokens["fs"] = RtfToken.Fs;
            tokens["f"] = RtfToken.F;
            tokens["sl"] = RtfToken.Sl;
            tokens["sa"] = RtfToken.Sa;
            tokens["sb"] = RtfToken.Sb;
            tokens["slmult"] = RtfToken.Slmult;
            tokens["ql"] = RtfToken.Ql;
            tokens["qr"] = RtfToken.Qr;
            tokens["qc"] = RtfToken.Qc;
            tokens["qj"] = RtfToken.Qj;
            tokens["fi"] = RtfToken.Fi;
            tokens["li"] = RtfToken.Li;
            tokens["ri"] = RtfToken.Ri;
            tokens["line"] = RtfToken.Line;
            tokens["info"] = RtfToken.Info;
            tokens["stylesheet"] = RtfToken.Stylesheet;
            tokens["par"] = RtfToken.Par;
            tokens["pard"] = RtfToken.Pard;
            tokens["ansicpg"] = RtfToken.Ansicpg;
            tokens["u"] = RtfToken.U;            
            tokens["'"] = RtfToken.AnsiSymbol;
            tokens["loch"] = RtfToken.Loch;
            tokens["hich"] = RtfToken.Hich;
            tokens["dbch"] = RtfToken.Dbch;
        }

        private RtfToken GetToken(string lexeme)
        {
            // Hashtable matches string keys exactly, so \B gives Unknow rather than B.
            if (tokens.Contains(lexeme))
                return (RtfToken)tokens[lexeme];
            else     // Неизвестная или неподдерживаемая команда r
                return RtfToken.Unknow;
        }

        private bool IsSpecialChar(char character)
        {
            return (
                character == '{' ||
                character == '}' ||
                character == '\\');
        }

        private bool IsSplitter(char character)
        {
            return (
                character == ' ' || // Пробел
                character == '\n' || // Символ конца строки
                character == '\r' || // Символ конца строки
                character == '\t'
                );
        }

        private bool IsHexDigit(char character)
        {
            string lst_Hex_Digits = @"abcdefABCDEF";
            return Char.IsDigit(character) || (lst_Hex_Digits.IndexOf(character) != -1);
        }

        /// <summary>
        /// Получает команду управления и, возможно, параметр к командагде r.
        /// </summary>
        /// <param name="lex">Хранилище для получаемой команды.</param>
        /// <param name="number">Хранилище для параметра команды.</param>
        /// <returns>Токен устройства управления RTF или Unknown для неизвестной или неподдерживаемой команды.</returns>
        RtfToken ScanTag(StringBuilder lex, out int number)
        {
            // Stays Int32.MinValue unless digits follow the word.
            number = NotActualNumberValue;

            RtfToken result = RtfToken.Unknow;

            if (position < length)
            {
                // Letters are read up to a digit, whitespace, brace, backslash, ';' or '-', so
                // "\fs24" stops after "fs".
                if (buffer[position] != '\'')
                {
                    // Произвести считывание разбора и сохранить команду в Lexeme.
                    while (position < length && !Char.IsDigit(buffer[position]) &&
                        !IsSplitter(buffer[position]) && !IsSpecialChar(buffer[position])
                        && buffer[position] != ';'
                        && buffer[position] != '-')
                    {
                        lex.Append(buffer[position++]); //Сохраняем только команды, без параметров.

                    }

                    // Для для проверки на наличие команда в списке поддерживаемых команд.
                    result = GetToken(lex.ToString());

                    // A minus sign before the digits makes the parameter negative; \li-720 gives -720.
                    bool negative = false;
                    // A single '-' right after the word makes the parameter negative.
                    if (position < length && buffer[position] == '-')
                    {
                        negative = true;
                        position++;
                    }

                    // The digits are appended to lex after the word, so "\fs24" returns lexeme
                    // "fs24"; temp_pos marks where the digits begin.
                    int temp_pos = lex.Length;
                    while (position < length && Char.IsDigit(buffer[position]))
                    {
                        lex.Append(buffer[position++]); //Сохраняем параметр команды.
                    }

                    // One space, tab or line break after the word is its delimiter and is dropped;
                    // a second one is read as text.
                    if (position < length && IsSplitter(buffer[position]))
                        position++;

                    string number_str = lex.ToString(temp_pos, lex.Length - temp_pos);

                    // Если параметр команды слишком во избежания его переполнения ограничиваем его до 8. см. 2.6 RTF FORMAT
                    if (number_str.Length > 8) number_str = number_str.Substring(0, 8);

                    // Since at most 8 digits are kept, Int32.Parse cannot overflow here.
                    if (number_str.Length > 0)
                        number = negative ? -Int32.Parse(number_str) : Int32.Parse(number_str);
                }
                else
                {
                    // \' is followed by at most two hex digits: "\'e9" gives lexeme "'e9" and
                    // number 233, and a third hex character is left to be read as text.
                    result = RtfToken.AnsiSymbol;

                    lex.Append(buffer[position++]);

                    int temp_pos = position;
                    while (position < length && IsHexDigit(buffer[position]) && (position - temp_pos) < 2)
                    {
                        lex.Append(buffer[position++]);
                    }

                    // Index 1 skips the apostrophe; with no hex digits the number stays
                    // Int32.MinValue.
                    string number_str = lex.ToString(1, lex.Length - 1);

                    if (number_str.Length > 8) number_str = number_str.Substring(0, 8);

                    if (number_str.Length > 0)
                        number = Int32.Parse(number_str, NumberStyles.HexNumber);    
                }
            }
            return result;
        }

        private void ScanText(StringBuilder lex)
        {
            // Text runs up to a brace, a backslash or ';', and keeps its spaces.
            while (position < length &&
                !IsSpecialChar(buffer[position]) &&
                buffer[position] != ';')
            {
                lex.Append(buffer[position++]);
            }
            // CR and LF are removed from the whole run, and sb holds only this run because Scan
            // creates it fresh.
            lex.Replace("\n", "").Replace("\r", "");
        }

        public void BackStep()
        {
            // Rewinds to oldPosition; any ignorable groups before the token are simply skipped
            // again on the next Scan.
            position = oldPosition;
        }

        public void Reset()
        {
            position = 0;
            oldPosition = 0;
        }

        /// <summary>
        /// Метод, реализующий обычное сканирование.
        /// </summary>
        /// <param name="lexeme">Производимая лексема.</param>
        /// <param name="number">Целочисленный параметр, поставляемый с токеном.</param>
        /// <returns>Токен RTF или EndOfText когда весь файл был проанализирован.</returns>
        public RtfToken Scan(out string lexeme, out int number)
        {
            // Saved before ignorable groups are skipped, so BackStep also rewinds over them.
            oldPosition = position;
            number = NotActualNumberValue;
            RtfToken result = RtfToken.EndOfText;
            StringBuilder sb = new StringBuilder();

            // пропуск игнорируемых блоков {\*\...}
            bool isBlockExist = true;

            // Repeats so that several {\*\...} groups in a row are all skipped; nested braces are
            // counted, and a group with no closing brace consumes the rest of the input.
            while (isBlockExist)
            {
                isBlockExist = false;
                // The four-character prefix {\*\ has to fit before position and length are
                // compared.
                if (position + 3 < length)
                {
                    if (buffer[position] == '{' && buffer[position + 1] == '\\' &&
                                     buffer[position + 2] == '*' && buffer[position + 3] == '\\')
                    {
                        int subdepth = 1;
                        position += 4;
                        while (subdepth > 0 && position < length)
                        {
                            isBlockExist = true;
                            if (buffer[position] == '{')
                                subdepth++;
                            else
                                if (buffer[position] == '}')
                                    subdepth--;
                            position++;
                        }
                    }
                }
            }

            // Past the end, EndOfText is returned with an empty lexeme.
            if (position < length)
            {
                switch (buffer[position])
                {
                    case '{':
                        // начало подгруппы
                        result = RtfToken.OpeningBraket;
                        lexeme = buffer[position++].ToString();
                        break;
                    case '}':
                        // конец подгруппы
                        result = RtfToken.ClosingBraket;
                        sb.Append(buffer[position++]);
                        break;
                    case '\\':    // начало управляющей последовательности или \' в случае ANSI Symbol
                        position++;
                        // \{, \} and \\ come back as one-character Text tokens holding the escaped
                        // character.
                        if (IsSpecialChar(buffer[position]))    // '\{', '\}' или '\\'
                        {
                            sb.Append(buffer[position++]);
                            result = RtfToken.Text;
                        }
                        else
                        {
                            result = ScanTag(sb, out number);                           
                        }
                        break;
                    case ';':
                        // Semicolon is its own token so that the colour and font table readers can
                        // see where each entry ends.
                        result = RtfToken.Semicolon;
                        sb.Append(buffer[position++]);
                        break;
                    default: // прочитанный символ - текст.
                        result = RtfToken.Text;
                        ScanText(sb);
                        break;
                }
            }

            lexeme = sb.ToString();
            return result;
        }
    }
}
