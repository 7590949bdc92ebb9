using System;
using System.Collections;
using GarteTo.Framework.Logging;
using GarteTo.Framework.Drawing;
using System.Globalization;

namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// Syntax parser of mathematical expressions.
	/// </summary>
	[ExcludeDocumentation]
	public class Parser
	{
		/// <summary>
		/// Created for each Parse call and cleared in its finally block, so one instance must not
		/// parse two texts at once.
		/// </summary>
		private Scaner scaner;

		/// <summary>
		/// Primary: bracketed expression, literal, or member. A bracketed expression may be
		/// followed by member access, so "(a).b" is accepted.
		/// </summary>
		private AtomExp T7()
		{
			Lexeme lex = scaner.Scan ();
			switch (lex.Token)
			{
				case Token.OpeningRoundBracket:
					AtomExp exp = V ();
					lex = scaner.Scan ();
					if (lex.Token != Token.ClosingRoundBracket)
						throw ExpressionExceptionBuilder.Expected (scaner.Position,")");
					return MememerTail (exp);
				case Token.True:
					return new ConstExp(true); 
				case Token.Null:
					return new ConstExp(null); 
				case Token.False:
					return new ConstExp(false); 
				case Token.String:
					// Strips the first and last character, the quotes the scanner guaranteed are
					// present.
					return new ConstExp(lex.Text.Substring (1, lex.Text.Length - 2));
				case Token.Number:
					return new ConstExp(ToDouble (lex.Text));
				default:
					// Pushes the lexeme back so Member sees the identifier or square bracket
					// itself.
					scaner.Back ();
					return Member ();
			}
			
		}
				/// <summary>
				/// Numbers may carry a two-letter length unit and are converted to the internal
				/// unit. For example "10mm" parses 10 and converts it from millimeters; a bare "10"
				/// is taken as already internal.
				/// </summary>
				private double ToDouble (string source)
		{
			Unit sourceUnit = Unit.InternalUnit;
			// Length must exceed 2, so a two-character text such as "12" is never mistaken for a
			// suffix.
			if (source.Length > 2)
			{
				string suffix = source.Substring (source.Length - 2, 2);
				switch (suffix)
				{
					case "in": sourceUnit = Unit.Inch; break;
					case "mm": sourceUnit = Unit.Millimeter; break;
					case "cm": sourceUnit = Unit.Centimeter; break;
					case "pt": sourceUnit = Unit.Point; break;
					case "px": sourceUnit = Unit.Pixel; break;
				}
			}
			if (!sourceUnit.Equals(Unit.InternalUnit))
			{
				// Invariant culture keeps '.' as the decimal separator whatever the current
				// culture is.
				double val = double.Parse(source.Substring(0, source.Length - 2), CultureInfo.InvariantCulture);
				return Unit.Convert(val, sourceUnit, Unit.InternalUnit);
			}
			else
				return double.Parse(source, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Identifier (a function call or object reference) or a two-element vector "[a, b]", then
		/// any dotted tail.
		/// </summary>
		private AtomExp Member ()
		{
			AtomExp exp = null;
			Lexeme lex = scaner.Scan ();
			if (lex.Token == Token.Identifier)
			{
				string name = lex.Text;
				lex = scaner.Scan ();
				if (lex.Token == Token.OpeningRoundBracket)
				{
					exp = new FunctionCallExp (name, Args ());
					lex = scaner.Scan ();
					if (lex.Token != Token.ClosingRoundBracket)
						throw ExpressionExceptionBuilder.Expected (scaner.Position,")");
				}
				else
				{
					// The lexeme after the name was not '(' so it is returned to the scanner.
					scaner.Back ();
					exp = new ObjectRefExp (name);
				}
			}
			else if (lex.Token == Token.OpeningSquareBracket)
			{
				AtomExp exp1 = V ();
				lex = scaner.Scan ();
				if (lex.Token != Token.Comma)
					throw ExpressionExceptionBuilder.Expected (scaner.Position,",");
				AtomExp exp2 = V ();
					
				lex = scaner.Scan ();
				if (lex.Token != Token.ClosingSquareBracket)
					throw ExpressionExceptionBuilder.Expected (scaner.Position,"]");
				exp = new VectorExp (exp1, exp2);
			}
			else
				throw ExpressionExceptionBuilder.ObjectOrFunctionExpected (scaner.Position);

			return MememerTail (exp);
		}

		/// <summary>
		/// Folds chained ".name" and ".name(args)" left to right, so "a.b.c" becomes a property of
		/// a property.
		/// </summary>
		private AtomExp MememerTail (AtomExp obj)
		{
			Lexeme lex = scaner.Scan ();
			AtomExp exp = obj;
			while (lex.Token == Token.Dot)
			{
				lex = scaner.Scan ();
				if (lex.Token != Token.Identifier)
					throw ExpressionExceptionBuilder.IdentifierExpected (scaner.Position);
				string name = lex.Text;
				lex = scaner.Scan ();
				if (lex.Token == Token.OpeningRoundBracket)
				{
					exp = new MethodCallExp (exp, name, Args ());
					lex = scaner.Scan ();
					if (lex.Token != Token.ClosingRoundBracket)
						throw ExpressionExceptionBuilder.Expected (scaner.Position,")");
				}
				else
				{
					scaner.Back ();
					exp = new PropertyRefExp (exp, name);
				}		
				// Reads ahead to test for another dot; the final non-dot lexeme is pushed back
				// after the loop.
				lex = scaner.Scan ();
			}
			scaner.Back ();
			return exp;
		}

		/// <summary>
		/// Returns an empty array for "()". Arguments are separated by commas; the caller checks
		/// the closing bracket.
		/// </summary>
		private AtomExp[] Args ()
		{
			AtomExp[] res = new AtomExp[0];
			
			Lexeme lex = scaner.Scan ();
			// Peeks only; the closing bracket is left for the caller to consume.
			scaner.Back ();
			if (lex.Token != Token.ClosingRoundBracket)
			{
				ArrayList list = new ArrayList ();
				bool repeat = false;
				do
				{
					repeat = false;
					list.Add (V ());

					lex = scaner.Scan ();
					if (lex.Token == Token.Comma)
						repeat = true;
					else
						scaner.Back ();
				} while (repeat);
				res = new AtomExp[list.Count];
				for (int i = 0; i < list.Count; i++)
					res[i] = (AtomExp)list[i];
			}
			return res;
		}

		/// <summary>
		/// Grammar levels from loosest to tightest: or, and, equality, comparison, additive,
		/// multiplicative, unary. Each Tn parses one level and its Vn folds the operators of that
		/// level.
		/// </summary>
		private AtomExp V ()
		{
			AtomExp exp = T1 ();
			return V1 (exp);
		}

		private AtomExp T1 ()
		{
			AtomExp exp = T2 ();
			return V2 (exp);
		}

		private AtomExp V1 (AtomExp t1)
		{
			Lexeme lex = scaner.Scan ();
			if (lex.Token == Token.Or)
				return V1 (new OrOperatorExp (t1, T1 ()));
			else
				scaner.Back ();
			return t1;
		}

		private AtomExp T2 ()
		{
			AtomExp exp = T3 ();
			return V3 (exp);
		}

		private AtomExp V2 (AtomExp t2)
		{
			Lexeme lex = scaner.Scan ();
			if (lex.Token == Token.And)
				return V2 (new AndOperatorExp (t2, T2 ()));
			else
				scaner.Back ();
			return t2;
		}

		private AtomExp T3 ()
		{
			AtomExp exp = T4 ();
			return V4 (exp);
		}

		private AtomExp V3 (AtomExp t3)
		{
			Lexeme lex = scaner.Scan ();
			if (lex.Token == Token.Equals)
				return V3 (new EqualsOperatorExp (t3, T3 ()));
			else
				if (lex.Token == Token.NotEquals)
				return V3 (new NotEqualsOperatorExp (t3, T3 ()));
			else
				scaner.Back ();
			return t3;
		}

		private AtomExp T4 ()
		{
			AtomExp exp = T5 ();
			return V5 (exp);
		}

		private AtomExp V4 (AtomExp t4)
		{
			Lexeme lex = scaner.Scan ();
			if (lex.Token == Token.Less)
				return V4 (new LessOperatorExp (t4, T4 ()));
			else
				if (lex.Token == Token.LessEquals)
				return V4 (new LessEqualsOperatorExp (t4, T4 ()));
			else
				if (lex.Token == Token.Greater)
				return V4 (new GreaterOperatorExp (t4, T4 ()));
			else
				if (lex.Token == Token.GreaterEquals)
				return V4 (new GreaterEqualsOperatorExp (t4, T4 ()));
			else
				scaner.Back ();
			return t4;
		}

		private AtomExp T5 ()
		{
			AtomExp exp = T6 ();
			return V6 (exp);
		}

		private AtomExp V5 (AtomExp t5)
		{
			Lexeme lex = scaner.Scan ();
			if (lex.Token == Token.Plus)
				return V5 (new PlusOperatorExp (t5, T5 ()));
			else
				if (lex.Token == Token.Minus) 
				return V5 (new MinusOperatorExp (t5, T5 ()));
			else
				if (lex.Token == Token.Concat)
				return V5 (new ConcatOperatorExp (t5, T5 ()));
			else
				scaner.Back ();
			return t5;
		}

		/// <summary>
		/// Unary operators bind tighter than '*', and each applies to a single primary, so "--x" is
		/// not accepted.
		/// </summary>
		private AtomExp T6 ()
		{
			Lexeme lex = scaner.Scan ();
			if (lex.Token == Token.Minus)
				return new UnaryMinusOperatorExp (T7 ());
			if (lex.Token == Token.Plus)
				return T7 ();
			if (lex.Token == Token.Not)
				return new NotOperatorExp (T7 ());
			scaner.Back ();
			return T7 ();
		}

		private AtomExp V6 (AtomExp t6)
		{
			Lexeme lex = scaner.Scan ();
			if (lex.Token == Token.Multiply)
				return V6 (new MultiplyOperatorExp (t6, T6 ()));
			else
				if (lex.Token == Token.Divide)
				return V6 (new DivideOperatorExp (t6, T6 ()));
			else
				if (lex.Token == Token.Mod)
				return V6 (new ModOperatorExp (t6, T6 ()));
			else
				scaner.Back ();
			return t6;
		}

		///<summary>Process expression </summary>
		public AtomExp Parse (string text)
		{
                        AtomExp root = null;
			// Only an exactly empty string gives this error; whitespace alone reaches the scanner.
			if (text == string.Empty)
				return new ErrorExp ("Script empty", 0);
			
			scaner = new Scaner (text);
			try
			{
				root = V ();
				// After a complete expression, any leftover input is a syntax error, for example
				// "1 2".
				if(!scaner.IsScaned())
                                {
				    throw ExpressionExceptionBuilder.SyntaxError (scaner.Position);
                                }
                        }
			catch (InvalidSyntaxException e)
			{
                                root = new ErrorExp ( e.Message, e.Position);
			}
			finally
			{
			scaner = null;
			}
			return root;
		}
	}

}
