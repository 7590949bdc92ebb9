using System;

namespace GarteTo.Framework.Expressions
{
	[ExcludeDocumentation]
	public interface IExpression
	{
		/// <summary>
		/// Evaluates the expression to resultType, looking up names through the site.
		/// </summary>
		object Evaluate(Type resultType, IExpressionSite site);
	}
}
