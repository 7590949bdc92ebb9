/*
 * Divides the left operand by the right when evaluating and when emitting JavaScript; a Vector on
 * the left is divided by a number, otherwise both sides are cast to double, so 7 / 2 gives 3.5.
 */
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Expressions
{
	[ExcludeDocumentation]
	public class DivideOperatorExp : OperatorExp
	{
		public DivideOperatorExp(AtomExp arg1, AtomExp arg2) : base(arg1, arg2)
		{
		}

		public override object Evaluate(IExpressionSite site)
		{
			if(Arg1 == null || Arg2 == null)
				throw ExpressionExceptionBuilder.ValueCanNotBeNull();
			
			object arg1Value = Arg1.Evaluate(site);
			object arg2Value = Arg2.Evaluate(site);
			
			// Only the left value's type picks the vector path.
			if(arg1Value.GetType() == typeof(Vector))
			{
				Vector vector = (Vector)CastType(arg1Value, typeof(Vector));
				double val = (double)CastType(arg2Value, typeof(double));
				return vector / val;
			}
			else
			{
				double val1 = (double)AtomExp.CastType(arg1Value, typeof(double));
				double val2 = (double)AtomExp.CastType(arg2Value, typeof(double));
				return val1 / val2;
			}

		}

		public override string TranslateToJS(IExpressionSite site)
		{
			// Evaluates the left operand just to learn its type, so translating also needs a site
			// that can compute it.
			if(Arg1.Evaluate(site).GetType() == typeof(Vector))
			{
				return "(" + Arg1.TranslateToJS(site) + ".divideByNumber(" + Arg2.TranslateToJS(site) + "))";
			}
			else
				return "(" + Arg1.TranslateToJS(site) + "/" + Arg2.TranslateToJS(site) + ")";
		}
	}
}
