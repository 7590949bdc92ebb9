/*
 * Handler signature for page order events.
 */
namespace GarteTo.Reporting.Designer
{
	internal delegate void PageOrderEventHandler(object sender, PageOrderEventArgs args);
}
