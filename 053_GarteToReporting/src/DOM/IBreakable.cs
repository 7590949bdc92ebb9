/*
 * Contract for report controls that can be split at a maximum height during rendering.
 */
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.DOM
{
	public interface IBreakable
	{
		bool CanBreak { get;}

		ReportControl Break(double maxHeight, RenderEngine engine);

	}
}
