using System;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// Behaviour of selecting and pasting.
	/// </summary>
	[Flags]
	public enum SelectionOptions
	{
		OverwriteBlocks = 1,
		SmartFormat = 2,
		ClearOnDrag = 4,
		CopyLineWhenEmpty = 8
	}
}
