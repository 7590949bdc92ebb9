/*
 * Ways to size pages: a fixed scale, fitting the whole page, or fitting page width.
 */
namespace GarteTo.ReportingServices.Viewer.Client
{
	public enum ZoomMode
	{
		Scale,
		WholePage,
		PageWidth
	}
}
