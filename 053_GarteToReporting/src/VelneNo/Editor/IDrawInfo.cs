namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// Describes a fragment of a line as the editor paints it.
	/// </summary>
	public interface IDrawInfo
	{
		/// <summary>
		/// Restores the values of a new instance.
		/// </summary>
		void Reset();

		/// <summary>
		/// Text of the fragment, tabs expanded.
		/// </summary>
		string Text { get; set; }

		/// <summary>
		/// Whether the fragment lies in the selection.
		/// </summary>
		bool Selection { get; set; }

		/// <summary>
		/// Index of the lexer's style the fragment is painted with; -1 for none.
		/// </summary>
		short Style { get; set; }

		/// <summary>
		/// Display column of the fragment's first character in its line.
		/// </summary>
		int Char { get; set; }

		/// <summary>
		/// Index of the fragment's line.
		/// </summary>
		int Line { get; set; }
	}
}
