using System;
using System.Collections.Generic;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Expressions;
using Xunit;

namespace GarteTo.Framework.Tests
{
	public class ExpressionTests
	{
		class Site : IExpressionSite
		{
			public Dictionary<string, object> Objects = new Dictionary<string, object>();

			public object GetObject(string name)
			{
				object value;
				if (!Objects.TryGetValue(name, out value))
					throw new KeyNotFoundException(name);
				return value;
			}

			public IFunction GetFunction(string name)
			{
				// The site offers no functions, so sqrt and length must come from the expression's
				// built-in set.
				return null;
			}
		}

		static object Eval(string text, Type type, Site site)
		{
			return new Expression(text).Evaluate(type, site);
		}

		[Fact]
		public void EvaluatesOperatorsFunctionsAndObjectsOfTheSite()
		{
			Site site = new Site();
			site.Objects["x"] = 5.0;
			site.Objects["name"] = "Ada";
			Assert.Equal(7.0, Eval("1 + 2 * 3", typeof(double), site));
			// (5 + 2) mod 3 is 1.
			Assert.Equal(1.0, Eval("(x + 2) mod 3", typeof(double), site));
			Assert.Equal(true, Eval("not (x < 2) and x <= 5 or false", typeof(bool), site));
			Assert.Equal(true, Eval("x = 5 and name != 'Bob'", typeof(bool), site));
			Assert.Equal("Ada has 3", Eval("name & ' has ' & length(name)", typeof(string), site));
			Assert.Equal(2.0, Eval("sqrt(4)", typeof(double), site));
			// Member access and method calls reach the .NET members of the object.
			Assert.Equal(3, Eval("name.Length", typeof(int), site));
			Assert.Equal("ADA", Eval("name.ToUpper()", typeof(string), site));
			Assert.Equal(new Vector(4, 6), Eval("[1, 2] + [3, 4]", typeof(Vector), site));
			Assert.Equal(new Vector(2, 4), Eval("[1, 2] * 2", typeof(Vector), site));
		}

		[Fact]
		public void SyntaxErrorAndUnknownFunctionRaiseOnEvaluation()
		{
			Assert.Throws<InvalidExpressionException>(() => Eval("1 +", typeof(double), new Site()));
			Assert.Throws<InvalidExpressionException>(() => Eval("", typeof(double), new Site()));
			// Any exception is accepted for an unknown function.
			Assert.ThrowsAny<Exception>(() => Eval("nosuchfunction(1)", typeof(double), new Site()));
		}

		[Fact]
		public void TranslatesToJavaScript()
		{
			// Every binary operation is wrapped in parentheses, so precedence never depends on
			// JavaScript's own.
			Assert.Equal("(1+(2*3))", new Expression("1 + 2 * 3").TranslateToJS(null));
			Assert.Equal("((!true)||(1<=2))", new Expression("not true or 1 <= 2").TranslateToJS(null));
			Assert.Equal("Math.sqrt(4)", new Expression("sqrt(4)").TranslateToJS(null));
		}

		[Fact]
		public void JavaScriptStringLiteralsKeepQuotesAndBackslashes()
		{
			// The single-quoted literal becomes a double-quoted JavaScript string with its quotes
			// and backslashes escaped.
			Assert.Equal("\"say \\\"hi\\\" C:\\\\x\"", new Expression("'say \"hi\" C:\\x'").TranslateToJS(null));
		}
	}
}
