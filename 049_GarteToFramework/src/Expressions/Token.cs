/*
 * Enumerates the expression language's tokens: operators, brackets, literals, identifiers, and
 * ScanEnd for the end of input.
 */
using System;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Expressions
{
	[ExcludeDocumentation]
	public enum Token
	{
		Plus, Minus, Divide, Multiply, Mod, Concat, Less, LessEquals, Greater, 
		GreaterEquals, Equals, NotEquals, And, Or, Not, OpeningRoundBracket, ClosingRoundBracket,
		OpeningSquareBracket, ClosingSquareBracket, True, False, Comma, Dot, Identifier, Number, String, Null, ScanEnd
	}
}
