using System;
using System.Reflection;
using System.Text;
using GarteTo.Framework.Logging;

namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// Call of a public method of an object: "obj.Method(args)". The method is found by name and
	/// argument count, and each argument is converted to its parameter type.
	/// </summary>
	[ExcludeDocumentation]
	public class MethodCallExp : AtomExp
	{
		private AtomExp expression;
		private string methodName;
		private AtomExp[] arguments;

		public MethodCallExp(AtomExp expression, string methodName, params AtomExp[] arguments)
		{
			this.expression = expression;
			this.methodName = methodName;
			this.arguments = arguments;
		}

		public AtomExp Expression
		{
			get{return expression;}
		}

		public string MethodName
		{
			get{return methodName;}
		}

		public AtomExp[] Arguments
		{
			get{return arguments;}
		}

		public override object Evaluate(IExpressionSite site)
		{
			object target = expression.Evaluate(site);
			if(target == null)
				throw ExpressionExceptionBuilder.ValueCanNotBeNull();

			MethodInfo method = null;
			// Methods are matched by name and number of parameters only. Two overloads with the
			// same count throw as ambiguous, even if their parameter types differ.
			foreach(MethodInfo info in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				if(info.Name == methodName && info.GetParameters().Length == arguments.Length)
				{
					if(method != null)
						throw ExpressionExceptionBuilder.AmbiguousMatchFound(methodName);
					method = info;
				}
			}
			if(method == null)
				throw ExpressionExceptionBuilder.MethodNotFound(methodName);

			ParameterInfo[] parameters = method.GetParameters();
			object[] values = new object[arguments.Length];
			// Arguments are evaluated in order, after the method is found, and each is cast to its
			// parameter's type.
			for(int i = 0; i < arguments.Length; i++)
				values[i] = CastType(arguments[i].Evaluate(site), parameters[i].ParameterType);
			try
			{
				return method.Invoke(target, values);
			}
			catch(TargetInvocationException ex)
			{
				Logger.WriteDebug("Method call failed " + ex.InnerException.ToString());
				// The reflection wrapper is removed so that callers see the method's own message
				// and exception.
				throw new CalculateException(ex.InnerException.Message, ex.InnerException);
			}
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(expression.TranslateToJS(site));
			sb.Append('.');
			// Script members start with a lower-case letter.
			sb.Append(char.ToLowerInvariant(methodName[0]));
			sb.Append(methodName.Substring(1));
			sb.Append('(');
			for(int i = 0; i < arguments.Length; i++)
			{
				if(i > 0)
					sb.Append(',');
				sb.Append(arguments[i].TranslateToJS(site));
			}
			sb.Append(')');
			return sb.ToString();
		}
	}
}
