namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
	/// <summary>
	/// A mark on a place of the text.
	/// </summary>
	public interface IBookMark
	{
		/// <summary>
		/// Line of the mark.
		/// </summary>
		int Line { get; set; }

		/// <summary>
		/// Character of the mark in its line.
		/// </summary>
		int Pos { get; set; }

		/// <summary>
		/// Number of the mark.
		/// </summary>
		int Index { get; set; }

		/// <summary>
		/// Copies the values of another mark.
		/// </summary>
		void Assign(IBookMark source);
	}
}
