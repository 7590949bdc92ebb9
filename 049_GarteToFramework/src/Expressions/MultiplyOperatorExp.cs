using System;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// Multiplication node; a Vector on the left is multiplied component-wise by a number, otherwise both sides are treated as doubles.
	/// </summary>
	[ExcludeDocumentation]
	public class MultiplyOperatorExp : OperatorExp
	{
		public MultiplyOperatorExp(AtomExp arg1, AtomExp arg2) : base(arg1, arg2)
		{
		}

		public override object Evaluate(IExpressionSite site)
		{
			if(Arg1 == null || Arg2 == null)
				throw ExpressionExceptionBuilder.ValueCanNotBeNull();
			object arg1Value = Arg1.Evaluate(site);
			object arg2Value = Arg2.Evaluate(site);
			if(arg1Value != null && arg1Value.GetType() == typeof(Vector))
				return (Vector)arg1Value * (double)CastType(arg2Value, typeof(double));
			return (double)CastType(arg1Value, typeof(double)) * (double)CastType(arg2Value, typeof(double));
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			if(Arg1.Evaluate(site) is Vector)
				return "(" + Arg1.TranslateToJS(site) + ".multiplyByNumber(" + Arg2.TranslateToJS(site) + "))";
			return "(" + Arg1.TranslateToJS(site) + "*" + Arg2.TranslateToJS(site) + ")";
		}
	}
}
