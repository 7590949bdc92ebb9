using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// Vector literal "[x, y]": both parts are converted to double.
	/// </summary>
	[ExcludeDocumentation]
	public class VectorExp : AtomExp
	{
		private AtomExp x;
		private AtomExp y;

		public VectorExp(AtomExp x, AtomExp y)
		{
			this.x = x;
			this.y = y;
		}

		public AtomExp X
		{
			get{return x;}
		}

		public AtomExp Y
		{
			get{return y;}
		}

		public override object Evaluate(IExpressionSite site)
		{
			// Both parts are checked before either is evaluated, so a missing part fails before
			// any evaluation happens.
			if(x == null || y == null)
				throw ExpressionExceptionBuilder.ValueCanNotBeNull();
			return new Vector((double)CastType(x.Evaluate(site), typeof(double)),
				(double)CastType(y.Evaluate(site), typeof(double)));
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			// Unlike Evaluate, the script does not convert the parts to double; they pass through
			// as the script computes them.
			return "(new PerfectWidgets.Framework.DataObjects.Vector(" + x.TranslateToJS(site) + "," + y.TranslateToJS(site) + "))";
		}
	}
}
