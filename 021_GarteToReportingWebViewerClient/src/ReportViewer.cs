/*
 * Builds a report viewer inside the element found by a jQuery selector. It adds a viewport div and
 * a hidden printing area, then wires an ErrorProvider, a DocumentManager and, if the container
 * exists, a ViewManager together through callbacks. Public methods pass settings, navigation,
 * search, export and print calls on to those objects. The private On* handlers take their results,
 * update the page, document-map and thumbnail views, and then raise the matching public event if
 * one is assigned. Page content flows in a loop: the ViewManager reports a displayed page, the
 * DocumentManager loads it, and InternalPageInfoLoadedEvent hands the content back to
 * ViewManager.SetPageContent.
 */
using System;
using System.Collections.Generic;
using System.Html;
using jQueryApi;
using Model = GarteTo.Reporting.WebViewer.Model;
using View = GarteTo.Reporting.WebViewer.Client.View;
using GarteTo.Reporting.WebViewer.Client.Export;

namespace GarteTo.Reporting.WebViewer.Client
{
	public class ReportViewer
	{
		/// <summary>
		/// Zero-height div that holds the print iframe; it is only created when the container
		/// selector matched something.
		/// </summary>
		private jQueryObject _printingArea;
		/// <summary>
		/// While false, Print loads the print PDF link in an iframe instead of calling
		/// DocumentManager.PrintDocument.
		/// </summary>
		private bool _useOldPrintingMechanism = false;
		/// <summary>
		/// RenderDocument and LoadReportParameters read this name; InitializeProperties resets it
		/// to null.
		/// </summary>
		public string ReportName;
		public List<Model.ParameterModel> Parameters;

		private ErrorProvider _errorProvider;
		private DocumentManager _documentManager;
		/// <summary>
		/// Stays null when the constructor's selector matched nothing, which is why most navigation
		/// methods check it first.
		/// </summary>
		private View.ViewManager _viewManager;
		private View.DocumentMapView _documentMapView;
		private View.ThumbnailsView _thumbnailsView;
		private Element _viewportElement;
		/// <summary>
		/// Shown while document info loads; OnError compares its InnerHTML with the viewport's
		/// first child to detect that state.
		/// </summary>
		private Element _documentLoadingElement;

		public PrintCallback PrintStartedEvent;
		public PrintCallback PrintCompletedEvent;
		public ErrorCallback ErrorEvent;
		public ReportParametersLoadedCallback ReportParametersLoadedEvent;
		public DocumentInfoLoadedCallback DocumentInfoLoadedEvent;
		public ThumbnailsInfoLoadedCallback ThumbnailsInfoLoadedEvent;
		public PageCallback CurrentPageChangedEvent;
		public PageInfoLoadedCallback PageInfoLoadedEvent;
		/// <summary>
		/// Points at ViewManager.SetPageContent; without a view manager it stays null and page
		/// content reaches only the public event.
		/// </summary>
		private PageInfoLoadedCallback InternalPageInfoLoadedEvent;
		public DocumentMapInfoCallback DocumentMapLoadedEvent;
		public DocumentMapElementClickCallback DocumentMapElementClickEvent;
		public PageCallback ThumbnailClickEvent;
		public SearchCompletedCallback SearchCompletedEvent;

		/// <summary>
		/// Order matters: the error provider must exist before the document manager that receives
		/// it, and the view manager needs the viewport built first.
		/// </summary>
		public ReportViewer(string selector)
		{
			jQueryObject containerElement = jQuery.Select(selector);

			if (containerElement.Length > 0)
			{
				jQueryObject viewportElement = jQuery.FromHtml("<div class='ssr_reportArea'></div>");
				_viewportElement = viewportElement.GetElement(0);

				_printingArea = jQuery.FromHtml(@"<div style='height:0px;overflow:hidden;'></div>");

				// The viewport goes in first and the printing area after it, so the printing area
				// sits below the report.
				containerElement.Append(viewportElement);
				containerElement.Append(_printingArea);
			}
			else
			{
				_viewportElement = null;
			}

			InitializeErrorProvider();
			InitializeDocumentManager(_errorProvider);

            if (_viewportElement != null)
            {
			InitializeViewManager(_viewportElement);
            }

			InitializeProperties();

			// Print progress comes back as window messages, which OnMessage matches by document
			// id.
			Window.AddEventListener("message", OnMessage);
		}

		private void OnMessage(ElementEvent messageRaw)
		{
			MessageEvent message = (MessageEvent)messageRaw;

			// A message only counts if it equals the current document id plus the suffix, e.g. id
			// "abc" gives "abc.printstarted"; messages for other documents fall through both
			// branches.
			if (message.Data == _documentManager.GetDocumentId() + ".printstarted")
			{
				if (PrintStartedEvent != null)
				{
					PrintStartedEvent();
				}
			}
			else if (message.Data == _documentManager.GetDocumentId() + ".printcompleted")
			{
				if (PrintCompletedEvent != null)
				{
					PrintCompletedEvent();
				}
			}
		}

		private void InitializeErrorProvider()
		{
			_errorProvider = new ErrorProvider();
			_errorProvider.ErrorEvent = OnError;
		}

		private void InitializeDocumentManager(ErrorProvider errorProvider)
		{
			_documentManager = new DocumentManager(errorProvider);
			_documentManager.ReportParametersLoadedEvent = OnReportParametersLoaded;
			_documentManager.DocumentInfoLoadedEvent = OnDocumentInfoLoaded;
			_documentManager.PageInfoLoadedEvent = OnPageInfoLoaded;
			_documentManager.ThumbnailsInfoLoadedEvent = OnThumbnailsInfoLoaded;
			_documentManager.PageDeletedFromCacheEvent = OnPageDeletedFromCache;
			_documentManager.DocumentMapInfoLoadedEvent = OnDocumentMapInfoLoaded;
			_documentManager.HighlightElementEvent = OnHighlightElementCallback;
			_documentManager.SearchCompletedEvent = OnSearchCompletedCallback;

		}

		private void InitializeViewManager(Element viewport)
		{
			_viewManager = new View.ViewManager(viewport);
			_viewManager.SetPageView(new View.PageView(_errorProvider));
			_viewManager.DisplayedPageChangedEvent = OnDisplayedPageChanged;
			_viewManager.CurrentPageNumberChangedEvent = OnCurrentPageChanged;
			// This links DocumentManager page results to the view's content without a direct
			// reference between the two objects.
			InternalPageInfoLoadedEvent = _viewManager.SetPageContent;
			_viewManager.BookmarkClickEvent = GoToBookmark;
			// The view manager gets a default page loading indicator; SetPageLoadingElement can
			// replace it later.
			_viewManager.SetLoadingIndicator(View.LoadingIndicator.CreatePageLoadingElement());
		}

		private void InitializeProperties()
		{
			ReportName = null;
			Parameters = new List<Model.ParameterModel>();
			_documentLoadingElement = View.LoadingIndicator.CreateDocumentLoadingElement();
		}

		public void SetUseOldPrintingMechanism(bool value)
		{
			_useOldPrintingMechanism = value;
		}

		public void SetServiceUrl(string serviceUrl)
		{
			_documentManager.SetServiceUrl(serviceUrl);
		}

		public string GetServiceUrl()
		{
			return _documentManager.GetServiceUrl();
		}

		public void AddCustomHeader(string name, string value)
		{
			_documentManager.AddCustomHeader(name, value);
		}

		public void SetServiceRequestTimeout(int timeout)
		{
			_documentManager.SetServiceRequestTimeout(timeout);
		}

		public int GetServiceRequestTimeout()
		{
			return _documentManager.GetServiceRequestTimeout();
		}

		/// <summary>
		/// Updates the value of the first parameter with that exact name and leaves its Type
		/// untouched; if no parameter has the name, it appends a new one. Because existing names
		/// are updated, these setters never add duplicates.
		/// </summary>
		public void SetParameter(string name, string value)
		{
			Model.ParameterModel parameter = GetParameter(name);

			if (parameter != null)
			{
				parameter.Value = value;
			}
			else
			{
				parameter = new Model.ParameterModel();
				parameter.Name = name;
				parameter.Value = value;
				Parameters.Add(parameter);
			}
		}

		/// <summary>
		/// Same lookup as SetParameter, but it also sets Type on both the update path and the
		/// insert path.
		/// </summary>
		public void SetTypedParameter(string name, string type, string value)
		{
			Model.ParameterModel parameter = GetParameter(name);

			if (parameter != null)
			{
				parameter.Value = value;
				parameter.Type = type;
			}
			else
			{
				parameter = new Model.ParameterModel();
				parameter.Name = name;
				parameter.Value = value;
				parameter.Type = type;
				Parameters.Add(parameter);
			}
		}

		/// <summary>
		/// Linear scan with an exact, case-sensitive == match; returns the first hit, or null if
		/// none matches.
		/// </summary>
		public Model.ParameterModel GetParameter(string name)
		{
			foreach (Model.ParameterModel parameter in Parameters)
			{
				if (parameter.Name == name)
				{
					return parameter;
				}
			}

			return null;
		}

		public Model.ThumbnailSizeModel GetThumbnailSize()
		{
			return _documentManager.ThumbnailSize;
		}

		public void SetThumbnailSize(int width, int height)
		{
			_documentManager.ThumbnailSize = new Model.ThumbnailSizeModel(width, height);
		}

		public string GetSearchHighlightClass()
		{
			return _viewManager.GetSearchHighlightClass();
		}

		public void SetSearchHighlightClass(string className)
		{
			_viewManager.SetSearchHighlightClass(className);
		}

		/// <summary>
		/// Reports support when the body's style object exposes a "zoom" field.
		/// </summary>
		public bool SupportZoom()
		{
			return Type.HasField(Document.Body.Style, "zoom");
		}

		/// <summary>
		/// Clears the viewport and shows the loading element, empties any map and thumbnail views,
		/// then requests document info for the current ReportName and Parameters. Building the view
		/// continues in OnDocumentInfoLoaded once the info arrives.
		/// </summary>
		public void RenderDocument()
		{
            if (_viewportElement != null)
            {
			jQuery.FromElement(_viewportElement).Empty();
			_viewportElement.AppendChild(_documentLoadingElement);
            }
            if (_documentMapView != null)
            {
                _documentMapView.ClearContent();
            }
            if (_thumbnailsView != null)
            {
                _thumbnailsView.ClearContent();
            }
            _documentManager.LoadDocumentInfo(ReportName, Parameters);
		}

		public void LoadReportParameters()
		{
			_documentManager.LoadReportParameters(ReportName);
		}

		/// <summary>
		/// Returns -1 when there is no view manager.
		/// </summary>
		public int GetCurrentPage()
		{
			if (_viewManager != null)
			{
				return _viewManager.GetCurrentPageNumber();
			}

			return -1;
		}

        public void SetCurrentPage(int pageNumber)
        {
			if (_viewManager != null)
			{
                _viewManager.NavigateToPage(pageNumber);
			}
        }

		/// <summary>
		/// Does nothing on the last page; otherwise it moves one page on, e.g. from page 3 to page
		/// 4.
		/// </summary>
		public void NextPage()
		{
			if (_viewManager != null && !_viewManager.IsLastPage())
			{
				int currentPageNumber = _viewManager.GetCurrentPageNumber();
				_viewManager.NavigateToPage(currentPageNumber + 1);
			}
		}

		/// <summary>
		/// Mirror of NextPage: from page 4 it navigates to page 3, and on the first page it does
		/// nothing.
		/// </summary>
		public void PrevPage()
		{
			if (_viewManager != null && !_viewManager.IsFirstPage())
			{
				int currentPageNumber = _viewManager.GetCurrentPageNumber();
				_viewManager.NavigateToPage(currentPageNumber - 1);
			}
		}

		public void ZoomOut()
		{
			_viewManager.ZoomOut();
		}

		public void ZoomIn()
		{
			_viewManager.ZoomIn();
		}

		public void FirstPage()
		{
			if (_viewManager != null && !_viewManager.IsFirstPage())
			{
				_viewManager.NavigateToFirstPage();
			}
		}

		public void LastPage()
		{
			if (_viewManager != null && !_viewManager.IsLastPage())
			{
				_viewManager.NavigateToLastPage();
			}
		}

		/// <summary>
		/// Without a view manager this returns true, and so does IsLastPage, so callers see a
		/// single-page state.
		/// </summary>
		public bool IsFirstPage()
		{
			if (_viewManager != null)
			{
				return _viewManager.IsFirstPage();
			}

			return true;
		}

		public bool IsLastPage()
		{
			if (_viewManager != null)
			{
				return _viewManager.IsLastPage();
			}

			return true;
		}

		public void SetPageView(View.PageViewBase viewModel)
		{
			if (_viewManager != null)
			{
				_viewManager.SetPageView(viewModel);
			}
		}

		public void LoadThumbnails()
		{
			_documentManager.LoadThumbnailsInfo();
		}

		public void ExportToExcel(ExcelExportOptions options)
		{
			_documentManager.ExportDocument("excel", options);
		}

		public void ExportToPdf(PdfExportOptions options)
		{
			_documentManager.ExportDocument("pdf", options);
		}

		public void ExportToHtml()
		{
			_documentManager.ExportDocument("html", null);
		}

		/// <summary>
		/// Builds the html export link and fetches it with jQuery's default request type; the
		/// response goes to the callback and the document does not open.
		/// </summary>
		public void ExportToHtmlAjax(AjaxRequestCallback callback)
		{
			string link = _documentManager.GetExportLink("html", null);		     
			jQuery.Ajax(new jQueryAjaxOptions
			{
				Url = link,
				Success = callback
			});
		}

        public void ExportToRtf()
        {
            _documentManager.ExportDocument("rtf", null);
        }
        
        public void ExportToXps()
        {
            _documentManager.ExportDocument("xps", null);
        }

        public void ExportToXlsx(ExcelOpenXMLExportOptions options)
        {
            _documentManager.ExportDocument("xlsx", options);
        }

        /// <summary>
        /// The format string is passed on unchanged, so it must be a name the DocumentManager
        /// knows.
        /// </summary>
        public void ExportTo(string format, ExportOptions options)
        {
            _documentManager.ExportDocument(format, options);
        }

		/// <summary>
		/// On the iframe path each call replaces the printing area's HTML, so only the latest print
		/// iframe remains. Start and completion are reported through window messages handled in
		/// OnMessage.
		/// </summary>
		public void Print()
		{
            if (_useOldPrintingMechanism)
            {
			_documentManager.PrintDocument();
		}
            else
            {
                _printingArea.Html(@"<iframe style=""height:0px;"" src=""" + _documentManager.GetPrintPdfLink() + @"""/>");
            }
		}

		public void SetPageCacheSize(int pageCountInCache)
		{
			_documentManager.SetPageCacheSize(pageCountInCache);
		}

		public void LoadDocumentMapInfo()
		{
			_documentManager.LoadDocumentMapInfo();
		}

		/// <summary>
		/// If the document is already loaded, the map is fetched now; otherwise
		/// OnDocumentInfoLoaded fetches it later. A selector with no match detaches any earlier map
		/// view.
		/// </summary>
		public void SetDocumentMapControl(string selector)
		{
			jQueryObject documentMap = jQuery.Select(selector);

			if (documentMap.Length > 0)
			{
				_documentMapView = new View.DocumentMapView(documentMap.GetElement(0));
				_documentMapView.ElementClickEvent = OnDocumentMapElementClick;

				if (_documentManager.Status == DocumentStatus.Loaded)
				{
					_documentManager.LoadDocumentMapInfo();
				}
			}
			else
			{
				_documentMapView = null;
			}
		}

		/// <summary>
		/// Works like SetDocumentMapControl: thumbnails load at once if the document is loaded,
		/// else after document info arrives, and no match detaches the view.
		/// </summary>
		public void SetThumbnailsControl(string selector)
		{
			jQueryObject thumbnailsControl = jQuery.Select(selector);

			if (thumbnailsControl.Length > 0)
			{
				_thumbnailsView = new View.ThumbnailsView(thumbnailsControl.GetElement(0));
				_thumbnailsView.ElementClickEvent = OnThumbnailClick;

				if (_documentManager.Status == DocumentStatus.Loaded)
				{
					_documentManager.LoadThumbnailsInfo();
				}
			}
			else
			{
				_thumbnailsView = null;
			}
		}

		/// <summary>
		/// This only takes effect after SetThumbnailsControl has attached a view; called earlier,
		/// it is silently ignored.
		/// </summary>
		public void SetInvisibleThumbnailCacheSize(int invisibleCacheSize)
		{
			if (_thumbnailsView != null)
			{
				_thumbnailsView.SetInvisibleThumbnailCacheSize(invisibleCacheSize);
			}
		}

		/// <summary>
		/// Also serves as the view manager's bookmark click handler and the document-map click
		/// path. An unknown bookmark or a missing view manager makes this a no-op.
		/// </summary>
		public void GoToBookmark(string bookmark)
		{
			Model.BookmarkInfo bookmarkInfo = _documentManager.GetBookmarkInfo(bookmark);

			if (bookmarkInfo != null && _viewManager != null)
			{
				_viewManager.NavigateToPageElement(bookmarkInfo.PageNumber, bookmarkInfo.X, bookmarkInfo.Y);
			}
		}

		public void SetHyperlinkClickHandler(HyperlinkCallback hyperlinkCallback)
		{
			if (_viewManager != null)
			{
				_viewManager.HyperlinkClickEvent = hyperlinkCallback;
			}
		}

		/// <summary>
		/// The new element is shown from the next RenderDocument on, and OnError compares against
		/// it.
		/// </summary>
		public void SetDocumentLoadingElement(Element indicatorElement)
		{
			_documentLoadingElement = indicatorElement;
		}

		public void SetPageLoadingElement(Element indicatorElement)
		{
			if (_viewManager != null)
			{
				_viewManager.SetLoadingIndicator(indicatorElement);
			}
		}

		public void FindText(string text)
		{
			_documentManager.FindText(text);
		}

		public void FindNext()
		{
			_documentManager.FindNext();
		}

		public void FindPrevious()
		{
			_documentManager.FindPrevious();
		}

		public void ResetSearchHiglighting()
		{
			_viewManager.CancelPageAreaHighlighting();
		}

        public void SetTooltipClass(string name)
        {
            View.TooltipManager.GetInstance().SetClassName(name);
        }

        public string GetTooltipClass()
        {
            return View.TooltipManager.GetInstance().GetClassName();
        }


		/// <summary>
		/// The viewport is only emptied when its first child matches the loading element, meaning
		/// document loading failed. Errors that happen after pages are drawn leave those pages in
		/// place.
		/// </summary>
		private void OnError(ErrorModel errorModel)
		{
			if (_viewportElement != null && _viewportElement.FirstChild != null && _viewportElement.FirstChild.InnerHTML == _documentLoadingElement.InnerHTML)
			{
				jQuery.FromElement(_viewportElement).Empty();
			}

			if (ErrorEvent != null)
			{
				ErrorEvent(errorModel);
			}
		}

		private void OnReportParametersLoaded(List<Model.ParameterModel> parameters)
		{
			if (ReportParametersLoadedEvent != null)
			{
				ReportParametersLoadedEvent(parameters);
			}
		}

		/// <summary>
		/// Sets up the view with the page sizes first, then requests the map and thumbnails only
		/// for views that are attached, and raises the public event last.
		/// </summary>
		private void OnDocumentInfoLoaded(List<Model.ElementSizeModel> pages)
		{
			if (_viewManager != null)
			{
				_viewManager.InitializeView(pages);
			}

			if (_documentMapView != null)
			{
				_documentManager.LoadDocumentMapInfo();
			}

			if (_thumbnailsView != null)
			{
				_documentManager.LoadThumbnailsInfo();
			}

			if (DocumentInfoLoadedEvent != null)
			{
				DocumentInfoLoadedEvent(pages);
			}
		}

		/// <summary>
		/// The internal handler runs first, so page content is in the view before subscribers are
		/// told.
		/// </summary>
		private void OnPageInfoLoaded(int pageNumber, string pageContent)
		{
			if (InternalPageInfoLoadedEvent != null)
			{
				InternalPageInfoLoadedEvent(pageNumber, pageContent);
			}
			if (PageInfoLoadedEvent != null)
			{
				PageInfoLoadedEvent(pageNumber, pageContent);
			}
		}

		private void OnThumbnailsInfoLoaded(List<string> thumbnailsLink)
		{
			if (_thumbnailsView != null)
			{
				_thumbnailsView.SetContent(thumbnailsLink);
			}

			if (ThumbnailsInfoLoadedEvent != null)
			{
				ThumbnailsInfoLoadedEvent(thumbnailsLink);
			}
		}

		/// <summary>
		/// Keeps the thumbnail selection in step with the page the view reports as current.
		/// </summary>
		private void OnCurrentPageChanged(int pageNumber)
		{
			if (_thumbnailsView != null)
			{
				_thumbnailsView.SetSelected(pageNumber);
			}

			if (CurrentPageChangedEvent != null)
			{
				CurrentPageChangedEvent(pageNumber);
			}
		}

		/// <summary>
		/// Pages are requested lazily, only when the view manager reports that one is displayed.
		/// </summary>
		private void OnDisplayedPageChanged(int pageNumber)
		{
			_documentManager.LoadPageInfo(pageNumber);
		}

		/// <summary>
		/// When the document manager evicts a page from its cache, the view drops that page's
		/// content too.
		/// </summary>
		private void OnPageDeletedFromCache(int pageNumber)
		{
			if (_viewManager != null)
			{
				_viewManager.DeletePageContent(pageNumber);
			}
		}

		private void OnDocumentMapInfoLoaded(string documentTree)
		{
			if (_documentMapView != null)
			{
				_documentMapView.SetContent(documentTree);
			}
			if (DocumentMapLoadedEvent != null)
			{
				DocumentMapLoadedEvent(documentTree);
			}
		}

		/// <summary>
		/// Navigation happens before the public event, so subscribers see the new position.
		/// </summary>
		private void OnDocumentMapElementClick(string bookmarkName)
		{
			GoToBookmark(bookmarkName);
			if (DocumentMapElementClickEvent != null)
			{
				DocumentMapElementClickEvent(bookmarkName);
			}
		}

		/// <summary>
		/// Goes through SetCurrentPage, so a click does nothing without a view manager, but the
		/// public event is still raised.
		/// </summary>
		private void OnThumbnailClick(int pageNumber)
		{
			SetCurrentPage(pageNumber);
			if (ThumbnailClickEvent != null)
			{
				ThumbnailClickEvent(pageNumber);
			}
		}

		private void OnHighlightElementCallback(int pageIndex, int x, int y, int width, int height, string uid)
		{
			_viewManager.HighlightPageArea(pageIndex, x, y, width, height, uid);
		}

		/// <summary>
		/// A failed search clears any earlier highlight before subscribers are notified.
		/// </summary>
		private void OnSearchCompletedCallback(bool textFound)
		{
			if (!textFound)
			{
				_viewManager.CancelPageAreaHighlighting();
			}
			if (SearchCompletedEvent != null)
			{
				SearchCompletedEvent(textFound);
			}
		}
	}
}
