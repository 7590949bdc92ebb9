/*
 * Extends splitting with a call that takes the split height, the resulting control and the render
 * engine.
 */
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.DOM
{
	public interface IExtendedBreakable : IBreakable
	{
		void OnContainerSplitComplete(double maxHeight, IExtendedBreakable resultControl, RenderEngine engine);
	}
}
