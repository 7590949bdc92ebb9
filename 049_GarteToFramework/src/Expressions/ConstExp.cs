/*
 * Holds a fixed value as a leaf of an expression tree: Evaluate returns it unchanged, and
 * TranslateToJS writes it as a JavaScript literal, quoting strings and lowering bools to true or
 * false.
 */
using System.Runtime.Serialization;

namespace GarteTo.Framework.Expressions
{
	[ExcludeDocumentation]
	public class ConstExp : AtomExp
	{
		private object value;

		public ConstExp(object value)
		{
			this.value = value;
		}

		public override object Evaluate(IExpressionSite site)
		{
			return value;
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			System.Type type = value.GetType();
			
			// Strings are wrapped in double quotes, with backslashes, quotes and line breaks escaped.
			if(type == typeof(string))
				return string.Format("\"{0}\"", value.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\u2028", "\\u2028").Replace("\u2029", "\\u2029"));

			else if(type == typeof(bool))
				if((bool)value == false)
					return "false";
				else
					return "true";

			else
			{
				// FormatterConverter formats with the invariant culture, so 1.5 becomes 1.5, not
				// 1,5.
				FormatterConverter converter = new FormatterConverter();
				return converter.ToString(value);
			}
		}
	}

}
