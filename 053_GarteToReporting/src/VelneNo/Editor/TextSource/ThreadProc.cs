namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
	/// <summary>
	/// A step of a background task.
	/// </summary>
	public delegate void ThreadProc();
}
