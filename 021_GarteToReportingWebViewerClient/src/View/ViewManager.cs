/*
 * Wraps one swappable page view and forwards navigation, content, highlighting and zoom calls to
 * it. It keeps the zoom level itself, so the level survives a view swap and is applied again on
 * InitializeView. The page view's own callbacks are routed through private handlers that re-raise
 * them on this class's public event fields. SetPageView must run before any forwarding method,
 * because those methods use the view without a null check.
 */
using jQueryApi;
using GarteTo.Reporting.WebViewer.Client;
using GarteTo.Reporting.WebViewer.Client.View;
using GarteTo.Reporting.WebViewer.Model;
using System.Collections.Generic;
using System.Html;
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Client.View
{
    public class ViewManager
    {
        private PageViewBase _pageView;
        private readonly Element _viewportElement;
        public PageCallback CurrentPageNumberChangedEvent;
        public PageCallback DisplayedPageChangedEvent;
        public HyperlinkCallback HyperlinkClickEvent;
        public HyperlinkCallback BookmarkClickEvent;
        private double _zoomValue = 1;
        /// <summary>
        /// Step for ZoomIn and ZoomOut: one zoom-in from 1 gives 1.1, and a second gives 1.21.
        /// </summary>
        private double _factor = 1.1;

        public ViewManager(Element viewportElement)
        {
            _viewportElement = viewportElement;
        }

        /// <summary>
        /// Detaches every handler from the previous view so it can no longer raise events through
        /// this manager. pageView must not be null, because it is wired up right after the swap.
        /// </summary>
        public void SetPageView(PageViewBase pageView)
        {
            if (_pageView != null)
            {
                _pageView.DisplayedPageChangedEvent = null;
                _pageView.CurrentPageNumberChangedEvent = null;
                _pageView.BookmarkClickEvent = null;
                _pageView.HyperlinkClickEvent = null;
                _pageView = null;
            }
            _pageView = pageView;
            _pageView.DisplayedPageChangedEvent = new PageCallback(OnDisplayedPageChanged);
            _pageView.CurrentPageNumberChangedEvent = new PageCallback(OnCurrentPageNumberChanged);
            _pageView.BookmarkClickEvent = new HyperlinkCallback(OnBookmarkClick);
            _pageView.HyperlinkClickEvent = new jQueryEventHandler(OnHyperlinkClick);
        }

        /// <summary>
        /// Applies the stored zoom after layout, so a level set before loading or on a previous
        /// view carries over.
        /// </summary>
        public void InitializeView(List<ElementSizeModel> pages)
        {
            _pageView.InitializeView(_viewportElement, pages);
            _pageView.SetZoom(_zoomValue);
        }

        public void SetPageContent(int pageNumber, string pageContent)
        {
            _pageView.SetPageContent(pageNumber, pageContent);
        }

        /// <summary>
        /// Does nothing when no view is attached, so the requested value is not stored either.
        /// Equal values are skipped to avoid a redundant re-layout.
        /// </summary>
        public void SetZoom(double zoomValue)
        {
            if (_pageView != null && _zoomValue != zoomValue)
            {
                _zoomValue = zoomValue;
                _pageView.SetZoom(zoomValue);
            }
        }

        /// <summary>
        /// There is no upper bound, so repeated calls keep multiplying, for example 1 → 1.1 → 1.21
        /// → 1.331.
        /// </summary>
        public void ZoomIn()
        {
            if (_pageView != null)
            {
                _zoomValue *= _factor;
                _pageView.SetZoom(_zoomValue);
            }
        }

        /// <summary>
        /// Divides by the same factor, so one ZoomIn followed by one ZoomOut returns to about the
        /// starting level, subject to floating-point rounding. There is no lower bound.
        /// </summary>
        public void ZoomOut()
        {
            if (_pageView != null)
            {
                _zoomValue /= _factor;
                _pageView.SetZoom(_zoomValue);
            }
        }

        public void NavigateToPage(int pageNumber)
        {
            _pageView.NavigateToPage(pageNumber);
        }

        public void NavigateToPageElement(int pageNumber, float x, float y)
        {
            _pageView.NavigateToPageElement(pageNumber, x, y);
        }

        public void NavigateToLastPage()
        {
            _pageView.NavigateToLastPage();
        }

        public void NavigateToFirstPage()
        {
            _pageView.NavigateToFirstPage();
        }

        public bool IsLastPage()
        {
            return _pageView.IsLastPage();
        }

        public bool IsFirstPage()
        {
            return _pageView.IsFirstPage();
        }

        public int GetCurrentPageNumber()
        {
            return _pageView.GetCurrentPageNumber();
        }

        public void DeletePageContent(int pageNumber)
        {
            _pageView.DeletePageContent(pageNumber);
        }

        public void SetLoadingIndicator(Element indicatorElement)
        {
            _pageView.SetLoadingIndicator(indicatorElement);
        }

        public void HighlightPageArea(int pageNumber, int x, int y, int width, int height, string uid)
        {
            _pageView.HighlightPageArea(pageNumber, x, y, width, height, uid);
        }

        public void CancelPageAreaHighlighting()
        {
            _pageView.CancelPageAreaHighlighting();
        }

        /// <summary>
        /// The view's events are dropped here when no host handler is assigned.
        /// </summary>
        private void OnCurrentPageNumberChanged(int pageNumber)
        {
            if (CurrentPageNumberChangedEvent != null)
            {
                CurrentPageNumberChangedEvent(pageNumber);
            }
        }

        private void OnDisplayedPageChanged(int pageNumber)
        {
            if (DisplayedPageChangedEvent != null)
            {
                DisplayedPageChangedEvent(pageNumber);
            }
        }

        /// <summary>
        /// Navigation is cancelled only when a host handler exists, so without one the link is
        /// followed as usual. The link target comes from the href attribute of the element the
        /// handler is bound to, not from the inner element that was clicked.
        /// </summary>
        private void OnHyperlinkClick(jQueryEvent e)
        {
            if (HyperlinkClickEvent != null)
            {
                e.PreventDefault();
                string hyperlink = e.CurrentTarget.Attributes.GetNamedItem("href").Value;
                HyperlinkClickEvent(hyperlink);
            }
        }

        private void OnBookmarkClick(string bookmark)
        {
            if (BookmarkClickEvent != null)
            {
                BookmarkClickEvent(bookmark);
            }
        }

        public string GetSearchHighlightClass()
        {
            return _pageView.GetSearchHighlightClass();
        }

        public void SetSearchHighlightClass(string className)
        {
            _pageView.SetSearchHighlightClass(className);
        }
    }
}
