using System;
using System.CodeDom.Compiler;
using System.Text;

namespace GarteTo.Reporting.Rendering
{
	/// <summary>
	/// A script of a report failed: it did not compile, or an expression threw while rendering.
	/// </summary>
	[Serializable]
	public class ScriptException : Exception
	{
		[NonSerialized]
		private CompilerResults compilerResults;
		private string location = string.Empty;

		/// <summary>
		/// A script that did not compile.
		/// </summary>
		public ScriptException(CompilerResults results, string templateName)
			: base(FormatErrors(results, templateName))
		{
			compilerResults = results;
		}

		/// <summary>
		/// An expression that threw while rendering.
		/// </summary>
		public ScriptException(string location, Exception innerException)
			: base(string.Format("Error in script {0}: {1}", location, innerException == null ? string.Empty : innerException.Message), innerException)
		{
			this.location = location;
		}

		/// <summary>
		/// Gets the results of the compiler, or null for an error while rendering.
		/// </summary>
		public CompilerResults CompilerResults
		{
			get { return compilerResults; }
		}

		/// <summary>
		/// Gets the object and property of the expression that threw.
		/// </summary>
		public string Location
		{
			get { return location; }
		}

		private static string FormatErrors(CompilerResults results, string templateName)
		{
			StringBuilder text = new StringBuilder();
			foreach (CompilerError error in results.Errors)
			{
				if (error.IsWarning)
					continue;
				text.AppendFormat("{0} ({1},{2}): {3}", error.FileName, error.Line, error.Column, error.ErrorText);
				text.AppendLine();
			}
			return text.ToString();
		}
	}
}
