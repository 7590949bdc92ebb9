/*
 * Handler signature for designer mouse events, with designer-specific arguments.
 */
using GarteTo.Framework;

namespace GarteTo.Reporting.Designer
{
	public delegate void DesignerMouseEventHandler(object sender, DesignerMouseEventArgs args);
}
