using System;

namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
	/// <summary>
	/// How edits are recorded for undo: AllowUndo records them, GroupUndo undoes a run of typed or deleted characters in one step.
	/// </summary>
	[Flags]
	public enum UndoOptions
	{
		AllowUndo = 1,
		GroupUndo = 2,
		UndoAfterSave = 4
	}
}
