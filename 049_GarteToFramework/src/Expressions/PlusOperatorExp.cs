using System;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// Addition node; a Vector on the left is added to a vector, otherwise both sides are treated as doubles.
	/// </summary>
	[ExcludeDocumentation]
	public class PlusOperatorExp : OperatorExp
	{
		public PlusOperatorExp(AtomExp arg1, AtomExp arg2) : base(arg1, arg2)
		{
		}

		public override object Evaluate(IExpressionSite site)
		{
			if(Arg1 == null || Arg2 == null)
				throw ExpressionExceptionBuilder.ValueCanNotBeNull();
			object arg1Value = Arg1.Evaluate(site);
			object arg2Value = Arg2.Evaluate(site);
			if(arg1Value != null && arg1Value.GetType() == typeof(Vector))
				return (Vector)arg1Value + (Vector)CastType(arg2Value, typeof(Vector));
			return (double)CastType(arg1Value, typeof(double)) + (double)CastType(arg2Value, typeof(double));
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			// As in DivideOperatorExp, the left operand is evaluated to learn its type.
			if(Arg1.Evaluate(site) is Vector)
				return "(" + Arg1.TranslateToJS(site) + ".add(" + Arg2.TranslateToJS(site) + "))";
			return "(" + Arg1.TranslateToJS(site) + "+" + Arg2.TranslateToJS(site) + ")";
		}
	}
}
