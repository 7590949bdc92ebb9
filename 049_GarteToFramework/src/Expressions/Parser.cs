/*
 * Turns expression text into a tree of AtomExp nodes by recursive descent. Parse creates a Scaner
 * over the text, descends from OrExpression through the precedence levels down to UnaryExpression
 * and PrimaryExpression, and then requires the rest of the text to be blank, turning an
 * InvalidSyntaxException from any level into an ErrorExp. Every method shares the scaner field and
 * peeks ahead by calling Scan then Back, which can undo only the latest Scan. Each Tail method
 * wraps the left operand and recurses, so operators of one level group left to right: "a - b - c"
 * becomes Minus(Minus(a, b), c).
 */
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
		/// Set only while Parse runs and cleared afterwards; as an instance field it prevents one
		/// Parser from running two parses at once.
		/// </summary>
		private Scaner scaner;

		/// <summary>
		/// Only the parenthesized form and members take a .name tail, so a dot after a literal is
		/// left unconsumed and ends in a syntax error.
		/// </summary>
		private AtomExp PrimaryExpression()
		{
			Lexeme lex = scaner.Scan ();
			switch (lex.Token)
			{
				case Token.OpeningRoundBracket:
					AtomExp exp = OrExpression ();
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
					// The scanner keeps both delimiting quotes in the text and guarantees the
					// closing one, so dropping the first and last characters yields the content:
					// 'abc' gives abc.
					return new ConstExp(lex.Text.Substring (1, lex.Text.Length - 2));
				case Token.Number:
					return new ConstExp(ToDouble (lex.Text));
				default:
					scaner.Back ();
					return Member ();
			}
			
		}
				/// <summary>
				/// A number lexeme may end in a two-letter unit suffix; when that unit differs from
				/// the internal unit, "2.5mm" has "2.5" parsed and converted from millimeters.
				/// Lexemes without a known suffix are parsed whole. The scanner requires a leading
				/// digit, so any suffixed lexeme has at least three characters.
				/// </summary>
				private double ToDouble (string source)
		{
			Unit sourceUnit = Unit.InternalUnit;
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
				// Invariant culture makes '.' the decimal separator in every locale, matching the
				// only separator the scanner accepts.
				double val = double.Parse(source.Substring(0, source.Length - 2), CultureInfo.InvariantCulture);
				return Unit.Convert(val, sourceUnit, Unit.InternalUnit);
			}
			else
				return double.Parse(source, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Parses a name, a call "name(args)" or a vector "[x, y]" whose parts are full
		/// expressions, then any member tail.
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
					// The token after the name was not '(', so it is returned to the scanner and
					// the name becomes a plain object reference.
					scaner.Back ();
					exp = new ObjectRefExp (name);
				}
			}
			else if (lex.Token == Token.OpeningSquareBracket)
			{
				AtomExp exp1 = OrExpression ();
				lex = scaner.Scan ();
				if (lex.Token != Token.Comma)
					throw ExpressionExceptionBuilder.Expected (scaner.Position,",");
				AtomExp exp2 = OrExpression ();
					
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
		/// Each ".name" or ".name(args)" wraps what was built so far: "a.b.c(1)" becomes
		/// MethodCallExp(PropertyRefExp(ObjectRefExp(a), b), c, [1]).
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
					// Rewinds the token after the name so the scan at the bottom of the loop reads
					// it again as a possible next dot.
					scaner.Back ();
					exp = new PropertyRefExp (exp, name);
				}		
				lex = scaner.Scan ();
			}
			scaner.Back ();
			return exp;
		}

		/// <summary>
		/// Returns an empty array when the next token is ')'; otherwise collects comma-separated
		/// expressions. The ')' is left for the caller to check, and "f(a,)" fails because ')'
		/// cannot start an expression.
		/// </summary>
		private AtomExp[] Args ()
		{
			AtomExp[] res = new AtomExp[0];
			
			Lexeme lex = scaner.Scan ();
			scaner.Back ();
			if (lex.Token != Token.ClosingRoundBracket)
			{
				ArrayList list = new ArrayList ();
				bool repeat = false;
				do
				{
					repeat = false;
					list.Add (OrExpression ());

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
		/// multiplicative, unary. Each ...Expression method parses one level, and each ...Tail method
		/// folds the operators of its level.
		/// </summary>
		private AtomExp OrExpression ()
		{
			AtomExp exp = AndExpression ();
			return OrTail (exp);
		}

		private AtomExp AndExpression ()
		{
			AtomExp exp = EqualityExpression ();
			return AndTail (exp);
		}

		/// <summary>
		/// The right operand is parsed one level tighter, so "a or b and c" becomes Or(a, And(b,
		/// c)).
		/// </summary>
		private AtomExp OrTail (AtomExp left)
		{
			Lexeme lex = scaner.Scan ();
			if (lex.Token == Token.Or)
				return OrTail (new OrOperatorExp (left, AndExpression ()));
			else
				scaner.Back ();
			return left;
		}

		private AtomExp EqualityExpression ()
		{
			AtomExp exp = ComparisonExpression ();
			return EqualityTail (exp);
		}

		private AtomExp AndTail (AtomExp left)
		{
			Lexeme lex = scaner.Scan ();
			if (lex.Token == Token.And)
				return AndTail (new AndOperatorExp (left, EqualityExpression ()));
			else
				scaner.Back ();
			return left;
		}

		private AtomExp ComparisonExpression ()
		{
			AtomExp exp = AdditiveExpression ();
			return ComparisonTail (exp);
		}

		private AtomExp EqualityTail (AtomExp left)
		{
			Lexeme lex = scaner.Scan ();
			if (lex.Token == Token.Equals)
				return EqualityTail (new EqualsOperatorExp (left, ComparisonExpression ()));
			else
				if (lex.Token == Token.NotEquals)
				return EqualityTail (new NotEqualsOperatorExp (left, ComparisonExpression ()));
			else
				scaner.Back ();
			return left;
		}

		private AtomExp AdditiveExpression ()
		{
			AtomExp exp = MultiplicativeExpression ();
			return AdditiveTail (exp);
		}

		private AtomExp ComparisonTail (AtomExp left)
		{
			Lexeme lex = scaner.Scan ();
			if (lex.Token == Token.Less)
				return ComparisonTail (new LessOperatorExp (left, AdditiveExpression ()));
			else
				if (lex.Token == Token.LessEquals)
				return ComparisonTail (new LessEqualsOperatorExp (left, AdditiveExpression ()));
			else
				if (lex.Token == Token.Greater)
				return ComparisonTail (new GreaterOperatorExp (left, AdditiveExpression ()));
			else
				if (lex.Token == Token.GreaterEquals)
				return ComparisonTail (new GreaterEqualsOperatorExp (left, AdditiveExpression ()));
			else
				scaner.Back ();
			return left;
		}

		private AtomExp MultiplicativeExpression ()
		{
			AtomExp exp = UnaryExpression ();
			return MultiplicativeTail (exp);
		}

		private AtomExp AdditiveTail (AtomExp left)
		{
			Lexeme lex = scaner.Scan ();
			// '&' concatenation shares the additive level, so "a & b + c" becomes Plus(Concat(a,
			// b), c).
			if (lex.Token == Token.Plus)
				return AdditiveTail (new PlusOperatorExp (left, MultiplicativeExpression ()));
			else
				if (lex.Token == Token.Minus) 
				return AdditiveTail (new MinusOperatorExp (left, MultiplicativeExpression ()));
			else
				if (lex.Token == Token.Concat)
				return AdditiveTail (new ConcatOperatorExp (left, MultiplicativeExpression ()));
			else
				scaner.Back ();
			return left;
		}

		/// <summary>
		/// A unary operator applies to a primary expression, not to another unary one, so "--x" and
		/// "not not a" fail. "-a * b" gives Multiply(UnaryMinus(a), b), "not a = b" gives
		/// Equals(Not(a), b), and unary plus returns its operand unchanged.
		/// </summary>
		private AtomExp UnaryExpression ()
		{
			Lexeme lex = scaner.Scan ();
			if (lex.Token == Token.Minus)
				return new UnaryMinusOperatorExp (PrimaryExpression ());
			if (lex.Token == Token.Plus)
				return PrimaryExpression ();
			if (lex.Token == Token.Not)
				return new NotOperatorExp (PrimaryExpression ());
			scaner.Back ();
			return PrimaryExpression ();
		}

		private AtomExp MultiplicativeTail (AtomExp left)
		{
			Lexeme lex = scaner.Scan ();
			if (lex.Token == Token.Multiply)
				return MultiplicativeTail (new MultiplyOperatorExp (left, UnaryExpression ()));
			else
				if (lex.Token == Token.Divide)
				return MultiplicativeTail (new DivideOperatorExp (left, UnaryExpression ()));
			else
				if (lex.Token == Token.Mod)
				return MultiplicativeTail (new ModOperatorExp (left, UnaryExpression ()));
			else
				scaner.Back ();
			return left;
		}

		///<summary>Process expression </summary>
		public AtomExp Parse (string text)
		{
                        AtomExp root = null;
			// An empty string returns an ErrorExp at position 0 without scanning; whitespace-only
			// text goes through the parser and fails there.
			if (text == string.Empty)
				return new ErrorExp ("Script empty", 0);
			
			scaner = new Scaner (text);
			try
			{
				root = OrExpression ();
				// Parsing stops at the first token no rule accepts, so "1 2" parses 1 and then
				// fails this end-of-text check.
				if(!scaner.IsScaned())
                                {
				    throw ExpressionExceptionBuilder.SyntaxError (scaner.Position);
                                }
                        }
			catch (InvalidSyntaxException e)
			{
                                // Only InvalidSyntaxException becomes an ErrorExp; exceptions of
                                // any other type propagate to the caller.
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
