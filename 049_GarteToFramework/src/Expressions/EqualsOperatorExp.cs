using System;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// Equality node; see <see cref="AreEqual"/> for how values of different types compare.
	/// </summary>
	[ExcludeDocumentation]
	public class EqualsOperatorExp : OperatorExp
	{
		public EqualsOperatorExp(AtomExp arg1, AtomExp arg2) : base(arg1, arg2)
		{
		}

		public override object Evaluate(IExpressionSite site)
		{
			if(Arg1 == null || Arg2 == null)
				throw ExpressionExceptionBuilder.ValueCanNotBeNull();
			return AreEqual(Arg1.Evaluate(site), Arg2.Evaluate(site));
		}

		/// <summary>
		/// Two nulls are equal and null equals nothing else. A string on either side compares
		/// as text, numbers compare as doubles, and other values by Equals.
		/// </summary>
		internal static bool AreEqual(object val1, object val2)
		{
			if(val1 == null || val2 == null)
				return val1 == null && val2 == null;
			if(val1 is string || val2 is string)
				return (string)CastType(val1, typeof(string)) == (string)CastType(val2, typeof(string));
			if(IsNumber(val1) && IsNumber(val2))
				return Convert.ToDouble(val1) == Convert.ToDouble(val2);
			return val1.Equals(val2);
		}

		private static bool IsNumber(object value)
		{
			return value is double || value is float || value is int || value is long || value is short ||
				value is byte || value is decimal || value is uint || value is ulong || value is ushort || value is sbyte;
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			return "(" + Arg1.TranslateToJS(site) + "==" + Arg2.TranslateToJS(site) + ")";
		}
	}
}
