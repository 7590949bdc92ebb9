/*
 * Chosen when a zoomed element's bounding rectangle does not scale; it tests viewport membership
 * with the zoom fixed at 1.
 */
using System.Html;
namespace GarteTo.Reporting.WebViewer.Client
{
    public class IEBrowserStrategy : BrowserStrategy
    {
        public new bool InViewport(Element element, Element viewport, double zoom)
        {
            return Viewport.InViewport(element, viewport, 1d);
        }
    }
}
