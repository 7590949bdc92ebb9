namespace GarteTo.ReportingServices.XamlRendering.Utilities
{
	/// <summary>
	/// How the XAML references images.
	/// </summary>
	public enum XamlExportType
	{
		/// <summary>
		/// By the address of the viewers' service that serves the document's resources.
		/// </summary>
		Xaml,
		/// <summary>
		/// Only by resource id: the client takes the image from the document's resources.
		/// </summary>
		Resources,
		/// <summary>
		/// Only by resource id, for an HTML page that places the images itself.
		/// </summary>
		Html
	}
}
