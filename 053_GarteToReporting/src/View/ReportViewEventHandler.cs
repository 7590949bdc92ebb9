/*
 * Handler signature for events that carry a sender and ReportViewEventArgs.
 */
namespace GarteTo.Reporting.View
{
	public delegate void ReportViewEventHandler(object Sender, ReportViewEventArgs e);
}
