/*
 * Filters by a boolean expression evaluated against the expression site, not against the value
 * passed in. An item is excluded when the expression yields false.
 */
using System;
using GarteTo.Framework.Expressions;

namespace GarteTo.Olap
{
	public class FilterByCondition : IFilter
	{
		private string expression;
		private IExpression expressionObject;

		public FilterByCondition(string expression)
		{
			// Blank or whitespace-only text is rejected before compiling.
			if (expression.Trim().Length == 0) 
			{
				throw OlapExceptionBuilder.EmptyExpression();
			}
			this.expression = expression;
			expressionObject = new Expression(expression);
		}

		public string Expression
		{
			get 
			{
				return this.expression;
			}
		}

		public Boolean IsActive {
			get 
			{
				return true;
			}
		}

		public bool IsFiltered(object value, IExpressionSite site)
		{
			try 
			{
				return ! (bool)expressionObject.Evaluate(typeof(bool), site);
			}
			catch (InvalidExpressionException e) 
			{
				throw OlapExceptionBuilder.FilterError(e.Message, e);
			}
			catch (CalculateException e) 
			{
				throw OlapExceptionBuilder.FilterError(e.Message, e);
			}
		}
	}
}
