using System;

namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// An expression text parsed once and evaluated on demand against a site.
	/// </summary>
	public class Expression : IExpression
	{
		private string text;
		private AtomExp root;

		/// <summary>
		/// Parses the text; a syntax error is kept and raised when the expression is evaluated.
		/// </summary>
		public Expression(string text)
		{
			this.text = text != null ? text : string.Empty;
			this.root = new Parser().Parse(this.text);
		}

		/// <summary>
		/// Gets the text of the expression.
		/// </summary>
		public string Text
		{
			get { return text; }
		}

		/// <summary>
		/// Gets the parsed tree of the expression.
		/// </summary>
		[ExcludeDocumentation]
		public AtomExp Root
		{
			get { return root; }
		}

		/// <summary>
		/// Evaluates the expression and converts the result to <paramref name="resultType"/>.
		/// </summary>
		/// <exception cref="InvalidExpressionException">The text has a syntax error.</exception>
		/// <exception cref="CalculateException">A function failed.</exception>
		public object Evaluate(Type resultType, IExpressionSite site)
		{
			object result = root.Evaluate(site);
			if (resultType == null || resultType == typeof(object))
				return result;
			return AtomExp.CastType(result, resultType);
		}

		/// <summary>
		/// Translates the expression to JavaScript.
		/// </summary>
		public string TranslateToJS(IExpressionSite site)
		{
			return root.TranslateToJS(site);
		}

		/// <summary>
		/// Returns the text of the expression.
		/// </summary>
		public override string ToString()
		{
			return text;
		}
	}
}
