using System;

namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// A function that expressions call by name.
	/// </summary>
	public interface IFunction
	{
		/// <summary>
		/// The same IFunction can be registered under several names, so the name being called is
		/// passed in together with the arguments.
		/// </summary>
		object Evaluate(string name, params object[] prms);
		/// <summary>
		/// Returns the JavaScript code of a call to the function with the given argument codes.
		/// </summary>
		string TranslateToJS(string name, params string[] prms);
	}
}
