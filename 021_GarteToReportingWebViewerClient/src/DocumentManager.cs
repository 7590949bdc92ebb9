/*
 * Drives the client side of a report viewer: it asks a reporting service, through ServiceProvider,
 * for a report's parameters, then for a rendered document, and then for single pages, thumbnails,
 * the document map and text search hits. Each request is asynchronous; its handler parses the JSON
 * reply, updates the shared Status, page list, bookmark map and search state, and raises the
 * matching public callback. Page, thumbnail, map and search requests go ahead only once Status is
 * Loaded, which only a successful LoadDocumentInfo reply sets. When the server reports the
 * document gone, the "Full" variants resend the report name and parameters with the request.
 */
using System;

namespace GarteTo.Reporting.WebViewer.Client {
    using GarteTo.Reporting.WebViewer.Model;
    using GarteTo.Reporting.WebViewer.Client.Export;
    using System.Collections.Generic;
    using jQueryApi;

    using System.Html;
    using System.Xml;

    public class DocumentManager {
        /// <summary>
        /// Server-side id of the rendered document, taken from the document info reply and sent
        /// with every page, thumbnail, map, search, export and print request.
        /// </summary>
        private string _documentId;
        private ErrorProvider _errorProvider;
        private ServiceProvider _serviceProvider;
        /// <summary>
        /// Set from the reply's HasDocumentMap; when false, the map loaders skip the server and
        /// report an empty map.
        /// </summary>
        private bool _hasBookmark;
        /// <summary>
        /// One entry per rendered page, in page order, so index = page number - 1; the Loaded and
        /// Loading flags stop the same page being requested twice.
        /// </summary>
        private List<PageInfoModel> _documentPages;
        /// <summary>
        /// Indices (zero-based) of pages currently marked Loaded and counted against the cache
        /// limit; it stays null until SetPageCacheSize runs.
        /// </summary>
        private List<int> _pageCache;
        private string _reportName;
        /// <summary>
        /// Kept so the "Full" requests can send the same report name and parameters again after the
        /// server drops the document.
        /// </summary>
        private List<ParameterModel> _reportParameters;
        /// <summary>
        /// Window name patterns; the placeholder gets the report name reduced to letters, digits
        /// and underscores, so reopening the same report reuses its window.
        /// </summary>
        private const string ExportWindowName = "Export_{0}";
        private const string PrintWindowName = "Print_{0}";

        public List<string> ThumbnailsLink;
        public string DocumentTitle;
        public DocumentStatus Status;

        public ThumbnailSizeModel ThumbnailSize;
        /// <summary>
        /// Bookmark name to page and position, filled from the document map and emptied on each new
        /// LoadDocumentInfo.
        /// </summary>
        private Dictionary<string, BookmarkInfo> _bookmarks = new Dictionary<string, BookmarkInfo>();
        /// <summary>
        /// Page cache limit: -1 until SetPageCacheSize is called and 0 after a negative size;
        /// AddPageToCache tracks pages only while this is above zero.
        /// </summary>
        private int _pageInCache = -1;

        public ReportParametersLoadedCallback ReportParametersLoadedEvent = null;
        public DocumentInfoLoadedCallback DocumentInfoLoadedEvent = null;
        public PageInfoLoadedCallback PageInfoLoadedEvent = null;
        public ThumbnailsInfoLoadedCallback ThumbnailsInfoLoadedEvent = null;
        public PageCallback PageDeletedFromCacheEvent = null;
        public DocumentMapInfoCallback DocumentMapInfoLoadedEvent = null;
        public HighlightElementCallback HighlightElementEvent = null;
        public SearchCompletedCallback SearchCompletedEvent = null;

        public string ExportWindowParam = "";
        public string PrintWindowParam = "";

        /// <summary>
        /// The error provider is shared with the ServiceProvider built in Initialize, so client,
        /// server and communication errors all reach the same place.
        /// </summary>
        public DocumentManager(ErrorProvider errorProvider) {
            _errorProvider = errorProvider;
            Initialize();
        }

        private void Initialize() {
            _serviceProvider = new ServiceProvider(_errorProvider);

            // Default thumbnail size sent with thumbnail requests; callers can replace it before
            // calling LoadThumbnailsInfo.
            ThumbnailSize = new ThumbnailSizeModel(100, 100);
        }

        public string GetDocumentId() {
            return _documentId;
        }

        /// <summary>
        /// The result arrives later through ReportParametersLoadedHandler; an empty name is
        /// reported at once and sets Status to Error.
        /// </summary>
        public void LoadReportParameters(string reportName) {
            if (string.IsNullOrEmpty(reportName)) {
                Status = DocumentStatus.Error;
                _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.ReportNameNotDefinedMessage()));
            } else {
                LoadReportParametersRequest request = new LoadReportParametersRequest();
                request.ReportName = reportName;

                _serviceProvider.LoadReportParameters(request, new AjaxRequestCallback(ReportParametersLoadedHandler),
                        new AjaxErrorCallback(ComunicationErrorHandler));
            }
        }

        /// <summary>
        /// Starts a fresh document load: it stores the name and parameters for later "Full"
        /// requests, clears bookmarks, and aborts requests still running for the previous document.
        /// </summary>
        public void LoadDocumentInfo(string reportName, List<ParameterModel> parameters) {
            if (string.IsNullOrEmpty(reportName)) {
                Status = DocumentStatus.Error;
                _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.ReportNameNotDefinedMessage()));
            } else {
                _reportName = reportName;
                _reportParameters = parameters;

                // Changes the caller's ParameterModel objects in place, and the same list is kept
                // in _reportParameters, so the caller sees the wrapped values afterwards.
                PreprocessParameters(parameters);

                _bookmarks.Clear();
                // Aborted requests come back to the error handlers as "abort", which both handlers
                // ignore, so cancelling here raises no error.
                _serviceProvider.AbortRequests();

                _serviceProvider.LoadDocumentInfo(GetDocumentInfoForRequest(), new AjaxRequestCallback(DocumentInfoLoadedHandler),
                        new AjaxErrorCallback(DocumentInfoLoadComunicationErrorHandler));
                // Set after the request is sent; DocumentInfoLoadedHandler later moves it to
                // Loaded or Error.
                Status = DocumentStatus.Loading;
            }
        }

        /// <summary>
        /// Prepares parameters for the request: every string value becomes a quoted, escaped
        /// literal, a missing Type is guessed from the value, and DefaultValue is always cleared.
        /// </summary>
        private void PreprocessParameters(List<ParameterModel> parameters) {
            foreach (var parameter in parameters) {
                // The check uses the runtime script type, so only values that really are strings
                // get wrapped; numbers and booleans pass through unchanged.
                if (Type.GetScriptType(parameter.Value) == "string") {
                    parameter.Value = WrapStringParameterValue(parameter.Value);
                    }
                // Runs after wrapping, so a wrapped string still reads as "string" and becomes
                // System.String.
                if (string.IsNullOrEmpty(parameter.Type))
                    parameter.Type = DetectType(parameter.Value);
                parameter.DefaultValue = "";
            }
        }

        /// <summary>
        /// Maps the script type of the value to a .NET type name; "number" becomes System.Double,
        /// and anything not listed falls back to System.String.
        /// </summary>
        private string DetectType(string value) {
            switch (Type.GetScriptType(value)) {
                case "string":
                    return "System.String";
                case "boolean":
                    return "System.Boolean";
                case "number":
                    return "System.Double";
            }
            return "System.String";
        }

        /// <summary>
        /// For example the value Say "hi" becomes "Say \"hi\"", with the outer quotes added here
        /// and the inner ones escaped by EscapeString.
        /// </summary>
        private string WrapStringParameterValue(string value) {
            return string.Format("\"{0}\"", EscapeString(value));
        }

        /// <summary>
        /// Backslashes must be doubled first; if this ran later, the backslashes added for quotes
        /// and control characters would be doubled again. For example C:\a/b becomes C:\\a\/b.
        /// </summary>
        private string EscapeString(string value) {
            string result = "";
            result = value.Replace("\\", "\\\\");
            result = result.Replace("\"", "\\\"");
            result = result.Replace("/", "\\/");
            result = result.Replace("\b", "\\b");
            result = result.Replace("\f", "\\f");
            result = result.Replace("\n", "\\n");
            result = result.Replace("\r", "\\r");
            result = result.Replace("\t", "\\t");
            return result;
        }
        /// <summary>
        /// With no document map the callback gets an empty string straight away and no request is
        /// made.
        /// </summary>
        public void LoadDocumentMapInfo() {
            if (Status == DocumentStatus.Loaded) {
                if (_hasBookmark) {
                    LoadDocumentMapInfoRequest loadDocumentMapInfoRequest = new LoadDocumentMapInfoRequest();
                    loadDocumentMapInfoRequest.DocumentId = _documentId;

                    _serviceProvider.LoadDocumentMapInfo(loadDocumentMapInfoRequest, new AjaxRequestCallback(DocumentMapInfoLoadedHandler),
                            new AjaxErrorCallback(ComunicationErrorHandler));
                } else {
                        if (DocumentMapInfoLoadedEvent != null) {
                        DocumentMapInfoLoadedEvent("");
                    }
                }
            } else if (Status != DocumentStatus.Error) {
                Status = DocumentStatus.Error;
                _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.DocumentNotLoadedMessage()));
            }
        }

        /// <summary>
        /// Retry path used when the server says the document is gone; the "null" id together with
        /// the original document info request lets the server render the document again before
        /// answering.
        /// </summary>
        private void LoadDocumentMapInfoFull() {
            if (Status == DocumentStatus.Loaded) {
                if (_hasBookmark) {
                    LoadDocumentMapInfoRequest loadDocumentMapInfoRequest = new LoadDocumentMapInfoRequest();
                    loadDocumentMapInfoRequest.DocumentId = "null";

                    LoadDocumentMapInfoFullRequest loadDocumentMapInfoFullRequest = new LoadDocumentMapInfoFullRequest();
                    loadDocumentMapInfoFullRequest.DocumentInfoRequest = GetDocumentInfoForRequest();
                    loadDocumentMapInfoFullRequest.DocumentMapInfoRequest = loadDocumentMapInfoRequest;

                    _serviceProvider.LoadDocumentMapInfoFull(loadDocumentMapInfoFullRequest, new AjaxRequestCallback(DocumentMapInfoLoadedHandler),
                            new AjaxErrorCallback(ComunicationErrorHandler));

                }
                else {
                        if (DocumentMapInfoLoadedEvent != null) {
                        DocumentMapInfoLoadedEvent("");
                    }
                }
            } else if (Status != DocumentStatus.Error) {
                Status = DocumentStatus.Error;
                _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.DocumentNotLoadedMessage()));
            }
        }

        /// <summary>
        /// Asks for one page by its 1-based number; the page reaches PageInfoLoadedEvent later, and
        /// a page already loaded or in flight is skipped without a request.
        /// </summary>
        public void LoadPageInfo(int pageNumber) {
            if (Status == DocumentStatus.Loaded) {
                // An out-of-range number sets Status to Error, which blocks every later page,
                // thumbnail, map and search request.
                if (pageNumber < 1 || pageNumber > _documentPages.Count) {
                    Status = DocumentStatus.Error;
                    _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.IndexOutOfRangeMessage()));
                } else {
                    int index = pageNumber - 1;
                    if (!_documentPages[index].Loaded && !_documentPages[index].Loading) {
                        LoadPageInfoRequest loadPageInfoRequest = new LoadPageInfoRequest();
                        loadPageInfoRequest.DocumentId = _documentId;
                        loadPageInfoRequest.PageNumber = pageNumber;
                        loadPageInfoRequest.CompartabilitySettings = GetHtmlRenderingCompartabilitySettings();

                        // Marked before sending so repeated calls for the same page while the
                        // reply is pending send nothing.
                        _documentPages[index].Loading = true;

                        _serviceProvider.LoadPageInfo(loadPageInfoRequest, new AjaxRequestCallback(PageInfoLoadedHandler),
                                new AjaxErrorCallback(ComunicationErrorHandler));
                    }
                }
            } else if (Status != DocumentStatus.Error) {
                Status = DocumentStatus.Error;
                _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.DocumentNotLoadedMessage()));
            }
        }

        /// <summary>
        /// Tells the server whether the browser can use CSS transforms, by checking the body's
        /// style object for the transform properties.
        /// </summary>
        private HtmlRenderingCompartabilitySettings GetHtmlRenderingCompartabilitySettings() {
            // By De Morgan the negated AND is true when any of WebkitTransform, MozTransform,
            // OTransform or transform exists; msTransform alone also makes it true.
            bool supportCSS3Transforms = !(!Type.HasField(Document.Body.Style, "WebkitTransform")
                    && !Type.HasField(Document.Body.Style, "MozTransform")
                    && !Type.HasField(Document.Body.Style, "OTransform")
                    && !Type.HasField(Document.Body.Style, "transform"))
                    || Type.HasField(Document.Body.Style, "msTransform");

            return new HtmlRenderingCompartabilitySettings() { UseCSS3Transforms = supportCSS3Transforms };
        }

        /// <summary>
        /// Same as LoadPageInfo, but wrapped with the original document info request so the server
        /// can rebuild a document it no longer holds; PageInfoLoadedHandler calls it after clearing
        /// the page's Loading flag.
        /// </summary>
        public void LoadPageInfoFull(int pageNumber) {
            if (Status == DocumentStatus.Loaded) {
                if (pageNumber < 1 || pageNumber > _documentPages.Count) {
                    Status = DocumentStatus.Error;
                    _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.IndexOutOfRangeMessage()));
                } else {
                    int index = pageNumber - 1;
                    if (!_documentPages[index].Loaded && !_documentPages[index].Loading) {
                        LoadPageInfoRequest loadPageInfoRequest = new LoadPageInfoRequest();
                        loadPageInfoRequest.DocumentId = "null";
                        loadPageInfoRequest.PageNumber = pageNumber;
                        loadPageInfoRequest.CompartabilitySettings = GetHtmlRenderingCompartabilitySettings();

                        _documentPages[index].Loading = true;

                        LoadPageInfoFullRequest loadPageInfoFullRequest = new LoadPageInfoFullRequest();
                        loadPageInfoFullRequest.DocumentInfoRequest = GetDocumentInfoForRequest();
                        loadPageInfoFullRequest.PageInfoRequest = loadPageInfoRequest;

                        _serviceProvider.LoadPageInfoFull(loadPageInfoFullRequest, new AjaxRequestCallback(PageInfoLoadedHandler),
                            new AjaxErrorCallback(ComunicationErrorHandler));
                    }
                }
            } else if (Status != DocumentStatus.Error) {
                Status = DocumentStatus.Error;
                _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.DocumentNotLoadedMessage()));
            }
        }
        /// <summary>
        /// Results arrive in ThumbnailsInfoLoadedHandler, which falls back to
        /// LoadThumbnailsInfoFull if the document has been dropped on the server.
        /// </summary>
        public void LoadThumbnailsInfo() {
            if (Status == DocumentStatus.Loaded) {
                LoadThumbnailsInfoRequest loadThumbnailsInfoRequest = new LoadThumbnailsInfoRequest();
                loadThumbnailsInfoRequest.DocumentId = _documentId;
                loadThumbnailsInfoRequest.ThumbnailSize = ThumbnailSize;

                _serviceProvider.LoadThumbnailsInfo(loadThumbnailsInfoRequest, new AjaxRequestCallback(ThumbnailsInfoLoadedHandler),
                        new AjaxErrorCallback(ComunicationErrorHandler));
            } else if (Status != DocumentStatus.Error) {
                Status = DocumentStatus.Error;
                _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.DocumentNotLoadedMessage()));
            }
        }

        public void LoadThumbnailsInfoFull() {
            if (Status == DocumentStatus.Loaded) {
                LoadThumbnailsInfoRequest loadThumbnailsInfoRequest = new LoadThumbnailsInfoRequest();
                loadThumbnailsInfoRequest.DocumentId = "null";
                loadThumbnailsInfoRequest.ThumbnailSize = ThumbnailSize;

                LoadThumbnailsInfoFullRequest loadThumbnailsInfoFullRequest = new LoadThumbnailsInfoFullRequest();
                loadThumbnailsInfoFullRequest.DocumentInfoRequest = GetDocumentInfoForRequest();
                loadThumbnailsInfoFullRequest.ThumbnailsInfoRequest = loadThumbnailsInfoRequest;

                _serviceProvider.LoadThumbnailsInfoFull(loadThumbnailsInfoFullRequest, new AjaxRequestCallback(ThumbnailsInfoLoadedHandler),
                        new AjaxErrorCallback(ComunicationErrorHandler));
            } else if (Status != DocumentStatus.Error) {
                Status = DocumentStatus.Error;
                _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.DocumentNotLoadedMessage()));
            }
        }

        /// <summary>
        /// Search state kept between calls: the text and document it belongs to, the id of the
        /// highlighted hit, and the page index and hits of the last server reply, so next and
        /// previous can often move without a request.
        /// </summary>
        string _lastSearchDocumentId;
        string _lastSearchedText;
        string _lastFoundElementUniqueId;
        int _lastFoundResultPageIndex;
        List<FoundItemModel> _lastFoundItems;

        /// <summary>
        /// An empty last id forces a new server search from the start.
        /// </summary>
        public void FindText(string text) {
            FindTextExtended(text, true, string.Empty);
        }

        /// <summary>
        /// Does nothing until a search has run; _lastSearchedText stays null until then.
        /// </summary>
        public void FindNext() {
            if (_lastSearchedText != null) {
                FindTextExtended(_lastSearchedText, true, _lastFoundElementUniqueId);
            }
        }

        public void FindPrevious() {
            if (_lastSearchedText != null) {
                FindTextExtended(_lastSearchedText, false, _lastFoundElementUniqueId);
            }
        }

        /// <summary>
        /// Tries to step to the neighbouring hit within the last server reply; only when the
        /// current hit is the last in the direction of travel, or the text or document changed,
        /// does it ask the server.
        /// </summary>
        private void FindTextExtended(string text, bool directSearch, string lastElementUniqueId) {
            // A different document makes the old hits useless, so the state is reset and the
            // request starts from the first page, with LastPageIndex -1.
            if (_lastSearchDocumentId != _documentId) {
                _lastSearchedText = String.Empty;
                _lastFoundItems = null;
                _lastFoundResultPageIndex = -1;

                lastElementUniqueId = String.Empty;
                _lastFoundElementUniqueId = String.Empty;
            }

            if (!String.IsNullOrEmpty(lastElementUniqueId) && _lastFoundItems != null && _lastSearchedText == text) {
                int itemsCount = _lastFoundItems.Count;
                FoundItemModel item = null;

                // A forward search walks the list from the end and a backward search from the
                // start, so the item seen just before the match is the next hit in the wanted
                // direction. With hits [A, B, C] and B current, forward reaches C then B and picks
                // C; backward reaches A then B and picks A.
                int multiplier = directSearch ? -1 : 1;
                for (int i = directSearch ? (itemsCount - 1) : 0; directSearch ? (i >= 0) : (i < itemsCount); i += multiplier) {
                    if (_lastFoundItems[i].ElementsUniqueId == lastElementUniqueId) {
                        if (item != null) {
                            ProcessFoundElement(_lastFoundResultPageIndex, item);
                            OnSearchCompleted(true);
                            return;
                        }
                        // The current hit is at the edge of this page's hits, so the loop stops
                        // and the server is asked to continue past _lastFoundResultPageIndex.
                        break;
                    }
                    item = _lastFoundItems[i];
                }
            }

            _lastSearchedText = text;
            _lastSearchDocumentId = _documentId;

            RequestFindText(text, directSearch, lastElementUniqueId);
        }

        /// <summary>
        /// The server continues from LastPageIndex when a current hit exists; -1 means a fresh
        /// search.
        /// </summary>
        private void RequestFindText(string text, bool directSearch, string lastElementUniqueId) {
            if (Status == DocumentStatus.Loaded) {
                FindTextRequest request = new FindTextRequest();

                request.DocumentId = _documentId;
                request.DirectSearch = directSearch;
                request.Text = text;
                request.LastPageIndex = !String.IsNullOrEmpty(lastElementUniqueId) ? _lastFoundResultPageIndex : -1;

                _serviceProvider.FindText(request, new AjaxRequestCallback(FindTextHandler), new AjaxErrorCallback(ComunicationErrorHandler));

            } else if (Status != DocumentStatus.Error) {
                Status = DocumentStatus.Error;
                _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.DocumentNotLoadedMessage()));
            }
        }

        /// <summary>
        /// Keeps the page's hits for local stepping and highlights the first hit for a forward
        /// search or the last for a backward one, matching the order the local loop expects.
        /// </summary>
        private void ProcessSearchResults(FindTextResponse findTextResponse) {
            if (findTextResponse == null) {
                _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.EmptyResponseMessage()));
                return;
            }
            if (CheckError(findTextResponse.Error)) {
                return;
            }
            // A "not found" reply leaves the previous hits and page index as they were.
            if (!findTextResponse.Found) {
                OnSearchCompleted(false);
                return;
            }

            _lastFoundItems = findTextResponse.FoundItems;
            _lastFoundResultPageIndex = findTextResponse.PageIndex;
            ProcessFoundElement(findTextResponse.PageIndex,
                                findTextResponse.DirectSearch
                                ? findTextResponse.FoundItems[0]
                                : findTextResponse.FoundItems[findTextResponse.FoundItems.Count - 1]);
            OnSearchCompleted(true);
        }

        private void OnSearchCompleted(bool found) {
            if (SearchCompletedEvent != null)
                SearchCompletedEvent(found);
        }

        /// <summary>
        /// Remembering the id here is what lets FindNext and FindPrevious find their place in
        /// _lastFoundItems.
        /// </summary>
        private void ProcessFoundElement(int pageIndex, FoundItemModel foundItem) {
            _lastFoundElementUniqueId = foundItem.ElementsUniqueId;
            if (HighlightElementEvent != null)
                HighlightElementEvent(pageIndex, foundItem.PositionX, foundItem.PositionY,
                                      foundItem.Width, foundItem.Height, foundItem.ElementsUniqueId);
        }

        /// <summary>
        /// Opens the export URL in a window named after the report; any failure, such as no report
        /// loaded yet, is reported through the error provider instead of being thrown.
        /// </summary>
        public void ExportDocument(string format, ExportOptions options) {
            try {
                string reportName = GetValidReportName(_reportName);
                Window.Open(GenerateExportLink(GetServiceUrl(), _documentId, format, options), String.Format(ExportWindowName, reportName), ExportWindowParam);
            } catch (Exception ex) {
                _errorProvider.RaiseClientError(ex);
            }
        }
        public string GetExportLink(string format, ExportOptions options)
        {
            return GenerateExportLink(GetServiceUrl(), _documentId, format, options);
        }
        /// <summary>
        /// For example serviceUrl "/svc", id "abc" and format "PDF" give
        /// "/svc/Export?documentId=abc&amp;format=PDF", followed by "&amp;" and the options' own
        /// parameters when options are given. The values are inserted as given, without encoding.
        /// </summary>
        private string GenerateExportLink(string serviceUrl, string documentId, string format, ExportOptions options) {
            string result = string.Format("{0}/Export?documentId={1}&format={2}", serviceUrl, documentId, format);
            if (options != null)
                result = string.Format("{0}&{1}", result, options.GetRequestParameters());
            return result;
        }

        public void PrintDocument() {
            try {
                string reportName = GetValidReportName(_reportName);
                Window.Open(GeneratePrintLink(GetServiceUrl(), _documentId), String.Format(PrintWindowName, reportName), PrintWindowParam);
            } catch (Exception ex) {
                _errorProvider.RaiseClientError(ex);
            }
        }

        /// <summary>
        /// Same print endpoint as GeneratePrintLink with usepdf=1 added; the link is returned
        /// rather than opened.
        /// </summary>
        public string GetPrintPdfLink() {
            return string.Format("{0}/Print?documentId={1}&usepdf=1", GetServiceUrl(), _documentId);
        }

        /// <summary>
        /// Reduces the name to a window name: every character outside A-Z, a-z, 0-9 and "_" becomes
        /// "_", so "Sales Q1-Report" gives "Sales_Q1_Report". The length stays the same.
        /// </summary>
        private string GetValidReportName(string _reportName) {
            var b = new StringBuilder();
            for (int i = 0; i < _reportName.Length; i++) {

                if ((_reportName[i] >= 'a' && _reportName[i] <= 'z') ||
                     (_reportName[i] >= 'A' && _reportName[i] <= 'Z') ||
                     (_reportName[i] >= '0' && _reportName[i] <= '9') ||
                     _reportName[i] == '_') {
                    b.Append(_reportName[i]);
                } else {
                    b.Append('_');
                }
            }
            return b.ToString();
        }

        private string GeneratePrintLink(string serviceUrl, string documentId) {
            return string.Format("{0}/Print?documentId={1}", serviceUrl, documentId);
        }

        /// <summary>
        /// Only a failed document info request moves Status to Error here; failures of other
        /// requests leave Status alone.
        /// </summary>
        private void DocumentInfoLoadComunicationErrorHandler(jQueryXmlHttpRequest request, string textStatus, Exception error) {
            // Requests cancelled by AbortRequests arrive with error "abort" and are ignored.
            if (error.ToString() != "abort") {
                Status = DocumentStatus.Error;
                _errorProvider.RaiseCommunicationError(request, textStatus, error);
            }
        }

        private void ComunicationErrorHandler(jQueryXmlHttpRequest request, string textStatus, Exception error) {
            if (error.ToString() != "abort") {
                _errorProvider.RaiseCommunicationError(request, textStatus, error);
            }
        }

        /// <summary>
        /// Validates the reply in order (missing reply, server error, missing result, empty id);
        /// each failure sets Error, and only a complete reply sets Loaded and rebuilds the page
        /// list.
        /// </summary>
        private void DocumentInfoLoadedHandler(object data, string textStatus, jQueryXmlHttpRequest request) {
            LoadDocumentInfoResponse response = (LoadDocumentInfoResponse)JsonToObject(data);

            if (response == null) {
                Status = DocumentStatus.Error;
                _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.EmptyResponseMessage()));
            } else if (!CheckError(response.Error)) {
                if (response.Result == null) {
                    Status = DocumentStatus.Error;
                    _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.EmptyResultMessage()));
                } else if (string.IsNullOrEmpty(response.Result.DocumentId)) {
                    Status = DocumentStatus.Error;
                    _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.EmptyDocumentIdMessage()));
                } else {
                    _documentId = response.Result.DocumentId;
                    _hasBookmark = response.Result.HasDocumentMap;
                    DocumentTitle = response.Result.Title;

                    // The page list is rebuilt with numbers 1..N, all not loaded, so pages of the
                    // previous document are requested again.
                    _documentPages = new List<PageInfoModel>();
                    if (_pageCache != null) {
                        // Clears the cache list so it stays in step with the new page list; it is
                        // null if SetPageCacheSize was never called.
                        _pageCache.Clear();
                    }

                    for (int i = 0; i < response.Result.Pages.Count; i++) {
                        PageInfoModel pageInfo = new PageInfoModel();
                        pageInfo.PageNumber = i+1;
                        pageInfo.DocumentId = response.Result.DocumentId;

                        _documentPages.Add(pageInfo);
                    }
                    Status = DocumentStatus.Loaded;
                    if (DocumentInfoLoadedEvent != null) {
                        DocumentInfoLoadedEvent(response.Result.Pages);
                    }
                }
            }
        }

        /// <summary>
        /// On a "document gone" error the map is requested again through the Full variant;
        /// otherwise the bookmarks are parsed before subscribers get the raw map markup.
        /// </summary>
        private void DocumentMapInfoLoadedHandler(object data, string textStatus, jQueryXmlHttpRequest request) {
            LoadDocumentMapInfoResponse response = (LoadDocumentMapInfoResponse)JsonToObject(data);

            if (response == null) {
                _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.EmptyResponseMessage()));
            } else if (response.Error != null && response.Error.ErrorType == ExceptionType.DocumentGonedError) {
                LoadDocumentMapInfoFull();
            } else if (!CheckError(response.Error)) {

                if (response.Result == null) {
                    _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.EmptyResultMessage()));
                } else {
                    ParseDocumentMap(response.Result.DocumentMap);
                        if (DocumentMapInfoLoadedEvent != null) {
                        DocumentMapInfoLoadedEvent(response.Result.DocumentMap);
                    }
                }
            }
        }

        private void PageInfoLoadedHandler(object data, string textStatus, jQueryXmlHttpRequest request) {
            LoadPageInfoResponse response = (LoadPageInfoResponse)JsonToObject(data);

            if (response == null) {
                _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.EmptyResponseMessage()));
            } else {
                // With a page number in the reply, the page's Loading flag is cleared first;
                // otherwise LoadPageInfoFull would see the page as in flight and send nothing.
                if (response.Error != null && response.Error.ErrorType == ExceptionType.DocumentGonedError) {
                    if (response.Result != null && response.Result.PageNumber > 0) {
                        int index = response.Result.PageNumber - 1;
                        _documentPages[index].Loading = false;
                        LoadPageInfoFull(response.Result.PageNumber);
                        return;
                    }
                }
                // A "document gone" reply without a page number falls through here, where
                // CheckError treats it as an ordinary server error.
                if (!CheckError(response.Error)) {
                    if (response.Result == null) {
                        _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.EmptyResultMessage()));
                    } else {
                        int index = response.Result.PageNumber - 1;

                        // Checks the server's page number against the current page list before
                        // indexing, since the list may have been rebuilt after the request was
                        // sent.
                        if (index < 0 || index > _documentPages.Count - 1) {
                            _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.IndexOutOfRangeMessage()));
                        } else {
                            _documentPages[index].Loaded = true;
                            // Caching happens before the event, so a page dropped to make room is
                            // reported to PageDeletedFromCacheEvent before the new page's content
                            // is delivered.
                            AddPageToCache(index);

                            if (PageInfoLoadedEvent != null) {
                                PageInfoLoadedEvent(response.Result.PageNumber, response.Result.PageContent);
                            }
                        }
                    }
                }
            }
        }

        private void ThumbnailsInfoLoadedHandler(object data, string textStatus, jQueryXmlHttpRequest request) {
            LoadThumbnailsInfoResponse response = (LoadThumbnailsInfoResponse)JsonToObject(data);

            if (response == null) {
                _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.EmptyResponseMessage()));
            } else if (response.Error != null && response.Error.ErrorType == ExceptionType.DocumentGonedError) {
                LoadThumbnailsInfoFull();
            } else if (!CheckError(response.Error)) {
                if (response.Result == null) {
                    _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.EmptyResultMessage()));
                } else {
                    ThumbnailsLink = response.Result.ThumbnailsLink;

                    if (ThumbnailsInfoLoadedEvent != null) {
                        ThumbnailsInfoLoadedEvent(ThumbnailsLink);
                    }
                }
            }
        }

        /// <summary>
        /// Subscribers always get a list: an empty one when the reply has no result or no
        /// parameters.
        /// </summary>
        private void ReportParametersLoadedHandler(object data, string textStatus, jQueryXmlHttpRequest request) {
            LoadReportParametersResponse response = (LoadReportParametersResponse)JsonToObject(data);
            if (response == null) {
                _errorProvider.RaiseClientError(new Exception(ErrorLocalizeProvider.EmptyResponseMessage()));
            } else if (!CheckError(response.Error)) {
                if (ReportParametersLoadedEvent != null) {
                    if ((response.Result != null) && (response.Result.ReportParameters != null)) {
                        ReportParametersLoadedEvent(response.Result.ReportParameters);
                    } else {
                        ReportParametersLoadedEvent(new List<ParameterModel>());
                    }
                }
            }
        }

        void FindTextHandler(object data, string textStatus, jQueryXmlHttpRequest request) {
            var findTextResponse = (FindTextResponse)JsonToObject(data);
            ProcessSearchResults(findTextResponse);
        }


        /// <summary>
        /// Built from the stored name and parameters, so every Full retry sends what the last
        /// LoadDocumentInfo sent, including the already wrapped string values.
        /// </summary>
        private LoadDocumentInfoRequest GetDocumentInfoForRequest() {
            LoadDocumentInfoRequest loadDocumentInfoRequest = new LoadDocumentInfoRequest();
            loadDocumentInfoRequest.ReportName = _reportName;
            loadDocumentInfoRequest.Parameters = _reportParameters;
            return loadDocumentInfoRequest;
        }

        /// <summary>
        /// When the cache is full, the page farthest from the one just loaded is dropped first, so
        /// the pages kept cluster around the reader's position.
        /// </summary>
        private void AddPageToCache(int pageIndex)
        {
            if (_pageInCache > 0) {
                if (_pageCache.Count >= _pageInCache)
                    DeletePageFromCache(pageIndex);

                _pageCache.Add(pageIndex);
            }
        }

        /// <summary>
        /// Picks the cached page with the largest distance from the new page; with a cache of [0,
        /// 5, 9] and page 4 added, the distances are 4, 1 and 5, so page index 9 goes. On a tie the
        /// earlier entry wins because the test is strict.
        /// </summary>
        private void DeletePageFromCache(int currentAddedPageIndex)
        {
            var deleteIndex = -1;
            var currentBestMatch = 0;
            int deleteCandidateIndex = -1;

            for (var i = 0; i < _pageCache.Count; i++) {
                int pageDistance = (int)Math.Abs(currentAddedPageIndex - _pageCache[i]);
                // If every distance is zero, no candidate is found, nothing is removed, and the
                // caller still appends the new index.
                if (pageDistance > currentBestMatch)
                {
                    currentBestMatch = pageDistance;
                    deleteCandidateIndex = i;
                }
            }
            if (deleteCandidateIndex != -1) {
                deleteIndex = _pageCache[deleteCandidateIndex];
                // Clearing both flags makes LoadPageInfo fetch the page again when it is next
                // needed; the event gets the 1-based page number.
                _documentPages[deleteIndex].Loading = false;
                _documentPages[deleteIndex].Loaded = false;
                _pageCache.RemoveAt(deleteCandidateIndex);
                if (PageDeletedFromCacheEvent != null)
                    PageDeletedFromCacheEvent(deleteIndex + 1);
            }
        }

        /// <summary>
        /// Any server error also sets Status to Error, which stops later page, thumbnail, map and
        /// search requests until a new document load succeeds.
        /// </summary>
        private bool CheckError(ErrorInfoModel errorModel) {
            if (errorModel != null) {
                Status = DocumentStatus.Error;
                _errorProvider.RaiseServerError(errorModel);
                return true;
            }
            return false;
        }

        private object JsonToObject(object dataObject) {
            return JsonDataConverter.GetData(dataObject);
        }

        /// <summary>
        /// An empty or missing map adds no bookmarks; otherwise every descendant of the root is
        /// scanned.
        /// </summary>
        private void ParseDocumentMap(string markup) {
            if(!string.IsNullOrEmpty(markup)) {
                XmlDocument xmlDocument = XmlDocumentParser.Parse(markup);
                XmlNode rootNode = xmlDocument.DocumentElement;

                ProcessNodes(rootNode.ChildNodes);
            }
        }

        /// <summary>
        /// Walks the tree depth-first; only nodes with a Bookmark attribute and a PageNumber other
        /// than "-1" are recorded, and their X and Y attributes are then read as floats. A later
        /// node with the same bookmark name overwrites an earlier one.
        /// </summary>
        private void ProcessNodes(XmlNodeList nodes) {
            for (int i = 0; i < nodes.Count; i++) {
                if (nodes[i].Attributes.GetNamedItem("PageNumber") != null &&
                        nodes[i].Attributes.GetNamedItem("PageNumber").Value != "-1" &&
                        nodes[i].Attributes.GetNamedItem("Bookmark") != null) {
                    string bookmark = nodes[i].Attributes.GetNamedItem("Bookmark").Value;

                    BookmarkInfo info = new BookmarkInfo();
                    info.PageNumber = int.Parse(nodes[i].Attributes.GetNamedItem("PageNumber").Value);
                    info.X = float.Parse(nodes[i].Attributes.GetNamedItem("X").Value);
                    info.Y = float.Parse(nodes[i].Attributes.GetNamedItem("Y").Value);

                    _bookmarks[bookmark] = info;
                }
                if (nodes[i].ChildNodes.Count > 0) {
                    ProcessNodes(nodes[i].ChildNodes);
                }
            }
        }

        public void SetServiceUrl(string serviceUrl) {
            if (_serviceProvider != null) {
                _serviceProvider.ServiceUrl = serviceUrl;
            }
        }

        public string GetServiceUrl() {
            return _serviceProvider.ServiceUrl;
        }

        public void AddCustomHeader(string name, string value) {
            _serviceProvider.AddCustomHeader(name, value);
        }

        public void SetServiceRequestTimeout(int timeout) {
            _serviceProvider.SetServiceRequestTimeout(timeout);
        }

        public int GetServiceRequestTimeout() {
            return _serviceProvider.GetServiceRequestTimeout();
        }

        /// <summary>
        /// Always starts an empty cache list, so pages loaded before this call keep their Loaded
        /// flag but are no longer counted or evicted. A negative size is treated as 0, which turns
        /// caching off.
        /// </summary>
        public void SetPageCacheSize(int pageCountInCache) {
            if (_pageCache != null) {
                _pageCache.Clear();
                _pageCache = null;
            }
            _pageCache = new List<int>();

            if (pageCountInCache < 0) {
                _pageInCache = 0;
            } else {
                _pageInCache = pageCountInCache;
            }
        }

        /// <summary>
        /// Bookmarks are available only after the document map has been loaded and parsed for the
        /// current document.
        /// </summary>
        public BookmarkInfo GetBookmarkInfo(string bookmark) {
            return _bookmarks[bookmark];
        }
    }
}
