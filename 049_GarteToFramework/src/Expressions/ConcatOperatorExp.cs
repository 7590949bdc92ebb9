using System;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// String concatenation node: both operands are converted to strings.
	/// </summary>
	[ExcludeDocumentation]
	public class ConcatOperatorExp : OperatorExp
	{
		public ConcatOperatorExp(AtomExp arg1, AtomExp arg2) : base(arg1, arg2)
		{
		}

		public override object Evaluate(IExpressionSite site)
		{
			if(Arg1 == null || Arg2 == null)
				throw ExpressionExceptionBuilder.ValueCanNotBeNull();
			string val1 = (string)CastType(Arg1.Evaluate(site), typeof(string));
			string val2 = (string)CastType(Arg2.Evaluate(site), typeof(string));
			return val1 + val2;
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			// String() around each operand makes JavaScript join rather than add: 1 and 2 give
			// "12", not 3.
			return "(String(" + Arg1.TranslateToJS(site) + ")+String(" + Arg2.TranslateToJS(site) + "))";
		}
	}
}
