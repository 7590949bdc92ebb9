/*
 * Splits expression text into lexemes on demand for the parser. Each Scan records where it
 * started, skips blanks and reads one lexeme, so Back can rewind exactly one Scan; this is the
 * parser's only lookahead. ScanLexeme dispatches on the first character to operators, brackets,
 * quoted strings, numbers with an optional unit suffix, and identifiers or case-insensitive
 * keywords. Past the end, Scan keeps returning ScanEnd with empty text.
 */
using System;

namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// Pairs a token kind with its text: strings keep their quotes, numbers keep any unit suffix,
	/// and $'...' identifiers hold the unquoted name.
	/// </summary>
	[ExcludeDocumentation]
	public struct Lexeme
	{
		private Token token;
		private string text;

		public Lexeme (Token token, string text)
		{
			this.token = token;
			this.text = text;
		}

			///<summary>Lexeme type</summary>
		public Token Token
		{
			get
			{
				return token;
			}
		}

		///<summary>Lexeme text.</summary>
		public string Text
		{
			get
			{
				return text;
			}
		}
	}
	 
	[ExcludeDocumentation]
	public class Scaner
	{

		public Scaner (string text)
		{
			this.text = text;
		}

		public string Text
		{
			get
			{
				return text;
			}
		}

		public int Position
		{
			get
			{
				return position;
			}
		}
		
		/// <summary>
		/// True when only blanks remain; because it scans and rewinds, a Back afterwards cannot
		/// undo an earlier Scan.
		/// </summary>
		public bool IsScaned()
		{
            bool res= Scan().Token == Token.ScanEnd;
			Back();
			return res;
		}

		/// <summary>
		/// Сторона сканера - возвращает и удаляет из стека следующую лексему.
		/// Позиция сканирования продвигается вперед.
		/// </summary>
		public Lexeme Scan ()
		{
			// Recorded before blanks are skipped, so Back also restores any leading whitespace.
			oldPosition = Position;
			Lexeme res = new Lexeme( Token.ScanEnd, "");

			if (position < this.Text.Length)
			{
				res = ScanLexeme ();
			}
			return res;
		}

		/// <summary>
		/// Сторона сканера - возвращает в стек последнюю удаленную лексему.
		/// Позиция сканирования перемещается в точку после предыдущей лексемы.
		/// </summary>
		public void Back ()
		{
			// Only one level of undo: a second Back without an intervening Scan changes nothing.
			position = oldPosition;
		}

		/// <summary>
		/// Продвигается по разделителям.
		/// </summary>
		void PassSplitters ()
		{			
			// Only space, newline, carriage return and tab separate lexemes; other whitespace
			// characters reach the invalid-symbol error.
			while ((position < this.Text.Length) && ((text[position] == ' ') || (text[position] == '\n') || (text[position] == '\r') || (text[position] == '\t')))
			{
				++position;
			}
		}
		
		/// <summary>
		/// Сканирование лексемы, начиная с позиции.
		/// После сканирования позиция устанавливается в точку после лексемы.
		/// </summary>
		private Lexeme ScanLexeme()
		{
			PassSplitters ();
			string res = "";
			int p = position;
			Token t = Token.ScanEnd;
			if (position < this.Text.Length)
			{
				switch (this.Text[position])
				{					
					case '+':
						++position;
                                                t = Token.Plus;
						break;
					case '-':
						++position;
						t = Token.Minus;
						break;
					case '/':
						++position;
						t = Token.Divide;
						break;
					case '*':
						++position;
						t = Token.Multiply;
						break;
					case '&':
						++position;
						t = Token.Concat;
						break;
					case '<':
						++position;
						if (position < this.Text.Length && this.Text[position] == '=')
						{
							++position;
							t = Token.LessEquals;
						}
						else
							t = Token.Less;
						break;
					case '>':
						++position;
						if (position < this.Text.Length && text[position] == '=')
						{
						    ++position;
							t = Token.GreaterEquals;
						}
						else
							t = Token.Greater;
						break;
					// A lone '!' is not an operator, since negation is the keyword not; for "a !
					// b" the error is raised at position 3, just past the '!'.
					case '!':
						++position;
						if (position < this.Text.Length && this.Text[position] == '=')
						{
						    ++position;
							t = Token.NotEquals;
						}
						else
							throw ExpressionExceptionBuilder.Expected (BackError (), "=");  
						break;
					// Equality is a single '='; "==" scans as two Equals tokens, which the parser
					// rejects.
					case '=':
						++position;
						t = Token.Equals;
						break;
					case '(':
						++position;
						t = Token.OpeningRoundBracket;
						break;
					case ')':
						++position;
						t = Token.ClosingRoundBracket;
						break;
					case '[':
						++position;
						t = Token.OpeningSquareBracket;
						break;
					case ']':
						++position;
						t = Token.ClosingSquareBracket;
						break;
					case '.':
						++position;
						t = Token.Dot;
						break;
					case ',':
						++position;
						t = Token.Comma;
						break;
					// Either quote character opens a string that ends at the next identical
					// character; there are no escapes, and a missing close raises an error at the
					// end of the text.
					case '"':
					case '\'':
						char splitter = this.Text[position];
						++position;
						t = Token.String;
						while ((position < this.Text.Length) && (this.Text[position] != splitter))
						{
							++position;
						}
					
						if (position >= this.Text.Length)
							throw ExpressionExceptionBuilder.Expected (BackError (), splitter.ToString ());
					
							++position;
							break;
					default:
						if (char.IsLetter(this.Text[position]) || (this.Text[position] == '_' || (this.Text[position] == '$')))
						{
							t = ScanIdentifer();
							res = this.Text.Substring (p, position - p);

                                                        // Unwraps the $'...' form and collapses doubled
                                                        // quotes: $'it''s' becomes it's.
                                                        if ( res.Length > 2 && res.Substring(0,2) == "$'"  )
                                                        {
                                                                
                                                                res = res.Substring(2);
								if (res[res.Length - 1] == '\'')
                                                                    res = res.Substring(0, res.Length - 1);
								res = res.Replace("''", "'");
                                                        }

							// Returns early so the unwrapped name is not replaced by the raw
							// substring taken after the switch.
							return new Lexeme(t, res);
							
						}
						else
							if (char.IsNumber (this.Text[position]))
							t = ScanNumber ();
						else
							throw ExpressionExceptionBuilder.InvalidSymbol (BackError (), this.Text[position]);
						break;
				}
				res = this.Text.Substring (p, position - p);
			}
			return new Lexeme (t, res);
		}

		private void ScanDigits ()
		{
			while ((position < this.Text.Length) && char.IsDigit (this.Text[position]))
				++position;
		}

		/// <summary>
		/// Digits, an optional '.' with more digits, then in, cm, mm, pt or px with no boundary
		/// check: "2inch" gives Number "2in" then Identifier "ch", and "1e5" gives Number "1" then
		/// "e5".
		/// </summary>
		private Token ScanNumber ()
		{
			Token res = Token.Number;
			
			ScanDigits ();
			if (position < this.Text.Length )
			{
				if (this.Text[position] == '.')
				{
					++position;
					ScanDigits ();
				}

				if (position + 2 <= this.Text.Length)
				{
					string units = this.Text.Substring (position, 2);
					if (units == "in" || units == "cm" || units == "mm" || units == "pt" ||
						units == "px")
						position += 2;
				}
			}
			return res;
		}


		/// <summary>
		/// Keyword matching lowercases a copy, so AND and True are keywords while the lexeme text
		/// keeps its case; a $'...' name never matches, since its copy includes the quotes.
		/// </summary>
		private Token ScanIdentifer ()
		{
			int p = this.Position;
			Token res = Token.Identifier;
            if (this.Text[position] == '$' && position + 1 < text.Length && text[position + 1] == '\'' )
            {
	            position += 2;
	            while (position < this.Text.Length && (this.Text[position] != '\'' || 
					    (position + 1 < this.Text.Length && this.Text [position + 1] == '\'')) )
				{
					// A doubled quote belongs to the name and is stepped over as a pair; the first
					// single quote ends the name.
					if(this.Text[position] == '\'' && position + 1 < this.Text.Length && this.Text [position + 1] == '\'')
						position += 2;
					else
						position++;
				}

                    if (position < this.Text.Length && this.Text[position] == '\'' )
						position++;
            }
			else
			while((position < this.Text.Length) && (char.IsLetter(this.Text [position]) || char.IsDigit (this.Text[position]) || (this.Text[position] == '_') || (this.Text[position] == '$')))
			{
				position++;
			}
			string tmp = this.Text.Substring (p, this.Position - p).ToLower ();
			switch (tmp)
			{
				case "or": res = Token.Or; break;
				case "and": res = Token.And; break;
				case "not": res = Token.Not; break;
				case "true": res = Token.True; break;
				case "false": res = Token.False; break;
				case "mod": res = Token.Mod; break;
				case "null": res = Token.Null; break;
			}
			return res;
		}

		/// <summary>
		/// Returns the position just after the bad input and rewinds the scanner to where the
		/// failed Scan began.
		/// </summary>
		private int BackError ()
		{
			int res = Position;
			Back ();
			return res;
		}

		private string text;

		private int oldPosition;

		private int position;
	}
}
