/*
 * Handler signature for the event raised after an element is added.
 */
namespace GarteTo.Reporting.Designer
{
	public delegate void ElementAddedEventHandler(object sender,ElementAddedEventArgs args);
}
