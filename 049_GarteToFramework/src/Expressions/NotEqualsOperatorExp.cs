using System;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// Inequality node: the negation of <see cref="EqualsOperatorExp"/>.
	/// </summary>
	[ExcludeDocumentation]
	public class NotEqualsOperatorExp : OperatorExp
	{
		public NotEqualsOperatorExp(AtomExp arg1, AtomExp arg2) : base(arg1, arg2)
		{
		}

		public override object Evaluate(IExpressionSite site)
		{
			if(Arg1 == null || Arg2 == null)
				throw ExpressionExceptionBuilder.ValueCanNotBeNull();
			// This negates AreEqual, so != always agrees with EqualsOperatorExp for the same pair
			// of operands.
			return !EqualsOperatorExp.AreEqual(Arg1.Evaluate(site), Arg2.Evaluate(site));
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			return "(" + Arg1.TranslateToJS(site) + "!=" + Arg2.TranslateToJS(site) + ")";
		}
	}
}
