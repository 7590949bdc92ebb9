/*
 * Handler signature for the event raised while an element is being added.
 */
namespace GarteTo.Reporting.Designer
{
	public delegate void ElementAddingEventHandler(object sender,ElementAddingEventArgs args);
}
