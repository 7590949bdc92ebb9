/*
 * Kinds of script text a parser can work on: a class body, a method body or an expression.
 */
using GarteTo.Framework.Drawing.Design;

namespace GarteTo.Reporting.DOM.Design
{
	public enum ScriptParserType
	{
		ClassBody,
		MethodBody,
		Expression
	}
}
