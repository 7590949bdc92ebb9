namespace GarteTo.ReportingServices.Viewer.Client
{
/// <summary>
/// Variations of ReportViewer display models.
/// </summary>
	public enum PageModel
	{
		/// <summary>
		/// Only one page displaing.
		/// </summary>
		Single,

		/// <summary>
		/// All pages displaing one through another.
		/// </summary>
		Continued
	}
}
