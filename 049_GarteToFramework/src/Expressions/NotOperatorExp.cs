namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// Logical not: the operand is converted to bool.
	/// </summary>
	[ExcludeDocumentation]
	public class NotOperatorExp : UnaryOperatorExp
	{
		public NotOperatorExp(AtomExp arg) : base(arg)
		{
		}

		public override object Evaluate(IExpressionSite site)
		{
			if(Arg == null)
				throw ExpressionExceptionBuilder.ValueCanNotBeNull();
			// The unboxing cast throws when CastType gives back anything other than a bool.
			return !(bool)CastType(Arg.Evaluate(site), typeof(bool));
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			return "(!" + Arg.TranslateToJS(site) + ")";
		}
	}
}
