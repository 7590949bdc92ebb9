using System;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// Behaviour of the caret keys.
	/// </summary>
	[Flags]
	public enum NavigateOptions
	{
		UpAtLineBegin = 1,
		DownAtLineEnd = 2
	}
}
