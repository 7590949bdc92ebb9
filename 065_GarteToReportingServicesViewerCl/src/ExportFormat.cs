namespace GarteTo.ReportingServices.Viewer.Client
{
	/// <summary>
	/// Formats to where report can to be exported.
	/// </summary>
	public enum ExportFormat
	{
		/// <summary>
		/// Microsoft Word.
		/// </summary>
		Word,

		/// <summary>
		/// Microsoft Excel.
		/// </summary>
		Excel,

		/// <summary>
		/// Portable Document Format.
		/// </summary>
		Pdf,

		/// <summary>
		/// Hiper Text Markup Language.
		/// </summary>
		Html,
		
		/// <summary>
		/// Image format.
		/// </summary>
		Image,

		/// <summary>
		/// XML-format
		/// </summary>
		Xml,

		/// <summary>
		/// CSV-format
		/// </summary>
		Csv,

		/// <summary>
		/// MIME HTML. The numbering differs from the service's ExportsEnum (Mhtml is 8 there), so
		/// map between them by name, not by cast.
		/// </summary>
		Mhtml
	}
}
