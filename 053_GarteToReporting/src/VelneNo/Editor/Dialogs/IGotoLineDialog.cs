namespace GarteTo.Reporting.VelneNo.Editor.Dialogs
{
	/// <summary>
	/// A dialog that moves the caret to a line.
	/// </summary>
	public interface IGotoLineDialog
	{
	}
}
