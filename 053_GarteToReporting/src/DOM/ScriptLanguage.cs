using System;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// Defines script languages for script  expressions.
	/// </summary>
	[Serializable]
	public enum ScriptLanguage
	{
		VisualBasicNET,
		CSharp,
		/// <summary>
		/// Custom covers languages other than Visual Basic .NET and C#.
		/// </summary>
		Custom
	}
}
