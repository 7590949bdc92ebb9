using System;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// How new lines are indented.
	/// </summary>
	[Flags]
	public enum IndentOptions
	{
		AutoIndent = 1,
		SmartIndent = 2
	}
}
