using System;

namespace GarteTo.Reporting.VelneNo.Editor.CodeCompletion
{
	/// <summary>
	/// Behaviour of the code completion list.
	/// </summary>
	[Flags]
	public enum CodeCompletionFlags
	{
		CloseOnEscape = 1,
		AcceptOnEnter = 2,
		CloseOnMouseLeave = 4,
		CloseOnLostFocus = 8,
		AcceptOnDblClick = 16,
		FeetToScreen = 32,
		AcceptOnDelimiter = 64,
		AcceptOnTab = 128
	}
}
