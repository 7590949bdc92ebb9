namespace GarteTo.Reporting.Export.Html
{
	/// <summary>
	/// Tells how the HTML export lays out its result.
	/// </summary>
	public enum ExportMode
	{
		/// <summary>
		/// The whole document in one HTML file, images embedded.
		/// </summary>
		OneBigHtmlFile,
		/// <summary>
		/// The name the web report viewer uses for <see cref="OneBigHtmlFile"/>.
		/// </summary>
		SingleFile = OneBigHtmlFile,
		/// <summary>
		/// One HTML page at a time, images left to the context (the web viewer serves them by URL).
		/// </summary>
		SingleHtmlPagesNoImages,
		/// <summary>
		/// One HTML page at a time with its images.
		/// </summary>
		SingleHtmlPagesWithImages
	}
}
