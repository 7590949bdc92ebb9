using System;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// Logical or; the right operand is evaluated only when the left one is false.
	/// </summary>
	[ExcludeDocumentation]
	public class OrOperatorExp : OperatorExp
	{
		public OrOperatorExp(AtomExp arg1, AtomExp arg2) : base(arg1, arg2)
		{
		}

		public override object Evaluate(IExpressionSite site)
		{
			if(Arg1 == null || Arg2 == null)
				throw ExpressionExceptionBuilder.ValueCanNotBeNull();
			if((bool)CastType(Arg1.Evaluate(site), typeof(bool)))
				return true;
			return (bool)CastType(Arg2.Evaluate(site), typeof(bool));
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			return "(" + Arg1.TranslateToJS(site) + "||" + Arg2.TranslateToJS(site) + ")";
		}
	}
}
