namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// Unary minus operator expression.
	/// </summary>
	[ExcludeDocumentation]
	public class UnaryMinusOperatorExp : UnaryOperatorExp
	{
		/// <summary>
		/// Creates new instance of a unary minus operator expression.
		/// </summary>
		/// <param name="arg">Argument of unary minus operation.</param>
		public UnaryMinusOperatorExp (AtomExp arg) : base (arg)
		{
		}

		public override object Evaluate (IExpressionSite site)
		{
			// A missing argument gives null instead of an error.
			if (Arg == null) return null;
			// The argument is cast to double first, so non-numeric values fail inside CastType.
			return -((double) AtomExp.CastType (Arg.Evaluate (site), typeof (double)));
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			return  "-"+Arg.TranslateToJS(site);
		}

	}
}
