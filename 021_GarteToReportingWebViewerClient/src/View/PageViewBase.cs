/*
 * Defines the contract for a page view: navigation, page content updates, a loading indicator,
 * zoom and area highlighting. It also holds the callback fields the view raises and a search
 * highlight class shared by implementations.
 */
using System.Collections.Generic;
using System.Html;
using jQueryApi;
using GarteTo.Reporting.WebViewer.Model;

namespace GarteTo.Reporting.WebViewer.Client.View
{
	public abstract class PageViewBase
	{
		/// <summary>
		/// Set by whoever owns the view; PageView invokes them with page numbers, bookmark strings
		/// or the raw jQuery click event, and skips each one while it is null.
		/// </summary>
		public PageCallback CurrentPageNumberChangedEvent;
		public PageCallback DisplayedPageChangedEvent;
		public HyperlinkCallback BookmarkClickEvent;
		public jQueryEventHandler HyperlinkClickEvent;
		protected ErrorProvider _errorProvider;
		public string GetSearchHighlightClass()
		{
			return _searchHighlightClass;
		}

		public void SetSearchHighlightClass(string className)
		{
			_searchHighlightClass = className;
		}
		/// <summary>
		/// Empty by default, which PageView treats as a request for its inline green highlight.
		/// </summary>
		private string _searchHighlightClass = string.Empty;

		public abstract void InitializeView(Element viewportElement, List<ElementSizeModel> pageSizes);

		public abstract void NavigateToPage(int pageNumber);
		
		public abstract void NavigateToPageElement(int pageNumber, float x, float y);

		public abstract void NavigateToLastPage();

		public abstract void NavigateToFirstPage();

		public abstract void SetPageContent(int pageNumber, string pageContent);

		public abstract int GetCurrentPageNumber();

		public abstract bool IsLastPage();

		public abstract bool IsFirstPage();

		public abstract void DeletePageContent(int pageNumber);

		public abstract void SetLoadingIndicator(Element indicatorElement);

		public abstract void SetZoom(double zoomValue);

		public abstract void HighlightPageArea(int pageNumber, int x, int y, int width, int height, string uid);

		public abstract void CancelPageAreaHighlighting();
	}
}
