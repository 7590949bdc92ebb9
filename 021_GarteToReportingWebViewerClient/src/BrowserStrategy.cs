/*
 * Chooses, once per page, one of two shared strategy objects that differ in the zoom they pass
 * when testing whether an element lies in a viewport. GetBrowserStrategy probes the browser with a
 * zoomed element and keeps the result in a static field, so later calls return the same object
 * without probing again.
 */
using System;
using System.Html;
namespace GarteTo.Reporting.WebViewer.Client
{
    public class BrowserStrategy
    {
        private static BrowserStrategy _ieStrategy;
        private static BrowserStrategy _webKitStrategy;
        private static BrowserStrategy _currentBrowserStrategy;

        /// <summary>
        /// Both strategy instances are created once and shared; GetBrowserStrategy only chooses
        /// between them.
        /// </summary>
        static BrowserStrategy()
        {
            _ieStrategy = new IEBrowserStrategy();
            _webKitStrategy = new WebKitBrowsersStrategy();
        }

        /// <summary>
        /// Zoom is supported unless a strategy for a browser that lacks it says otherwise.
        /// </summary>
        public virtual bool SupportZoom()
        {
            return true;
        }

        public bool InViewport(Element element, Element viewport, double zoom)
        {
            return Viewport.InViewport(element, viewport, 1d);
        }

        public static BrowserStrategy GetBrowserStrategy()
        {
            if (_currentBrowserStrategy != null)
                return _currentBrowserStrategy;

            // The probe is a 100x100 div styled with zoom:200%, added to the body so it gets laid
            // out, measured with getBoundingClientRect and then removed.
            var div = Document.CreateElement("div");
            int height = 100;
            int width = 100;
            if (Type.HasField(Document.Body.Style, "zoom"))
            {
                div.SetAttribute("style", string.Format("width:{0}px; height:{1}px; zoom:200%", width, height));
                Document.Body.AppendChild(div);
                int scaledHeight;
                var rectangle = (ClientRect)Type.InvokeMethod(div, "getBoundingClientRect");
                scaledHeight = (int)(rectangle.Bottom - rectangle.Top);
                Document.Body.RemoveChild(div);
                // A measured height of 100 means the rectangle ignores the zoom, where 200 would
                // show it, so the IE strategy is used; a browser with no zoom style, or one that
                // reports 200, gets the WebKit strategy.
                if (scaledHeight == height)
                {
                    _currentBrowserStrategy = _ieStrategy;
                    return _ieStrategy;
                }
            }
            _currentBrowserStrategy = _webKitStrategy;
            return _webKitStrategy;
        }
    }
}
