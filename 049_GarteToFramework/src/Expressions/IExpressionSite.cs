using System;

namespace GarteTo.Framework.Expressions
{
	[ExcludeDocumentation]
	public interface IExpressionSite
	{
		/// <summary>
		/// Resolves an identifier used in an expression to an object.
		/// </summary>
		object GetObject(string name);
		/// <summary>
		/// Resolves a function name used in an expression.
		/// </summary>
		IFunction GetFunction(string name);
	}
}
