/*
 * Shows a report as a vertical column of fixed-size page divs in a scrolling viewport, fills them
 * with HTML as content arrives, and reports which page is current and which pages are visible.
 * InitializeView must run first: it builds one wrapper and one page div per entry in pageSizes and
 * hooks a throttled scroll handler. A scroll sets _scrolling and waits 250 ms before
 * ScrollEventHandler checks every page. That pass raises CurrentPageNumberChangedEvent for the
 * first visible page, and DisplayedPageChangedEvent for each page still visible after a further
 * 100 ms.
 */
using System;
using System.Collections.Generic;
using System.Html;
using jQueryApi;
using GarteTo.Reporting.WebViewer.Model;

namespace GarteTo.Reporting.WebViewer.Client.View
{
	public class PageView : PageViewBase
	{
		private const string WrapperPageDivCssClass = "ssr_wrapperPageDiv";
		private const string PageDivCssClass = "ssr_pageDiv";

		/// <summary>
		/// The 1-based number of the topmost visible page as last found by ScrollEventHandler; it
		/// stays 0 until a scroll pass finds a visible page.
		/// </summary>
		private int _currentPageNumber;
		/// <summary>
		/// True while a scroll pass is scheduled, so a burst of scroll events leads to only one
		/// pass per 250 ms.
		/// </summary>
		private bool _scrolling;

		/// <summary>
		/// The inner page divs in page order; index i holds page i + 1.
		/// </summary>
		private List<Element> _pages = null;

		private Element _viewportElement = null;
		private Element _loadingIndicator = null;

		/// <summary>
		/// Zoom factor, where 1 means 100%, passed on to the browser-specific visibility check.
		/// </summary>
		private double _zoomValue = 1;
		private Element _highlightedElement = null;

		/// <summary>
		/// UID of an area whose highlight div was not found yet; SetPageContent retries it after
		/// each page load.
		/// </summary>
		private string _delayedHighlightElementUID = null;

		public PageView(ErrorProvider errorProvider)
		{
			this._errorProvider = errorProvider;
		}

		public override void InitializeView(Element viewportElement, List<ElementSizeModel> pageSizes)
		{
			// Unbinds and clears the previous viewport before switching, so the old container no
			// longer drives page tracking.
			if (_viewportElement != null)
			{
				var jViewport = jQuery.FromElement(_viewportElement);
				jViewport.Unbind("scroll");
				jViewport.ScrollTop(0);
				jViewport.Empty();
				_viewportElement = null;
			}

			_viewportElement = viewportElement;
			var jqViewport = jQuery.FromElement(_viewportElement);

			jqViewport.ScrollTop(0);
			jqViewport.Empty();

			InitializePages(pageSizes, this._viewportElement);

			jqViewport.Scroll(OnScroll);
			// Triggering scroll at once runs a visibility pass, so page numbers and events are
			// produced without the user scrolling.
			jqViewport.Trigger("scroll");
		}

		public override void NavigateToPage(int pageNumber)
		{
			// A y offset of -10 moves the view 10 pixels above the page's top edge, leaving a
			// small gap before the page.
			NavigateToPageElement(pageNumber, 0, -10);
		}

		public override void NavigateToPageElement(int pageNumber, float x, float y)
		{
			// Out-of-range numbers go to the error provider when one is set, and are thrown
			// otherwise; with 5 pages, both 0 and 6 are rejected.
			if (pageNumber < 1 || pageNumber > this._pages.Count)
			{
				if (_errorProvider != null)
				{
					_errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.IndexOutOfRangeMessage()));
				}
				else
				{
					throw new Exception(ErrorLocalizeProvider.IndexOutOfRangeMessage());
				}
			}
			else
			{
				// ScrollIntoView(true) aligns the page's top with the viewport's top, then y is
				// added as a pixel offset; x is not used.
				this._pages[pageNumber - 1].ScrollIntoView(true);
				this._viewportElement.ScrollTop = this._viewportElement.ScrollTop + (int)y;
			}
		}

		public override void NavigateToLastPage()
		{
			this.NavigateToPage(_pages.Count);
		}

		public override void NavigateToFirstPage()
		{
			this.NavigateToPage(1);
		}

		public override void SetPageContent(int pageNumber, string pageContent)
		{
			int index = pageNumber - 1;

			// Any existing content, including a loading indicator, is replaced by the new HTML.
			var jPageElement = jQuery.FromElement(_pages[index]);
			jPageElement.Empty();
			jPageElement.Append(pageContent);
			var anchor = jQuery.Select("a[href]", _pages[index]);
			var anchorLength = anchor.Length;
			for (var i = 0; i < anchorLength; i++)
			{
				var href = anchor[i].Attributes.GetNamedItem("href").Value;
				// Links to a fragment, whether bare or inside an http address, go to the bookmark
				// handler; every other link goes to the hyperlink handler.
				if (href.StartsWith("#") || (href.StartsWith("http") && href.IndexOf('#') != -1))
				{
					jQuery.FromElement(anchor[i]).Click(this.OnBookmarkClick);
					continue;
				}
				jQuery.FromElement(anchor[i]).Click(this.OnHyperlinkClick);
			}
			// A highlight requested before this page's markup existed is applied now that the
			// markup may contain its target.
			if (!String.IsNullOrEmpty(_delayedHighlightElementUID))
			{
				HighlightElement(_delayedHighlightElementUID);
			}
			// Newly inserted cells that carry tooltip attributes need mouse handlers bound.
			TooltipManager.GetInstance().Update();
		}

		public override int GetCurrentPageNumber()
		{
			return this._currentPageNumber;
		}

		public override bool IsLastPage()
		{
			// Uses the stored page number, so the answer can lag behind scrolling by up to the 250
			// ms throttle.
			return this._currentPageNumber == this._pages.Count;
		}

		public override bool IsFirstPage()
		{
			return this._currentPageNumber == 1;
		}

		public override void DeletePageContent(int pageNumber)
		{
			var pageIndex = pageNumber - 1;
			if (pageIndex < 0 && pageIndex > this._pages.Count - 1)
			{
				if (_errorProvider != null)
				{
					_errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.IndexOutOfRangeMessage()));
				}
				else
				{
					throw new Exception(ErrorLocalizeProvider.IndexOutOfRangeMessage());
				}
			}
			else
			{
				// Emptying the page and putting a clone of the loading indicator back shows the
				// page as loading again; a clone is needed because a DOM node can have only one
				// parent.
				var pageElement = jQuery.FromElement(this._pages[pageIndex]);
				pageElement.Empty();
				if (this._loadingIndicator != null)
				{
					this._pages[pageIndex].AppendChild(this._loadingIndicator.CloneNode(true));
				}
			}
		}

		public override void SetLoadingIndicator(Element indicatorElement)
		{
			// Before the indicator is switched, pages whose first child has the same markup as the
			// old indicator are emptied to remove it.
			if (_loadingIndicator != null && _pages != null && _pages.Count != 0)
			{
				for (int i = 0; i < _pages.Count; i++)
				{
					if (_pages[i].FirstChild != null
						&& _pages[i].FirstChild.InnerHTML == _loadingIndicator.InnerHTML)
					{
						jQuery.FromElement(_pages[i]).Empty();
					}
				}
				_loadingIndicator = null;
			}

			_loadingIndicator = indicatorElement;

			if (_loadingIndicator != null && _pages != null && _pages.Count != 0)
			{
				for (int i = 0; i < _pages.Count; i++)
				{
					if (_pages[i].ChildNodes.Length == 0)
					{
						_pages[i].AppendChild(_loadingIndicator);
					}
				}
			}
		}

		private void InitializePages(List<ElementSizeModel> pageSizes, Element viewport)
		{
			// The old page divs are emptied before a new list is built; InitializeView has already
			// emptied the viewport itself.
			if (_pages != null && _pages.Count != 0)
			{
				for (int i = 0; i < _pages.Count; i++)
				{
					jQuery.FromElement(_pages[i]).Empty();
				}
			}
			_pages = new System.Collections.Generic.List<Element>();

			for (int i = 0; i < pageSizes.Count; i++)
			{
				// Each page is a wrapper div holding the sized page div; only the inner div is
				// stored and later filled.
				var pageDivWrapper = (DivElement)Document.CreateElement("div");
				viewport.AppendChild(pageDivWrapper);
				pageDivWrapper.ClassName = WrapperPageDivCssClass;
				var pageDiv = (DivElement)Document.CreateElement("div");
				pageDivWrapper.AppendChild(pageDiv);
				pageDiv.ClassName = PageDivCssClass;
				// Sizes are truncated to whole pixels, so a height of 1122.5 becomes "1122px".
				pageDiv.Style.Height = string.Format("{0}px", (int)pageSizes[i].Height);
				pageDiv.Style.Width = string.Format("{0}px", (int)pageSizes[i].Width);
				if (this._loadingIndicator != null)
				{
					// Each new page gets its own clone of the indicator, so every page can show it
					// at once.
					pageDiv.AppendChild(this._loadingIndicator.CloneNode(true));
				}

				this._pages.Add(pageDiv);
			}
		}

		private void OnScroll(jQueryEvent e)
		{
			if (!_scrolling)
			{
				_scrolling = true;
				Window.SetTimeout(ScrollEventHandler, 250);
			}
		}

		private void ScrollEventHandler()
		{
			// With no DisplayedPageChangedEvent subscriber, no page tracking happens at all, and
			// the current page number is not updated either.
			if (DisplayedPageChangedEvent != null)
			{
				var pageNumberSynchronized = true;
				for (int i = 0; i < _pages.Count; i++)
				{
					if (InViewport(_pages[i], _viewportElement))
					{
						DelayCheckPageVisibility(i);
						// Only the first visible page sets the current page number, and the flag
						// stops later visible pages from overriding it; with pages 3 and 4 in
						// view, the current page becomes 3.
						if (pageNumberSynchronized)
						{
							if (_currentPageNumber != i + 1)
							{
								_currentPageNumber = i + 1;
								CurrentPageNumberChanged();
							}
							pageNumberSynchronized = false;
						}
					}
				}
			}
			_scrolling = false;
		}
		private void DelayCheckPageVisibility(int pageIndex)
		{
			// Visibility is checked again after 100 ms, so pages that are only passed over during
			// fast scrolling are not reported as displayed.
			Window.SetTimeout(() => CheckPageVisibility(pageIndex), 100);
		}

		private void CheckPageVisibility(int pageIndex)
		{
			if (InViewport(_pages[pageIndex], _viewportElement))
			{
				this.DisplayedPageChangedEvent((pageIndex + 1));
			}
		}

		private void CurrentPageNumberChanged()
		{
			if (CurrentPageNumberChangedEvent != null)
			{
				CurrentPageNumberChangedEvent(_currentPageNumber);
			}
		}

		private bool UseLocationScale()
		{
			return jQuery.Browser.WebKit;
		}

		private bool InViewport(Element element, Element viewport)
		{
			return BrowserStrategy.GetBrowserStrategy().InViewport(element, viewport, _zoomValue);
		}

		private void OnBookmarkClick(jQueryEvent e)
		{
			if (BookmarkClickEvent != null)
			{
				e.PreventDefault();
				string href = e.CurrentTarget.Attributes.GetNamedItem("href").Value;
				if (href.StartsWith("http") && href.IndexOf('#') != -1)
				{
					// For an http link with a fragment, only the part from '#' onward is passed,
					// so an address ending in "#p5" yields "#p5".
					href = href.Substr(href.IndexOf('#'));
				}
				BookmarkClickEvent(href);
			}
		}
		private void OnHyperlinkClick(jQueryEvent e)
		{
			if (HyperlinkClickEvent != null)
			{
				HyperlinkClickEvent(e);
			}
		}

		/// <summary>
		/// Scales every page div through CSS zoom, then binds and fires the scroll handler so that
		/// visibility is worked out again at the new scale.
		/// </summary>
		public override void SetZoom(double zoomValue)
		{
			this._zoomValue = zoomValue;
			if (_pages != null && _pages.Count != 0)
			{
				for (int i = 0; i < _pages.Count; i++)
				{
					SetPageZoom(_pages[i], zoomValue);
				}
			}
			jQueryObject jViewport = null;
			jViewport = jQuery.FromElement(_viewportElement);
			jViewport.Scroll(OnScroll);
			jViewport.Trigger("scroll");
		}

		private void SetPageZoom(Element pageElement, double zoomValue)
		{
			// A zoom of 1.25 becomes "125%"; the product is truncated, so 0.333 gives "33%".
			pageElement.Style.Zoom = string.Format("{0}{1}", ((int)(zoomValue * 100)).ToString(), "%");
		}

		public override void HighlightPageArea(int pageNumber, int x, int y, int width, int height, string uid)
		{
			// Any earlier highlight is hidden first, so at most one area stays highlighted.
			if (_highlightedElement != null)
			{
				_highlightedElement.Style.Display = "none";
				_highlightedElement = null;
			}

			_pages[pageNumber].ScrollIntoView(true);
			// Subtracting half the client height roughly centres y; with y = 900 and a
			// 600-pixel-high viewport, the view moves 600 pixels below the page's top.
			_viewportElement.ScrollTop += y - _viewportElement.ClientHeight/2;
			if(!HighlightElement(uid))
			{
				_delayedHighlightElementUID = uid;
			}
		}

		bool HighlightElement(string uid)
		{
			// Highlight targets are found as divs whose data-uid attribute matches, anywhere
			// inside the viewport.
			var highlightedElement = jQuery.FromObject(_viewportElement).Find(string.Format("div[data-uid='{0}']", uid));
			if (highlightedElement.Length > 0)
			{
				_highlightedElement = highlightedElement[0];
				_highlightedElement.Style.Display = "block";
				string posHighlightClass = this.GetSearchHighlightClass();
				// With no configured class, an inline translucent green fill is used; with a
				// class, the inline styles are cleared so that the class controls the look.
				if (String.IsNullOrEmpty(posHighlightClass))
				{
					_highlightedElement.Style.Background = "green";
					_highlightedElement.Style.Opacity = "0.3";
				}
				else
				{
					_highlightedElement.Style.Background = null;
					_highlightedElement.Style.Opacity = null;
					_highlightedElement.ClassName = posHighlightClass;
				}
				// Clearing the pending uid stops later page loads from applying this highlight
				// again.
				_delayedHighlightElementUID = null;
				return true;
			}

			return false;
		}

		public override void CancelPageAreaHighlighting()
		{
			// Also drops a pending uid, so a page that loads later does not show a cancelled
			// highlight.
			_delayedHighlightElementUID = null;
			if (_highlightedElement != null)
			{
				_highlightedElement.Style.Display = "none";
				_highlightedElement = null;
			}
		}
	}
}
