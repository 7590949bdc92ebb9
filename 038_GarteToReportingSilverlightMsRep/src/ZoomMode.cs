namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
	/// <summary>
	/// Specifies how the document should be zoomed.
	/// </summary>
	public enum ZoomMode
	{
		/// <summary>
		/// Specifies how the document should be zoomed.
		/// </summary>
		Scale,

		/// <summary>
		/// Specifies how the document should be zoomed.
		/// </summary>
		WholePage,

		/// <summary>
		/// Specifies how the document should be zoomed.
		/// </summary>
		PageWidth
	}
}
