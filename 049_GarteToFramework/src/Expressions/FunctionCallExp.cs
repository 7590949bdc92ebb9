/*
 * Calls a named function with the values or the code of its argument nodes. Lookup goes to the
 * site first and falls back to BuiltInFunctions, so a site function hides a built-in of the same
 * name. Evaluate computes every argument before the call, left to right; TranslateToJS does the
 * same with generated code.
 */
namespace GarteTo.Framework.Expressions
{
	[ExcludeDocumentation]
	public class FunctionCallExp : AtomExp
	{
		private string functionName;
		private AtomExp[] arguments;

		public FunctionCallExp(string functionName, params AtomExp[] arguments)
		{
			this.functionName = functionName;
			this.arguments = arguments;
		}

		public string FunctionName
		{
			get{return functionName;}
		}

		public AtomExp[] Arguments
		{
			get{return arguments;}
		}

		public override object Evaluate(IExpressionSite site)
		{
			IFunction function = null;

			// A null site is allowed: lookup then goes straight to the built-ins.
			if (site != null)
			    function = site.GetFunction(this.FunctionName);

			if (function == null)
			    function = BuiltInFunctions.GetFunction(this.FunctionName);
			
			if(function != null)
			{
				object[] argValues = new object[arguments.Length];

				for (int i = 0; i < arguments.Length; i++)
					argValues[i] = arguments[i].Evaluate(site);

				// Any failure inside the function is rewrapped as CalculateException with the same
				// message and the original as inner exception; failures from evaluating the
				// arguments above pass through unwrapped.
				try
				{
					return function.Evaluate(FunctionName, argValues);
				}
				catch(System.Exception ex)
				{
					throw new CalculateException(ex.Message, ex);
				}
			}
			else
			{
				throw ExpressionExceptionBuilder.FunctionNotFound(FunctionName);
			}
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			IFunction function = null;

			if (site != null)
				function = site.GetFunction(this.FunctionName);

			if (function == null)
				function = BuiltInFunctions.GetFunction(this.FunctionName);

			if (function != null)
			{
				string[] argsCode = new string[arguments.Length];

				for (int i = 0; i < arguments.Length; i++)
					argsCode[i] = arguments[i].TranslateToJS(site);

				try
				{
					return function.TranslateToJS(FunctionName, argsCode);
				}
				catch (System.Exception ex)
				{
					throw new CalculateException(ex.Message, ex);
				}
			}
			else
			{
				throw ExpressionExceptionBuilder.FunctionNotFound(FunctionName);
			}
		}
	}
}
