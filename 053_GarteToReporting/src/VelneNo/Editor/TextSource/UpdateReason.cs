namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
	/// <summary>
	/// Why the text changed. Consecutive typed or deleted characters group into one undo step.
	/// </summary>
	public enum UpdateReason
	{
		Other,
		/// <summary>
		/// A character was typed.
		/// </summary>
		Insert,
		/// <summary>
		/// A character was deleted with Delete or Backspace.
		/// </summary>
		Delete
	}
}
