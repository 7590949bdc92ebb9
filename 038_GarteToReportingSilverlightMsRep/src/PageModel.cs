namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
	/// <summary>
	/// Specifies how multiple pages are displayed.
	/// </summary>
	public enum PageModel
	{
		/// <summary>
		/// Specifies that the pages are singled.
		/// </summary>
		Single,

		/// <summary>
		/// Specifies that the pages are continued.
		/// </summary>
		Continued
	}
}
