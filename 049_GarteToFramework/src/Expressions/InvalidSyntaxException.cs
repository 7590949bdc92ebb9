/*
 * Exception for a syntax error that records the position where it was found; the parameterless
 * constructor leaves the position at 0.
 */
using System;


namespace GarteTo.Framework.Expressions
{
	[ExcludeDocumentation]
	[Serializable]
	public class InvalidSyntaxException : Exception
	{
		private int position;

		public InvalidSyntaxException() : base()
		{
			position = 0;
		}

		public InvalidSyntaxException(string message, int position) : base(message)
		{
			this.position = position;
		}

		public int Position
		{
			get{return position;}
		}
	}
}
