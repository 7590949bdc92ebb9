namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
	/// <summary>
	/// Kinds of recorded edit steps.
	/// </summary>
	public enum UndoOperation
	{
		/// <summary>
		/// Text was inserted; the step's data is the text, its position where it starts.
		/// </summary>
		Insert,
		/// <summary>
		/// Text was deleted; the step's data is the text, its position where it stood.
		/// </summary>
		Delete,
		/// <summary>
		/// The caret moved; a step with no data changes no text.
		/// </summary>
		Navigate
	}
}
