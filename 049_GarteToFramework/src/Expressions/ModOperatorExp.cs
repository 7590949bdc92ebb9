using System;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// Remainder node: both operands are converted to double.
	/// </summary>
	[ExcludeDocumentation]
	public class ModOperatorExp : OperatorExp
	{
		public ModOperatorExp(AtomExp arg1, AtomExp arg2) : base(arg1, arg2)
		{
		}

		public override object Evaluate(IExpressionSite site)
		{
			if(Arg1 == null || Arg2 == null)
				throw ExpressionExceptionBuilder.ValueCanNotBeNull();
			double val1 = (double)CastType(Arg1.Evaluate(site), typeof(double));
			double val2 = (double)CastType(Arg2.Evaluate(site), typeof(double));
			// C# remainder on doubles keeps the sign of the dividend and gives NaN for a zero
			// divisor; for example -7 % 3 is -1.
			return val1 % val2;
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			return "(" + Arg1.TranslateToJS(site) + "%" + Arg2.TranslateToJS(site) + ")";
		}
	}
}
