/*
 * Splits a character buffer into HTML tokens, switching between text mode and tag mode through
 * isInTag. Outside a tag it returns text with whitespace collapsed and entities replaced, or
 * switches to tag mode at a '<' that starts a tag. Inside a tag it returns attribute names, '='
 * and values until '>'. Scan saves the position and mode before each token so that BackStep can
 * undo exactly one. Tag names and attribute names are upper-cased, while text and values keep
 * their case.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace GarteTo.Framework.Text
{
	/// <exclude />
	public enum HtmlToken
	{
		/// <exclude />
		EndOfText = 0,
		/// <exclude />
		OpeningTag = 1,
		/// <exclude />
		ClosingTag = 2,
		/// <exclude />
		Text = 3,
		/// <exclude />
		Identificator = 10,
		/// <exclude />
		Equality = 11,
		/// <exclude />
		Value = 12
	};

	/// <exclude />
	[ExcludeDocumentation]
	public class HtmlScaner
	{
		private char[] buffer;
		private int length;
		private bool isInTag = false;
		private int position = 0;
		/// <summary>
		/// True when the last text token ended in a space, so that the next text token drops its
		/// leading space and no double space forms across a tag.
		/// </summary>
		private bool isBlankInPreviousText;

		/// <summary>
		/// The length is clamped to the buffer size.
		/// </summary>
		public HtmlScaner(char[] buffer, int length)
		{
			this.buffer = buffer;
			if (buffer.Length < length) this.length = buffer.Length;
			else this.length = length;
			Reset();
		}

		public HtmlScaner(char[] buffer)
			: this(buffer, buffer.Length)
		{
		}

		public void Reset()
		{
			position = 0;
			isInTag = false;
			oldPosition = 0;
			oldIsInTag = false;
		}

		public int Position
		{
			get { return position; }
		}

		private int oldPosition = 0;

		private bool oldIsInTag = false;

		public HtmlToken Scan(out string lexeme)
		{
			// A token found through a recursive Scan overwrites these, so BackStep then returns to
			// the start of that inner token.
			oldPosition = position;
			oldIsInTag = isInTag;
			StringBuilder lexem = new StringBuilder();
			HtmlToken token = HtmlToken.EndOfText;
			if (position < length)
			{
				if (isInTag) token = InTagScan(lexem);
				else token = OutTagScan(lexem);
			}
			lexeme = lexem.ToString();
			if (token == HtmlToken.OpeningTag || token == HtmlToken.ClosingTag || token == HtmlToken.Identificator) lexeme = lexeme.ToUpperInvariant();
			return token;
		}

		public void BackStep()
		{
			position = oldPosition;
			isInTag = oldIsInTag;
		}

		private void WordParse(StringBuilder lexeme)
		{
			// Stops before whitespace or any of = > < /, leaving that character unread.
			while (position < length && buffer[position] != ' ' && buffer[position] != '\n' && buffer[position] != '\r' &&
				buffer[position] != '\t' && buffer[position] != '=' && buffer[position] != '>' && buffer[position] != '<' &&
				buffer[position] != '/') lexeme.Append(buffer[position++]);
		}

		private HtmlToken InTagScan(StringBuilder lexeme)
		{
			HtmlToken token = HtmlToken.EndOfText;
			if (buffer[position] == '<')
			{
				position++;
				if (position < length && buffer[position] == '/')
				{
					token = HtmlToken.ClosingTag;
					position++;
					WordParse(lexeme);
					while (position < length && buffer[position++] != '>') ;
					isInTag = false;
				}
				else
				{
					token = HtmlToken.OpeningTag;
					WordParse(lexeme);
					// Skips one space after the name. A following '/' marks a self-closing tag
					// such as <br /> or <br/>, which is consumed through '>' and leaves tag mode.
					if (position < length && buffer[position] == ' ')
						while (position < length && buffer[position++] != ' ') ;
					if (position < length && buffer[position] == '/')
					{
						while (position < length && buffer[position++] != '>') ;
						isInTag = false;
					}
				}
			}
			else
			{
				while (position < length && (buffer[position] == ' ' || buffer[position] == '/' ||
					buffer[position] == '\n' || buffer[position] == '\r' || buffer[position] == '\t')) position++;
				if (length > position)
				{
					// The tag ends here, and the token after it is scanned at once and returned in
					// place of the '>'.
					if (buffer[position] == '>')
					{
						position++;
						isInTag = false;
						string lexs = string.Empty;
						token = Scan(out lexs);
						lexeme.Append(lexs);
					}
					else if (buffer[position] == '=')
					{
						lexeme.Append(buffer[position++]);
						token = HtmlToken.Equality;
					}
					else if (Char.IsLetter(buffer[position]))
					{
						WordParse(lexeme);
						token = HtmlToken.Identificator;
					}
					else
					{
						// A quoted value runs to the matching quote, which is skipped. Other
						// values such as #FF0000 or 12 run to the next delimiter.
						char quot = buffer[position];
						if (quot == '\'' || quot == '"')
						{
							position++;
							while (position < length && buffer[position] != quot) lexeme.Append(buffer[position++]);
							position++;
						}
						else WordParse(lexeme);
						token = HtmlToken.Value;
					}
				}
			}
			return token;
		}

		private HtmlToken OutTagScan(StringBuilder lexeme)
		{
			HtmlToken token = HtmlToken.Text;
			while (position < length)
			{
				if (buffer[position] == '<')
				{
					// Comments are skipped with their contents, and scanning continues.
					if (position < length - 4 && buffer[position + 1] == '!' && buffer[position + 2] == '-' && buffer[position + 3] == '-')
					{
						while (position < length - 3 && !(buffer[position] == '-' && buffer[position + 1] == '-' && buffer[position + 2] == '>')) position++;
						position += 3;
					}
					else
					{
						// Text already read is returned first, and the '<' is read again by the
						// next Scan.
						if (lexeme.Length > 0)
							break;
						// Only a letter or '/' after '<' starts a tag; otherwise the '<' is kept
						// as text.
						if (position < length - 1 && (Char.IsLetter(buffer[position + 1]) || buffer[position + 1] == '/'))
						{
							isInTag = true;
							string lexs = string.Empty;
							token = Scan(out lexs);
							lexeme.Append(lexs);
							break;
						}
						else
							lexeme.Append(buffer[position++]);
					}
				}
				else
				{
					while (position < length && buffer[position] != '<') lexeme.Append(buffer[position++]);
				}
			}
			if (token == HtmlToken.Text)
				TextPrepare(lexeme);
			return token;
		}

		private bool IsSplitChar(char c)
		{
			return c == ' ' || c == '\n' || c == '\r' || c == '\t';
		}

		private void RemoveSplitChar(StringBuilder str, int startIndex)
		{
			int i = startIndex;
			while (i < str.Length && IsSplitChar(str[i]))
				i++;
			str.Remove(startIndex, i - startIndex);
		}

		/// <summary>
		/// The entity name ends at ';', whitespace or another '&amp;' and is compared upper-cased,
		/// so "&amp;Amp;" also gives '&amp;'. Unknown names, and a '#' with no digits, leave the
		/// text unchanged.
		/// </summary>
		private void ReplaceSpecialCharacter(StringBuilder str, int startIndex)
		{
			if (str[startIndex] == '&')
			{
				int endIndex = startIndex + 1;
				while (endIndex < str.Length && str[endIndex] != ';' && !IsSplitChar(str[endIndex]) && str[endIndex] != '&')
					endIndex++;
				string specChar = str.ToString(startIndex + 1, endIndex - startIndex - 1).ToUpper();
				char c = '\0';
				if (specChar.Length > 0 && specChar[0] == '#')
				{
					int digitEndIndex = 1;
					while (digitEndIndex < specChar.Length && Char.IsDigit(specChar[digitEndIndex]))
						digitEndIndex++;
					if (digitEndIndex > 1)
					{
						int number = int.Parse(specChar.Substring(1, digitEndIndex - 1));
						// Numeric entities are decimal only, so "&#65;" gives 'A' and a hex form
						// like "&#x41;" is left unchanged.
						c = (char)(number % UInt16.MaxValue);
					}
					else
						return;
				}
				else
					switch (specChar)
					{
						case "AMP":
							c = '&';
							break;
						case "LT":
							c = '<';
							break;
						case "GT":
							c = '>';
							break;
						case "RT":
							c = '>';
							break;
						case "NBSP":
							c = ' ';
							break;
						case "COPY":
							c = '©';
							break;
						case "SHY":
							c = '-';
							break;
						default:
							return;
					}
				str.Remove(startIndex, specChar.Length + 1);
				// The ';' is optional, so "&amp" and "&amp;" both give '&'.
				if (startIndex < str.Length && str[startIndex] == ';')
					str.Remove(startIndex, 1);
				str.Insert(startIndex, c);
			}

		}

		/// <summary>
		/// Carriage returns are removed, each run of non-newline whitespace becomes one space, and
		/// newlines are kept: "a \t\r\nb" becomes "a \nb".
		/// </summary>
		private void TextPrepare(StringBuilder lexeme)
		{
			int i = 0;
			lexeme.Replace("\r", "");
			bool needSpace = false;
			while (i < lexeme.Length)
			{
				if (char.IsWhiteSpace(lexeme[i]) || lexeme[i] == '\t')
				{
					if (lexeme[i] != '\n')
					{
						lexeme.Remove(i, 1);
						needSpace = true;
						continue;
					}
				}
				if (needSpace) lexeme.Insert(i, ' ');
				needSpace = false;
				i++;
			}
			if (needSpace) lexeme.Insert(i, ' ');
			if (lexeme.Length > 0 && lexeme[0] == ' ' && isBlankInPreviousText) lexeme.Remove(0, 1);
			isBlankInPreviousText = false;
			if (lexeme.Length > 0 && (lexeme[lexeme.Length - 1] == ' ')) isBlankInPreviousText = true;
			i = 0;
			// Entities are replaced after spaces are collapsed, so "&nbsp;" spaces survive
			// collapsing.
			while (i < lexeme.Length)
			{
				if (lexeme[i] == '&')
					ReplaceSpecialCharacter(lexeme, i);
				// The inserted character is stepped over, so "&amp;lt;" becomes "&lt;" rather than
				// '<'.
				i++;
			}
		}
	}
}
