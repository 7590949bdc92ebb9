namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
	/// <summary>
	/// Flags of a recorded edit step.
	/// </summary>
	public enum UndoFlags
	{
		None
	}
}
