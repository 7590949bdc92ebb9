/*
 * Chosen when zoom is absent or scales bounding rectangles; it passes the caller's zoom through to
 * Viewport.InViewport.
 */
using System.Html;
namespace GarteTo.Reporting.WebViewer.Client
{
    public class WebKitBrowsersStrategy : BrowserStrategy
    {
        public new bool InViewport(Element element, Element viewport, double zoom)
        {
            return Viewport.InViewport(element, viewport, zoom);
        }
    }
}
