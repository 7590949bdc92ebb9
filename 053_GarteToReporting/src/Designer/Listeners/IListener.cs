/*
 * Contract for a listener that refreshes its elements when asked.
 */
namespace GarteTo.Reporting.Designer.Listeners
{
	public interface IListener
	{
		void UpdateElements();
	}
}
