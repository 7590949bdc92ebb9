/*
 * Exception carrying only a message, with no position, for an expression found invalid.
 */
using System;

namespace GarteTo.Framework.Expressions
{
	[ExcludeDocumentation]
	[Serializable]
	public class InvalidExpressionException : Exception
	{
		public InvalidExpressionException()
		{}

		public InvalidExpressionException(string message) : base(message)
		{}
	}
}
