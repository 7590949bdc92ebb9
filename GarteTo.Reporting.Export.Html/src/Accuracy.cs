namespace GarteTo.Reporting.Export.Html
{
	/// <summary>
	/// Precision of the positions and sizes written to HTML.
	/// </summary>
	public enum Accuracy
	{
		/// <summary>
		/// Whole pixels.
		/// </summary>
		Low,
		/// <summary>
		/// One decimal place.
		/// </summary>
		Mid,
		/// <summary>
		/// Two decimal places.
		/// </summary>
		High
	}
}
