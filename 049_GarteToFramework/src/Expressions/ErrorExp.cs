/*
 * Marks an error inside an expression tree by its message and position; evaluating or translating
 * the node throws an InvalidExpressionException built from both, so the error only surfaces when
 * this node is reached.
 */
namespace GarteTo.Framework.Expressions
{
	[ExcludeDocumentation]
	public class ErrorExp : AtomExp
	{
		private string errorMessage;
		private int errorPosition;

		public ErrorExp(string errorMessage, int errorPosition)
		{
			this.errorMessage = errorMessage;
			this.errorPosition = errorPosition;
		}

		public string ErrorMessage
		{
			get{return errorMessage;}
		}

		public int ErrorPosition
		{
			get{return errorPosition;}
		}

		public override object Evaluate(IExpressionSite site)
		{
			throw ExpressionExceptionBuilder.InvalidExpression(this.ErrorPosition, ErrorMessage);
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			throw ExpressionExceptionBuilder.InvalidExpression(this.ErrorPosition, ErrorMessage);
		}

	}


}
