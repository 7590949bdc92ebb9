using System;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// Logical and; the right operand is evaluated only when the left one is true.
	/// </summary>
	[ExcludeDocumentation]
	public class AndOperatorExp : OperatorExp
	{
		public AndOperatorExp(AtomExp arg1, AtomExp arg2) : base(arg1, arg2)
		{
		}

		public override object Evaluate(IExpressionSite site)
		{
			if(Arg1 == null || Arg2 == null)
				throw ExpressionExceptionBuilder.ValueCanNotBeNull();
			if(!(bool)CastType(Arg1.Evaluate(site), typeof(bool)))
				return false;
			return (bool)CastType(Arg2.Evaluate(site), typeof(bool));
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			return "(" + Arg1.TranslateToJS(site) + "&&" + Arg2.TranslateToJS(site) + ")";
		}
	}
}
