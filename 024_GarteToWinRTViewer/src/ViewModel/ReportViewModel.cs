/*
 * Runs the report viewer screen. It holds one document manager at a time, builds the page,
 * thumbnail, bookmark and export-option view models on top of it, and turns the manager's events
 * into view state. The visible screen is chosen by the CurrentReportStyle string, such as flip,
 * grid, semantic zoom, bookmarks, error or no-report, and most command checks read that string
 * together with IsWaiting and whether a document is loaded. Rendering, drill-through, back/forward
 * and refresh swap in a new manager through UpdateDocumentManager, which moves every subscription
 * to it and resets the page index. After a change of style, waiting state or page,
 * UpdateNavigationCommands re-evaluates the commands and raises CommandsUpdateRequested.
 */
using GarteTo.WinRT.Viewer.Commands;
using GarteTo.WinRT.Viewer.Controls;
using GarteTo.WinRT.Viewer.Localization;
using GarteTo.WinRT.Viewer.Managing;
using GarteTo.WinRT.Viewer.Model;
using GarteTo.WinRT.Viewer.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace GarteTo.WinRT.Viewer.ViewModel
{
    /// <summary>
    /// The _documentManager and _commandManager fields used throughout are inherited from
    /// ViewModelBase, which receives the first manager and the command manager in the constructor.
    /// _documentManager is reassigned whenever UpdateDocumentManager swaps managers, while
    /// _commandManager stays the same for the life of the view model.
    /// </summary>
    internal class ReportViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts as true, and notifies only on a real change. Switching to flip, grid, semantic
        /// zoom or the bookmark tree sets it back to true, and ShowThumbnails flips it.
        /// </summary>
        public bool IsThubmnailsHidden
        {
            get { return _isThubmnailsHidden; }
            set
            {
                if (_isThubmnailsHidden != value)
                {
                    _isThubmnailsHidden = value;
                    RaisePropertyChanged("IsThubmnailsHidden");
                }
            }
        }

        #region Constants

        /// <summary>
        /// These names are the values CurrentReportStyle takes. The switch methods and every Can*
        /// check compare against these exact strings, so renaming one changes which screen is
        /// chosen and which commands are enabled.
        /// </summary>
        private const string GridStyleName = "GridStyle";
        private const string FlipStyleName = "FlipStyle";
        /// <summary>
        /// Format for the export options screen name. OpenOptionsDialog fills {0} with the
        /// Pascal-cased format, so "pdf" gives "PdfOptionsStyle" and "XLSX" gives
        /// "XlsxOptionsStyle".
        /// </summary>
        private const string OptionsStyle = "{0}OptionsStyle";
        private const string StaticStyleName = "StaticStyle";
        private const string ErrorStyleName = "ErrorStyle";
        private const string NoReportStyleName = "NoReportStyle";
        private const string WaitingStyleName = "WaitingStyle";
        private const string ListStyleName = "ListStyle";
        private const string BookmarkStyleName = "BookmarkStyle";
        private const string SemanticZoomStyleName = "SemanticZoomStyle";
        /// <summary>
        /// Report name and history id that RenderReport passes to LoadDocument and
        /// RememberReportState.
        /// </summary>
        private string _reportName;
        private string _historyID;
        #endregion

        #region Fields

        private string _searchText = String.Empty;
        /// <summary>
        /// -1 means no page is selected. UpdateDocumentManager resets it to -1, and DocumentLoaded
        /// sets it to 0 when the new document has content to show.
        /// </summary>
        private int _index = -1;
        private string _currentReportStyle;
        private string _noReportPresenterText = String.Empty;
        private bool _needShowParametersPanel;
        private bool _needShowCredentialsPanel;
        private bool _isWaiting;
        /// <summary>
        /// Content style saved by RememberStyle. While it is empty, RestoreStyle falls back to
        /// semantic zoom and CollapseSubtree falls back to flip view.
        /// </summary>
        private string _contentStyleNameBackup = string.Empty;
        private bool _isThubmnailsHidden = true;
        /// <summary>
        /// When false, ShowBookmarksTree moves the selection back to the root each time. When true,
        /// the last selected bookmark is kept between visits.
        /// </summary>
        private bool _restoreBookmarks = true;
        private Zoom _zoom;

        /// <summary>
        /// Set by SearchCompleted and cleared when the search text changes. CanFindNextPrevText
        /// requires it, so next and previous stay disabled until a first search has finished.
        /// </summary>
        private bool _hasSearchResults;
        /// <summary>
        /// Starts true. SwitchToSemanticZoom sets it to false, and under semantic zoom the
        /// thumbnails command is enabled only while this is false.
        /// </summary>
        private bool _isSourceZoomedInView = true;
        /// <summary>
        /// Received as the constructor's documentManagerFactory. It creates the replacement
        /// managers and answers the parameter, credential and render checks against the current
        /// manager.
        /// </summary>
        private SpecificLogicProcessor _specificLogicProcessor;
        private DocumentViewModel _documentViewModel;
        private DocumentBookmarksViewModel _documentBookmarksViewModel;
        private ExcelOptionsViewModel _excelViewModel;
        private PDFOptionsViewModel _pdfViewModel;
        private ThumbnailCollectionViewModel _thumbnailsViewModel;
        private List<ReportDataSource> _credentials;
        private ExceptionDetailBase _lastReportError;
        /// <summary>
        /// Kept by OpenOptionsDialog and invoked by ApplyExportOptions once the options pass
        /// validation.
        /// </summary>
        private ExportSettingsSubmitted _exportSubmittedCallback;

        #endregion

        /// <summary>
        /// Re-raised with this view model as sender each time the current document manager reports
        /// that its export list has loaded.
        /// </summary>
        internal event EventHandler<EventArgs> ExportListLoaded;
        #region Properties
        public CommandManager Commands
        {
            get { return _commandManager; }
        }

        /// <summary>
        /// Returns 0 while the page collection is null. DocumentLoaded raises a change notification
        /// for it.
        /// </summary>
        public int NumberOfPages
        {
            get
            {
                return Pages != null ? Pages.Count : 0;
            }
        }

        /// <summary>
        /// Notifies on every set, even when the value is unchanged. It is driven by the manager's
        /// WaitingStarted and WaitingStopped events, and most Can* checks return false while it is
        /// true.
        /// </summary>
        public bool IsWaiting
        {
            get { return _isWaiting; }
            set
            {
                _isWaiting = value;
                RaisePropertyChanged("IsWaiting");
            }
        }
        #endregion

        #region Properties

        private DocumentViewModel DocumentViewModel
        {
            get { return _documentViewModel; }
        }

        internal DocumentManagerBase DocumentManager
        {
            get { return _documentManager; }
        }
        public ExcelOptionsViewModel ExcelOptionsViewModel
        {
            get { return _excelViewModel; }
        }
        public PDFOptionsViewModel PDFOptionsViewModel
        {
            get { return _pdfViewModel; }
        }

        internal DocumentBookmarksViewModel DocumentBookmarksViewModel
        {
            get { return _documentBookmarksViewModel; }
        }

        #region View source

        public string NoReportPresenterText
        {
            get { return _noReportPresenterText; }
            set
            {
                if (_noReportPresenterText != value)
                {
                    _noReportPresenterText = value;
                    RaisePropertyChanged("NoReportPresenterText");
                }
            }
        }

        /// <summary>
        /// This value and the buffer and debug settings below are read from and written to the
        /// current document manager directly, with no copy kept here. After UpdateDocumentManager
        /// they therefore show whatever the new manager holds.
        /// </summary>
        public int PreloadedPageCount
        {
            get { return _documentManager.PreloadedPageCount; }
            set
            {
                if (_documentManager.PreloadedPageCount != value)
                {
                    _documentManager.PreloadedPageCount = value;
                    RaisePropertyChanged("PreloadedPageCount");
                }
            }
        }

        public int PageBufferLengthAfter
        {
            get { return _documentManager.PageBufferLengthAfter; }
            set
            {
                if (_documentManager.PageBufferLengthAfter != value)
                {
                    _documentManager.PageBufferLengthAfter = value;
                    RaisePropertyChanged("PageBufferLengthAfter");
                }
            }
        }

        public int PageBufferLengthBefore
        {
            get { return _documentManager.PageBufferLengthBefore; }
            set
            {
                if (_documentManager.PageBufferLengthBefore != value)
                {
                    _documentManager.PageBufferLengthBefore = value;
                }
            }
        }

        public bool UsePageBuffer
        {
            get { return _documentManager.UsePageBuffer; }
            set
            {
                if (_documentManager.UsePageBuffer != value)
                {
                    _documentManager.UsePageBuffer = value;
                    RaisePropertyChanged("UsePageBuffer");
                }
            }
        }

        /// <summary>
        /// Set from the manager's ParameterListPrepared event and cleared by AcceptParameters once
        /// the values validate. It notifies on every set.
        /// </summary>
        public bool NeedShowParametersPanel
        {
            get { return _needShowParametersPanel; }
            set
            {
                _needShowParametersPanel = value;
                RaisePropertyChanged("NeedShowParametersPanel");
            }
        }

        public bool NeedShowCredentialsPanel
        {
            get { return _needShowCredentialsPanel; }
            set
            {
                _needShowCredentialsPanel = value;
                RaisePropertyChanged("NeedShowCredentialsPanel");
            }
        }

        public DebugModeEnum DebugMode
        {
            get { return _documentManager.DebugMode; }
            set
            {
                if (_documentManager.DebugMode != value)
                {
                    _documentManager.DebugMode = value;
                    RaisePropertyChanged("DebugMode");
                }
            }
        }
        #endregion

        /// <summary>
        /// Comes from the current DocumentViewModel, which is rebuilt for each new manager. A
        /// reference to this collection held across UpdateDocumentManager still points at the old
        /// pages.
        /// </summary>
        public ObservableCollection<PageViewModel> Pages
        {
            get
            {
                return _documentViewModel.Pages;
            }
        }

        public List<ReportDataSource> Credentials
        {
            get
            {
                return _credentials;
            }
            set
            {
                if (_credentials != value)
                {
                    _credentials = value;
                    RaisePropertyChanged("Credentials");
                }
            }
        }

        /// <summary>
        /// Maps the manager's state to a localized progress label, passing a key and a default
        /// text. Any state not listed, such as Error, yields an empty string. DocumentStateChanged
        /// re-raises it while the static style is already showing.
        /// </summary>
        public string State
        {
            get
            {
                switch (DocumentManager.State)
                {
                    case DocumentState.Init:
                        return LocalizationManager.GetLocalizedString("Progress.Initializing","Initializing...");
                    case DocumentState.Loading:
                        return LocalizationManager.GetLocalizedString("Progress.Loading","Loading...");
                    case DocumentState.Rendering:
                        return LocalizationManager.GetLocalizedString("Progress.Rendering","Rendering...");
                    case DocumentState.ParameterDefining:
                        return LocalizationManager.GetLocalizedString("Progress.ParameterDefining", "Parameter defining...");
                    case DocumentState.Loaded:
                        return LocalizationManager.GetLocalizedString("Progress.Loaded","Loaded...");
                    case DocumentState.Search:
                        return LocalizationManager.GetLocalizedString("Progress.Search","Search...");
                    case DocumentState.Disposed:
                        return LocalizationManager.GetLocalizedString("Progress.Disposed","Disposed...");
                    default: return "";
                }
            }
        }

        public string Title
        {
            get
            {
                return _documentViewModel.Title;
            }
            set
            {
                _documentViewModel.Title = value;
            }
        }

        /// <summary>
        /// The single value that selects the visible screen. Setting it only notifies and does not
        /// re-evaluate commands, so most callers follow it with UpdateNavigationCommands.
        /// </summary>
        public string CurrentReportStyle
        {
            get { return _currentReportStyle; }
            set
            {
                if (value != _currentReportStyle)
                {
                    _currentReportStyle = value;
                    RaisePropertyChanged("CurrentReportStyle");
                }
            }
        }

        /// <summary>
        /// Set from outside. While it is true, CanSwitchToSemanticZoomView allows the switch
        /// whatever the current style, which covers the export options screens.
        /// </summary>
        public bool IsExportSettingsViewed { get; set; }

        #region Navigation properties

        /// <summary>
        /// On a change, commands are re-evaluated first, then the manager updates the pages around
        /// the new index and drops unused ones, and only then is the change announced. The value
        /// reaches the manager as given, including -1 from UpdateDocumentManager. The page commands
        /// keep it inside 0..count-1: with 5 pages, GoToLastPage sets 4.
        /// </summary>
        public int Index
        {
            get { return _index; }
            set
            {
                if (value != _index)
                {
                    _index = value;
                    UpdateNavigationCommands();
                    DocumentManager.UpdatePages(_index);
                    DocumentManager.DeleteUnusedPages(_index);
                    RaisePropertyChanged("Index");
                }
            }
        }

        public bool RestoreBookmarks
        {
            get { return _restoreBookmarks; }
            set
            {
                if (_restoreBookmarks != value)
                {
                    _restoreBookmarks = value;
                    RaisePropertyChanged("RestoreBookmarks");
                }
            }
        }

        public ThumbnailImageCollection DocumentThumbnails
        {
            get
            {
                return _thumbnailsViewModel.Images;
            }
        }

        /// <summary>
        /// Stored in the bookmark view model, which is rebuilt with each new manager, so the
        /// selection does not survive UpdateDocumentManager.
        /// </summary>
        public ItemBookmarkViewModel SelectedBookmark
        {
            get
            {
                return _documentBookmarksViewModel.SelectedItem;
            }
            set
            {
                if (_documentBookmarksViewModel.SelectedItem != value)
                {
                    _documentBookmarksViewModel.SelectedItem = value;
                    RaisePropertyChanged("SelectedBookmark");
                }
            }
        }

        private bool _isTextNotFoundSearchState;

        /// <summary>
        /// Set to true by SearchFailed and cleared when the search text changes. It notifies on
        /// every set.
        /// </summary>
        public bool SearchStateIsNotFound
        {
            get { return _isTextNotFoundSearchState; }
            private set
            {
                _isTextNotFoundSearchState = value;
                RaisePropertyChanged("SearchStateIsNotFound");
            }
        }

        /// <summary>
        /// A new text invalidates the previous search. OnSearchTextChanged clears the highlights
        /// and disables next and previous until a new FindText completes.
        /// </summary>
        public string SearchText
        {
            get
            {
                return _searchText;
            }
            set
            {
                if (_searchText != value)
                {
                    _searchText = value;
                    RaisePropertyChanged("SearchText");
                    OnSearchTextChanged();
                }
            }
        }

        /// <summary>
        /// Page highlights are cleared only if a search had produced results. The results flag and
        /// the not-found state are reset either way, and the find commands are re-evaluated because
        /// CanFindText depends on the text.
        /// </summary>
        private void OnSearchTextChanged()
        {
            if (_hasSearchResults)
            {
                ClearSearchResults();
            }

            _hasSearchResults = false;

            SearchStateIsNotFound = false;
            UpdateSearchCommands();
        }

        private bool _isSeaching;

        /// <summary>
        /// Set to true by every Find method and back to false by SearchCompleted or SearchFailed.
        /// All three find commands are disabled while it is true.
        /// </summary>
        public bool IsSearching
        {
            get { return _isSeaching; }
            private set
            {
                if (_isSeaching != value)
                {
                    _isSeaching = value;
                    RaisePropertyChanged("IsSearching");
                    UpdateSearchCommands();
                }
            }
        }

        /// <summary>
        /// Re-evaluates only the three find commands, not the whole command set as
        /// UpdateNavigationCommands does.
        /// </summary>
        private void UpdateSearchCommands()
        {
            _commandManager.FindTextCommand.UpdateCanExecute();
            _commandManager.FindPreviousTextCommand.UpdateCanExecute();
            _commandManager.FindNextTextCommand.UpdateCanExecute();
        }
        #endregion

        internal bool AllowParameters
        {
            get { return _specificLogicProcessor.HasParameters(_documentManager); }
        }

        internal bool AllowCredentials
        {
            get { return _specificLogicProcessor.HasCredentials(_documentManager); }
        }

        /// <summary>
        /// Message of the last error presented, or empty before any error has occurred. It keeps
        /// that message until another ErrorPresentationPrepared replaces it.
        /// </summary>
        public string ErrorText
        {
            get
            {
                if (_lastReportError != null)
                    return _lastReportError.Message;
                else
                    return String.Empty;
            }
        }

        #region ReportRenderOptions
        /// <summary>
        /// Plain storage with no change notification. RenderReport reads it together with
        /// ReportName.
        /// </summary>
        public string HistoryID
        {
            get { return _historyID; }
            set
            {
                if (_historyID != value)
                {
                    _historyID = value;
                }
            }
        }

        public string ReportName 
        {
            get { return _reportName; }
            set
            {
                if (_reportName != value)
                {
                    _reportName = value;
                }
            }
        }
        #endregion

        public ViewerItemsControl ViewerItemsControl { get; set; }

        private bool CanRenderReport()
        {
            return _specificLogicProcessor.CheckCanRenderReport();
        }

        #region ParamterList
        private ParameterList _parameterList;
        /// <summary>
        /// Created empty on first read. If null is assigned through the setter, the next read
        /// creates a fresh empty list.
        /// </summary>
        public ParameterList ParameterList
        {
            get
            {
                return _parameterList ?? (_parameterList = new ParameterList() { });
            }
            set
            {
                _parameterList = value;
            }
        }
        #endregion

        #endregion

        #region Accessory methods

        /// <summary>
        /// Always swaps in a manager created from the current one first. The report is loaded only
        /// if the new manager is not in the Error state. History is remembered when options is
        /// null, which is the command's default argument, or when it asks for Save; any other
        /// HistoryOptions value loads without remembering.
        /// </summary>
        private void RenderReport(RenderOptions options)
        {
            UpdateDocumentManager(_specificLogicProcessor.CreateDocumentManager(DocumentManager));

            if (DocumentManager.State != DocumentState.Error)
            {
                DocumentManager.LoadDocument(ReportName, HistoryID, ParameterList);

                if (options == null || options.History == HistoryOptions.Save)
                    DocumentManager.RememberReportState(ReportName, HistoryID, ParameterList);
            }
        }

        /// <summary>
        /// Loads on the current manager without replacing it. ProcessHyperlinkClick swaps in a new
        /// manager before calling this.
        /// </summary>
        public void RenderDrillthroughDocument(string repName)
        {
            DocumentManager.LoadDrillthroughTargetDocument(repName);
        }

        public void ToggleItem(string toggleParams)
        {
            DocumentManager.ToggleItem(toggleParams);
        }

        public void Sort(string sortParams)
        {
            if (DocumentManager != null)
                DocumentManager.Sort(sortParams);
        }

        /// <summary>
        /// An index of -1 keeps the current page. When flip is already shown only the index moves.
        /// Otherwise the style changes and Index is announced again even if it did not change, so
        /// bindings re-read it under the new style. Thumbnails end up hidden either way.
        /// </summary>
        private void SwitchToFlipView(int index)
        {
            if (CurrentReportStyle == FlipStyleName)
            {
                if (index != -1)
                    Index = index;
            }
            else
            {
                if (index != -1)
                    Index = index;
                
                CurrentReportStyle = FlipStyleName;
                RaisePropertyChanged("Index");
            }

            IsThubmnailsHidden = true;
            UpdateNavigationCommands();
        }

        internal delegate void ExportSettingsSubmitted(ExportOptions exportOptions);

        /// <summary>
        /// The format is lower-cased before comparing, so "PDF" and "xlsx" reset the matching
        /// options view model with the given options. Any other format resets nothing but still
        /// gets its own style name. The callback is stored for ApplyExportOptions.
        /// </summary>
        internal void OpenOptionsDialog(ExportSettingsSubmitted exportCallback, string format, ExportOptions exportOptions)
        {

            if (format.ToLower() == "pdf")
                _pdfViewModel.Reset(exportOptions);
            if (format.ToLower() == "xlsx")
                _excelViewModel.Reset(exportOptions);
            CurrentReportStyle = String.Format(OptionsStyle, CreatePascalName(format));
            UpdateNavigationCommands();
            _exportSubmittedCallback = exportCallback;
        }

        /// <summary>
        /// Upper-cases the first character and lower-cases the rest, so "XLSX" becomes "Xlsx". The
        /// input needs at least one character, because Substring(0, 1) throws on an empty string.
        /// </summary>
        private string CreatePascalName(string input)
        {
            return input.Substring(0, 1).ToUpper() + input.Substring(1).ToLower();
        }
        
        /// <summary>
        /// Validates with the options view model that matches the runtime type of the options;
        /// options of any other type count as valid. On success the options go to the stored
        /// callback and the view returns to semantic zoom at the current page (-1). On failure the
        /// options screen stays open.
        /// </summary>
        private void ApplyExportOptions(ExportOptions exportOptions)
        {
            bool optionsIsValid = true;
            if (exportOptions is PDFExportOptions)
                optionsIsValid = _pdfViewModel.ValidateOptions();
            if (exportOptions is ExcelExportOptions)
                optionsIsValid = _excelViewModel.ValidateOptions();
            if (optionsIsValid == true)
            {
                _exportSubmittedCallback(exportOptions);
                SwitchToSemanticZoom(-1);
            }
        }

        private void SwitchToGridView()
        {
            IsThubmnailsHidden = true;
            CurrentReportStyle = GridStyleName;
            UpdateNavigationCommands();
        }

        /// <summary>
        /// An index of -1 keeps the current page. Setting IsSourceZoomedInView to false already
        /// re-evaluates the commands, and the call at the end repeats that after the thumbnail
        /// change.
        /// </summary>
        private void SwitchToSemanticZoom(int index)
        {
            if (index != -1)
                Index = index;
            CurrentReportStyle = SemanticZoomStyleName;
            RaisePropertyChanged("Index");
            IsThubmnailsHidden = true;
            IsSourceZoomedInView = false;
            UpdateNavigationCommands();
        }

        /// <summary>
        /// Stays in semantic zoom if that is the current style. Every other style, including grid
        /// and bookmarks, ends in flip view.
        /// </summary>
        private void GoToPageContent(int index)
        {
            if (CurrentReportStyle == SemanticZoomStyleName)
            {
                SwitchToSemanticZoom(index);
                return;
            }

            SwitchToFlipView(index);
        }

        #region Navigation

        /// <summary>
        /// Guards only against an empty document; the upper bound comes from CanGoToNextPage. The
        /// document must be loaded, because its Pages are read without a null check.
        /// </summary>
        private void GoToNextPage()
        {
            if (DocumentManager.Document.Pages.Count > 0)
                Index++;
        }

        /// <summary>
        /// Next is possible exactly when last is: both need Index below count - 1.
        /// </summary>
        private bool CanGoToNextPage()
        {
            return CanGoToLastPage();
        }

        private void GoToPreviousPage()
        {
            if (DocumentManager.Document.Pages.Count > 0)
                Index--;
        }

        private bool CanGoToPreviousPage()
        {
            return CanGoToFirstPage();
        }

        private void GoToFirstPage()
        {
            if (DocumentManager.Document.Pages.Count > 0)
                Index = 0;
        }

        /// <summary>
        /// Index must be above 0, so -1 before a load and 0 on the first page both disable first
        /// and previous.
        /// </summary>
        private bool CanGoToFirstPage()
        {
            bool isReportLoaded = DocumentManager != null && DocumentManager.Document != null;
            bool isCorrectReportType = (CurrentReportStyle == FlipStyleName || CurrentReportStyle == GridStyleName || CurrentReportStyle == SemanticZoomStyleName);
            bool isAllowToGoToFirst = Index > 0;

            return isReportLoaded && isCorrectReportType && isAllowToGoToFirst && !IsWaiting;
        }

        private void GoToLastPage()
        {
            if (DocumentManager.Document.Pages.Count > 0)
                Index = DocumentManager.Document.Pages.Count - 1;
        }

        /// <summary>
        /// isReportLoaded is repeated inside isAllowToGoToLast so that short-circuiting never reads
        /// the page count from a null document. With 5 pages it is true for Index 0 to 3 and false
        /// at 4.
        /// </summary>
        private bool CanGoToLastPage()
        {
            bool isReportLoaded = DocumentManager != null && DocumentManager.Document != null;
            bool isCorrectReportType = (CurrentReportStyle == FlipStyleName || CurrentReportStyle == GridStyleName || CurrentReportStyle == SemanticZoomStyleName);
            bool isAllowToGoToLast = isReportLoaded && Index < (DocumentManager.Document.Pages.Count - 1);

            return isReportLoaded && isCorrectReportType && isAllowToGoToLast && !IsWaiting;
        }

        /// <summary>
        /// Navigates on the new manager, which is created from the current one, not on the current
        /// manager itself.
        /// </summary>
        void Forward()
        {
            UpdateDocumentManager(_specificLogicProcessor.CreateDocumentManager(DocumentManager));
            DocumentManager.NavigateForward();
        }

        bool CanForward()
        {
            bool isReportLoaded = DocumentManager != null && DocumentManager.Document != null;
            return isReportLoaded && !IsWaiting && DocumentManager.CanNavigateForward();
        }

        void Backward()
        {
            UpdateDocumentManager(_specificLogicProcessor.CreateDocumentManager(DocumentManager));
            DocumentManager.NavigateBackward();
        }

        bool CanBackward()
        {
            bool isReportLoaded = DocumentManager != null && DocumentManager.Document != null;
            return isReportLoaded && !IsWaiting && DocumentManager.CanNavigateBackward();
        }

        private bool CanRefreshReport()
        {
            bool isReportLoaded = DocumentManager != null && DocumentManager.Document != null;
            return isReportLoaded && !IsWaiting && DocumentManager.CanRefreshReport();
        }

        /// <summary>
        /// Unlike Forward and Backward, this creates a manager with no argument and copies the
        /// report states from the old one before the swap, then refreshes on the new manager.
        /// </summary>
        private void RefreshReport()
        {
            DocumentManagerBase newManager = _specificLogicProcessor.CreateDocumentManager();
            newManager.CopyReportStates(DocumentManager);

            UpdateDocumentManager(newManager);
            DocumentManager.RefreshReport();
        }
        #endregion

        #region Search methods
        /// <summary>
        /// Starts a fresh search. With SearchResult set to null, UpdateSearches finds no result
        /// page and clears every highlight. The search then runs forward with true as its last
        /// argument, where next and previous pass false.
        /// </summary>
        private void FindText()
        {
            IsSearching = true;
            _documentManager.SearchResult = null;
            UpdateSearches();
            _documentManager.SearchAsync(_searchText, SearchDirectionEnum.Forward, true);
        }

        private void FindTextNext()
        {
            IsSearching = true;
            _documentManager.SearchAsync(_searchText, SearchDirectionEnum.Forward, false);
        }

        private void FindTextPrev()
        {
            IsSearching = true;
            _documentManager.SearchAsync(_searchText, SearchDirectionEnum.Backward, false);
        }

        #endregion

        /// <summary>
        /// Remembers the current content style first, so DocumentLoaded can restore it after the
        /// new render. ParametersFilled subscribers can report validation errors; any error sends
        /// the values and errors back to the manager and leaves the panel open. Otherwise the panel
        /// closes and the values are applied with the Init state.
        /// </summary>
        internal void AcceptParameters(IParametersPanel parametersPanel)
        {
            RememberStyle();

            List<ReportParameterValue> values = parametersPanel.GetParameterValues();
            Dictionary<string, string> validationErrors = OnParametersFilled(values);
            if (validationErrors.Keys.Count > 0)
            {
                _documentManager.NotifyParametersValidationFail(values, validationErrors);
                return;
            }

            NeedShowParametersPanel = false;
            _documentManager.SetParameters(values, DocumentState.Init);
        }

        /// <summary>
        /// Applies the values with the ParameterDefining state. It neither validates nor remembers
        /// the style, and it leaves the panel visible.
        /// </summary>
        internal void AcceptDependentParameters(IParametersPanel parametersPanel)
        {
            List<ReportParameterValue> values = parametersPanel.GetParameterValues();
            _documentManager.SetParameters(values, DocumentState.ParameterDefining);
        }

        internal void AcceptCredentials(IParametersPanel parametersPanel)
        {
            List<ReportDataSourceCredential> values = parametersPanel.GetCredentials();
            _documentManager.SetCredentials(values);
            NeedShowCredentialsPanel = false;
        }

        private void ResetSearch()
        {
            foreach (PageViewModel model in Pages)
            {
                model.IsSearchActive = false;
            }
        }

        internal void RenderCurrentReport()
        {
            _documentManager.RenderCurrentReport();
        }

        /// <summary>
        /// Re-raises the manager's error with this view model as sender.
        /// </summary>
        void DocumentManager_HandlingError(object sender, ErrorHandledEventArgs e)
        {
            _handlingError.Raise(this, e);
        }

        /// <summary>
        /// Re-raises the event first. If the last search found text on the page that has just
        /// loaded, the highlight is applied now; this covers a search that completed before its
        /// page was loaded.
        /// </summary>
        void DocumentManager_PageLoaded(object sender, PageLoadedEventArgs e)
        {
            _pageLoaded.Raise(this, e);

            if (DocumentManager.SearchResult != null && DocumentManager.SearchResult.TextFound
                && e.PageNumber == DocumentManager.SearchResult.PageIndex)
                ProcessPageLoaded(this, EventArgs.Empty);
            
        }

        #region Event handlers

        /// <summary>
        /// If the report has content, the view goes to page 0 and restores the remembered style;
        /// otherwise it shows the no-report screen with fixed text. Commands are re-evaluated
        /// before DocumentLoaded is re-raised, so subscribers see the final style.
        /// </summary>
        private void DocumentViewModel_DocumentLoaded(object sender, DocumentLoadedEventArgs e)
        {
            RaisePropertyChanged("DocumentThumbnails");
            RaisePropertyChanged("NumberOfPages");

            if (_documentManager.HasReportToDisplay)
            {
                Index = 0;
                RestoreStyle();
            }
            else
            {
                NoReportPresenterText = "Empty report";
                CurrentReportStyle = NoReportStyleName;
            }
            UpdateNavigationCommands();
            _documentLoaded.Raise(this, e);
        }

        /// <summary>
        /// A remembered flip style is reapplied at the current index. A remembered semantic zoom,
        /// or nothing remembered, gives semantic zoom. Grid or list is set directly, without a
        /// command update.
        /// </summary>
        private void RestoreStyle()
        {
            if (!String.IsNullOrEmpty(_contentStyleNameBackup))
            {
                if (_contentStyleNameBackup == FlipStyleName)
                    SwitchToFlipView(Index);
                else
                    if (_contentStyleNameBackup == SemanticZoomStyleName)
                        SwitchToSemanticZoom(-1);
                    else 
                        CurrentReportStyle = _contentStyleNameBackup;
            }
            else
                SwitchToSemanticZoom(-1);
        }

        /// <summary>
        /// The error detail is stored before ErrorText is announced, so bindings read the new
        /// message.
        /// </summary>
        void DocumentManager_ErrorPresentationPrepared(object sender, ErrorPresentationPreparedEventArgs e)
        {
            CurrentReportStyle = ErrorStyleName;
            _lastReportError = e.ExceptionDetail;

            RaisePropertyChanged("ErrorText");
            UpdateNavigationCommands();
        }

        /// <summary>
        /// Shows or hides the panel as the manager asks, then re-raises the parameter list to this
        /// view model's subscribers.
        /// </summary>
        private void DocumentManager_ParameterListPrepared(object sender, ParameterListPreparedEventArgs e)
        {
            NeedShowParametersPanel = e.ShowPanel;
            OnParametersListReceived(e.Parameters);
            UpdateNavigationCommands();
        }

        private void DocumentManager_CredentialsListPrapared(object sender, CredentialsListPreparedEventArgs e)
        {
            NeedShowCredentialsPanel = e.ShowPanel;
            Credentials = e.Credentials;
            UpdateNavigationCommands();
        }

        #region Search
        /// <summary>
        /// Ends the search and shows the not-found state. Highlights from an earlier search are
        /// removed, but _hasSearchResults is left as it was.
        /// </summary>
        void DocumentManager_SearchFailed(object sender, EventArgs e)
        {
            IsSearching = false;
            SearchStateIsNotFound = true;
            ClearSearchResults();
        }

        void ClearSearchResults()
        {
            if (Pages != null)
            {
                foreach (PageViewModel model in Pages)
                {
                    model.SearchResult = null;
                }
            }
        }

        /// <summary>
        /// Moves to the page of the result, keeping flip if it is shown and otherwise using
        /// semantic zoom, so grid and bookmarks end up in semantic zoom. Pages[index] must exist.
        /// Highlights are applied immediately only for a page that is already loaded; for any other
        /// page DocumentManager_PageLoaded applies them when the page arrives.
        /// </summary>
        void DocumentManager_SearchCompleted(object sender, EventArgs e)
        {
            IsSearching = false;
            _hasSearchResults = true;
            int index = DocumentManager.SearchResult.PageIndex;
            if (!Pages[index].IsLoaded)
            {
                if (CurrentReportStyle == FlipStyleName)
                    SwitchToFlipView(index);
                else
                    SwitchToSemanticZoom(index);
            }
            else
            {
                if (CurrentReportStyle == FlipStyleName)
                    SwitchToFlipView(index);
                else
                    SwitchToSemanticZoom(index);
                UpdateSearches();
            }
        }
        #endregion

        private void ProcessPageLoaded(object sender, EventArgs e)
        {
            UpdateSearches();
        }

        private void DocumentBookmarksViewModel_BookmarksLoaded(object sender, EventArgs e)
        {
            UpdateNavigationCommands();
            RaisePropertyChanged("SelectedBookmark");
        }

        /// <summary>
        /// At most one page carries the result. The page whose Index equals the result page gets it
        /// and all others are cleared; with results on page 3 of 0 to 5, only page 3 is
        /// highlighted. With no result the index is -1, which no page index of zero or above
        /// matches, so every page is cleared.
        /// </summary>
        public void UpdateSearches()
        {
            int searchPageIndex = DocumentManager.SearchResult == null ? -1 : DocumentManager.SearchResult.PageIndex;
            PageViewModel searchPage = null;
            foreach (PageViewModel model in Pages)
            {
                if (model.Index == searchPageIndex) searchPage = model;
                else
                    model.SearchResult = null;
            }

            if (searchPage != null)
                searchPage.SearchResult = DocumentManager.SearchResult;
        }

        /// <summary>
        /// Clearing the wait re-enables the commands that check IsWaiting.
        /// </summary>
        private void DocumentManager_WaitingStopped(object sender, EventArgs e)
        {
            IsWaiting = false;
            UpdateNavigationCommands();
        }

        private void DocumentManager_WaitingStarted(object sender, EventArgs e)
        {
            IsWaiting = true;
            UpdateNavigationCommands();
        }

        /// <summary>
        /// A ParameterDefining state with nothing to display shows the localized no-report screen.
        /// Any other state switches to the static style and re-evaluates the commands; if static is
        /// already showing, only the State label is refreshed.
        /// </summary>
        void DocumentManager_DocumentStateChanged(object sender, EventArgs e)
        {
            if (_documentManager.State == DocumentState.ParameterDefining && !_documentManager.HasReportToDisplay)
            {
                NoReportPresenterText = LocalizationManager.GetLocalizedString("Common.NoReportToDisplayLabel", "No report to display");
                CurrentReportStyle = NoReportStyleName;
            }
            else
            {
                if (CurrentReportStyle == StaticStyleName)
                {
                    RaisePropertyChanged("State");
                }
                else
                {
                    CurrentReportStyle = StaticStyleName;
                    UpdateNavigationCommands();
                }
            }
        }
        #endregion

        /// <summary>
        /// The order matters. Unsubscribe runs while the fields still point at the old manager and
        /// child view models, so handlers come off the old objects. The children are then rebuilt
        /// over the new manager and subscribed, and only after that is Index reset to -1 and the
        /// style set to static. The Zoom instance is reused across managers.
        /// </summary>
        public virtual void UpdateDocumentManager(DocumentManagerBase documentManager)
        {
            var commandManager = _commandManager;

            Unsubscribe();
            _documentManager = documentManager;
            _documentViewModel = new DocumentViewModel(_documentManager, commandManager, _zoom);
            _documentBookmarksViewModel = new DocumentBookmarksViewModel(_documentManager, _commandManager);
            _excelViewModel = new ExcelOptionsViewModel(_documentManager, _commandManager);
            _pdfViewModel = new PDFOptionsViewModel(_documentManager, _commandManager);

            _thumbnailsViewModel = new ThumbnailCollectionViewModel(_documentManager, commandManager);
            Subscribe();
            Index = -1;
            CurrentReportStyle = StaticStyleName;
            _specificLogicProcessor.UpdateDocumentManager(documentManager);
        }

        /// <summary>
        /// Only content styles are stored. From bookmarks, error, options or static, the previous
        /// backup is kept unchanged.
        /// </summary>
        public void RememberStyle()
        {
            if (CurrentReportStyle == ListStyleName || CurrentReportStyle == FlipStyleName || CurrentReportStyle == GridStyleName || CurrentReportStyle == SemanticZoomStyleName)
                _contentStyleNameBackup = CurrentReportStyle;
        }

        #region Constructor

        /// <summary>
        /// Builds the children over the first manager and subscribes before SetCommands creates the
        /// commands. The style passes through static and ends on the no-report screen with
        /// localized text.
        /// </summary>
        public ReportViewModel(DocumentManagerBase documentManager, CommandManager commandManager, SpecificLogicProcessor documentManagerFactory)
            : base (documentManager, commandManager)
        {
            _documentManager = documentManager;
            _specificLogicProcessor = documentManagerFactory;
            _zoom = new Zoom(this);

            _documentViewModel = new DocumentViewModel(_documentManager, _commandManager, _zoom);
            _thumbnailsViewModel = new ThumbnailCollectionViewModel(_documentManager, _commandManager);
            _documentBookmarksViewModel = new DocumentBookmarksViewModel(_documentManager, _commandManager);
            _excelViewModel = new ExcelOptionsViewModel(_documentManager, _commandManager);
            _pdfViewModel = new PDFOptionsViewModel(_documentManager, _commandManager);
            Subscribe();

            CurrentReportStyle = StaticStyleName;
            SetCommands();

            NoReportPresenterText = LocalizationManager.GetLocalizedString("Common.NoReportToDisplayLabel", "No report to display");
            CurrentReportStyle = NoReportStyleName;
        }

        /// <summary>
        /// Each child view model subscribes to the manager itself. This view model then listens to
        /// the document and bookmark view models and to eleven manager events, and every one must
        /// also be removed in Unsubscribe.
        /// </summary>
        public override void Subscribe()
        {
            _documentViewModel.Subscribe();
            _thumbnailsViewModel.Subscribe();
            _documentBookmarksViewModel.Subscribe();

            DocumentViewModel.DocumentLoaded += new EventHandler<DocumentLoadedEventArgs>(DocumentViewModel_DocumentLoaded);
            DocumentBookmarksViewModel.BookmarksLoaded += new EventHandler<EventArgs>(DocumentBookmarksViewModel_BookmarksLoaded);

            DocumentManager.DocumentStateChanged += DocumentManager_DocumentStateChanged;
            DocumentManager.ParameterListPrepared += DocumentManager_ParameterListPrepared;
            DocumentManager.CredentialsListPrapared += DocumentManager_CredentialsListPrapared;
            DocumentManager.ErrorPresentationPrepared += DocumentManager_ErrorPresentationPrepared;
            DocumentManager.SearchCompleted += DocumentManager_SearchCompleted;
            DocumentManager.SearchFailed += DocumentManager_SearchFailed;
            DocumentManager.WaitingStarted += DocumentManager_WaitingStarted;
            DocumentManager.WaitingStopped += DocumentManager_WaitingStopped;
            DocumentManager.ExportListLoaded += DocumentManager_ExportListLoaded;
            DocumentManager.PageLoaded += DocumentManager_PageLoaded;
            DocumentManager.HandlingError += DocumentManager_HandlingError;
        }

        /// <summary>
        /// Removing through a new delegate instance works because delegates compare equal when
        /// target and method match.
        /// </summary>
        public override void Unsubscribe()
        {
            _documentViewModel.Unsubscribe();
            _thumbnailsViewModel.Unsubscribe();
            _documentBookmarksViewModel.Unsubscribe();

            DocumentViewModel.DocumentLoaded -= new EventHandler<DocumentLoadedEventArgs>(DocumentViewModel_DocumentLoaded);
            DocumentBookmarksViewModel.BookmarksLoaded -= new EventHandler<EventArgs>(DocumentBookmarksViewModel_BookmarksLoaded);

            DocumentManager.DocumentStateChanged -= DocumentManager_DocumentStateChanged;
            DocumentManager.ParameterListPrepared -= DocumentManager_ParameterListPrepared;
            DocumentManager.CredentialsListPrapared -= DocumentManager_CredentialsListPrapared;
            DocumentManager.ErrorPresentationPrepared -= DocumentManager_ErrorPresentationPrepared;
            DocumentManager.SearchCompleted -= DocumentManager_SearchCompleted;
            DocumentManager.SearchFailed -= DocumentManager_SearchFailed;
            DocumentManager.WaitingStarted -= DocumentManager_WaitingStarted;
            DocumentManager.WaitingStopped -= DocumentManager_WaitingStopped;
            DocumentManager.ExportListLoaded -= DocumentManager_ExportListLoaded;
            DocumentManager.PageLoaded -= DocumentManager_PageLoaded;
            DocumentManager.HandlingError -= DocumentManager_HandlingError;
        }

        private void DocumentManager_ExportListLoaded(object sender, EventArgs e)
        {
            RaiseExportListLoaded();
        }

        private void RaiseExportListLoaded()
        {
            var handler = ExportListLoaded;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #region Commands
        /// <summary>
        /// Pairs each command with its action and, where present, its can-execute check. The int
        /// commands receive -1 as their last argument, matching the "keep current page" meaning of
        /// -1 in the switch methods.
        /// </summary>
        private void SetCommands()
        {
            _commandManager.AcceptParametersCommand = new ReportViewerCommand<IParametersPanel>(AcceptParameters, (IParametersPanel)null);
            _commandManager.AcceptCredentialsCommand = new ReportViewerCommand<IParametersPanel>(AcceptCredentials, (IParametersPanel)null);
            _commandManager.SwitchToGridViewCommand = new ReportViewerCommand<object>(SwitchToGridView, CanSwitchToGridView);
            _commandManager.SwitchToFlipViewCommand = new ReportViewerCommand<int>(SwitchToFlipView, CanSwitchToFlipView, -1);
            // The options are read from the current options view model when the command runs,
            // because UpdateDocumentManager and Reset replace the view models and their options.
            _commandManager.ApplyPDFExportDialogCommand = new ReportViewerCommand<object>(() => ApplyExportOptions(_pdfViewModel.ExportOptions), () => true);
            _commandManager.ApplyOpenExcelExportDialogCommand = new ReportViewerCommand<object>(() => ApplyExportOptions(_excelViewModel.ExportOptions), () => true);
            _commandManager.SwitchToSemanticZoomViewCommand = new ReportViewerCommand<int>(SwitchToSemanticZoom, CanSwitchToSemanticZoomView, -1);
            // Always enabled, unlike the other view switches.
            _commandManager.GoToPageContentCommand = new ReportViewerCommand<int>(GoToPageContent, () => true, -1);
            _commandManager.FindTextCommand = new ReportViewerCommand<object>(FindText, CanFindText);
            _commandManager.FindNextTextCommand = new ReportViewerCommand<object>(FindTextNext, CanFindNextPrevText);
            _commandManager.FindPreviousTextCommand = new ReportViewerCommand<object>(FindTextPrev, CanFindNextPrevText);
            // Its RenderOptions argument defaults to null, which makes RenderReport remember
            // history.
            _commandManager.RenderReportCommand = new ReportViewerCommand<RenderOptions>(RenderReport, CanRenderReport, (RenderOptions)null);
            _commandManager.GoToLastPageCommand = new ReportViewerCommand<object>(GoToLastPage, CanGoToLastPage);
            _commandManager.GoToFirstPageCommand = new ReportViewerCommand<object>(GoToFirstPage, CanGoToFirstPage);
            _commandManager.GoToNextPageCommand = new ReportViewerCommand<object>(GoToNextPage, CanGoToNextPage);
            _commandManager.GoToPreviousPageCommand = new ReportViewerCommand<object>(GoToPreviousPage, CanGoToPreviousPage);
            _commandManager.NavigateToBookmarkCommand = new ReportViewerCommand<ItemBookmarkViewModel>(NavigateToBookmark, (ItemBookmarkViewModel)null);
            _commandManager.ExpandSubtreeCommand = new ReportViewerCommand<ItemBookmarkViewModel>(ExpandSubtree, (ItemBookmarkViewModel)null);
            _commandManager.CollapseSubtreeCommand = new ReportViewerCommand<object>(CollapseSubtree);
            _commandManager.ShowBookmarksTreeCommand = new ReportViewerCommand<object>(ShowBookmarksTree, CanShowBookmarksTree);
            _commandManager.ShowThumbnailsPanelCommand = new ReportViewerCommand<object>(ShowThumbnails, CanShowThumbnails);
            _commandManager.ForwardCommand = new ReportViewerCommand<object>(Forward, CanForward);
            _commandManager.BackwardCommand = new ReportViewerCommand<object>(Backward, CanBackward);
            _commandManager.RefreshReportCommand = new ReportViewerCommand<object>(RefreshReport, CanRefreshReport);
            _commandManager.ContinueSearchCommand = new ReportViewerCommand<object>(ContinueSearch);
        }

        private void ContinueSearch()
        {
            DocumentManager.ContinueSearch();
        }

        /// <summary>
        /// Also allowed on the bookmark screen. It needs non-whitespace text, no running search and
        /// no wait.
        /// </summary>
        private bool CanFindText()
        {
            bool isReportLoaded = DocumentManager != null && DocumentManager.Document != null;
            bool isCorrectReportType = CurrentReportStyle == GridStyleName || CurrentReportStyle == FlipStyleName || CurrentReportStyle == BookmarkStyleName || CurrentReportStyle == SemanticZoomStyleName;
            return isCorrectReportType && isReportLoaded && !IsWaiting && !String.IsNullOrWhiteSpace(SearchText) && !IsSearching;
        }

        /// <summary>
        /// Same as CanFindText, plus a completed search with results since the text last changed.
        /// </summary>
        private bool CanFindNextPrevText()
        {
            bool isReportLoaded = DocumentManager != null && DocumentManager.Document != null;
            bool isCorrectReportType = CurrentReportStyle == GridStyleName || CurrentReportStyle == FlipStyleName || CurrentReportStyle == BookmarkStyleName || CurrentReportStyle == SemanticZoomStyleName;
            return isCorrectReportType && isReportLoaded && !IsWaiting && !String.IsNullOrWhiteSpace(SearchText) && !IsSearching &&_hasSearchResults;
        }

        /// <summary>
        /// Flip itself is absent from the list, so the command is disabled while flip is showing.
        /// </summary>
        private bool CanSwitchToFlipView()
        {
            bool isReportLoaded = DocumentManager != null && DocumentManager.Document != null;
            bool isCorrectReportType = CurrentReportStyle == GridStyleName || CurrentReportStyle == BookmarkStyleName || CurrentReportStyle == SemanticZoomStyleName;

            return isCorrectReportType && isReportLoaded && !IsWaiting;
                
        }

        /// <summary>
        /// Semantic zoom is absent from the list. IsExportSettingsViewed lets the options screens
        /// return here.
        /// </summary>
        private bool CanSwitchToSemanticZoomView()
        {
            bool isReportLoaded = DocumentManager != null && DocumentManager.Document != null;
            bool isCorrectReportType = CurrentReportStyle == GridStyleName || CurrentReportStyle == BookmarkStyleName || CurrentReportStyle == FlipStyleName || IsExportSettingsViewed;

            return isCorrectReportType && isReportLoaded && !IsWaiting;
        }

        private bool CanSwitchToGridView()
        {
            bool isReportLoaded = DocumentManager != null && DocumentManager.Document != null;
            bool isCorrectReportType = CurrentReportStyle == FlipStyleName || CurrentReportStyle == BookmarkStyleName || CurrentReportStyle == SemanticZoomStyleName;

            return isCorrectReportType && isReportLoaded && !IsWaiting;
        }

        /// <summary>
        /// Under semantic zoom, thumbnails are enabled only when IsSourceZoomedInView is false.
        /// </summary>
        private bool CanShowThumbnails()
        {
            bool isReportLoaded = DocumentManager != null && DocumentManager.Document != null;
            bool isCorrectReportType = CurrentReportStyle == FlipStyleName || (CurrentReportStyle == SemanticZoomStyleName && !IsSourceZoomedInView);
            
            return isCorrectReportType && isReportLoaded && !IsWaiting;
        }

        /// <summary>
        /// Index is announced before the toggle so bindings re-read the current page.
        /// </summary>
        private void ShowThumbnails()
        {
            RaisePropertyChanged("Index");
            IsThubmnailsHidden = !IsThubmnailsHidden;
            UpdateNavigationCommands();
        }


        /// <summary>
        /// Needs at least one bookmark and a content style to be showing.
        /// </summary>
        private bool CanShowBookmarksTree()
        {
            bool isReportLoaded = DocumentManager != null && DocumentManager.Document != null;
            bool isCorrectStyle = CurrentReportStyle == FlipStyleName || CurrentReportStyle == GridStyleName || CurrentReportStyle == SemanticZoomStyleName;
            return DocumentBookmarksViewModel.HasElements && isCorrectStyle && isReportLoaded && !IsWaiting;
        }

        /// <summary>
        /// Remembers the content style, so CollapseSubtree and NavigateToBookmark can return to it.
        /// </summary>
        private void ShowBookmarksTree()
        {
            RememberStyle();
            IsThubmnailsHidden = true;

            if (!RestoreBookmarks)
                SelectedBookmark = DocumentBookmarksViewModel.Root;

            CurrentReportStyle = BookmarkStyleName;
            UpdateNavigationCommands();
        }

        /// <summary>
        /// At the root, where Parent is null, the bookmark screen closes and the view returns to
        /// the remembered style, or to flip if none is remembered. Otherwise the selection moves up
        /// one level. SelectedBookmark must not be null.
        /// </summary>
        private void CollapseSubtree()
        {
            if (SelectedBookmark.Parent == null)
            {
                CurrentReportStyle = String.IsNullOrEmpty(_contentStyleNameBackup) ? FlipStyleName : _contentStyleNameBackup;
                UpdateNavigationCommands();
            }
            else
            {
                SelectedBookmark = SelectedBookmark.Parent;
            }
        }

        private void ExpandSubtree(ItemBookmarkViewModel selectedItem)
        {
            SelectedBookmark = selectedItem;
        }

        /// <summary>
        /// RestoreStyle first decides between flip and semantic zoom from the remembered style,
        /// then the switch moves to the bookmark's page. A remembered grid style ends in flip view.
        /// </summary>
        private void NavigateToBookmark(ItemBookmarkViewModel selectedItem)
        {
            int index = selectedItem.PageNumber;
            RestoreStyle();
            if (CurrentReportStyle == SemanticZoomStyleName)
                SwitchToSemanticZoom(index);
            else 
                SwitchToFlipView(index);
            UpdateBookmark(selectedItem.BookmarkDefinition);
            UpdateNavigationCommands();
        }

        /// <summary>
        /// The bookmark label is set only on the page whose Index equals the region's page number
        /// and cleared on all others. The page number is used directly as a page index, the same
        /// way NavigateToBookmark uses it.
        /// </summary>
        public void UpdateBookmark(BookmarkDefinition bookmarkDefinition)
        {
            int pageNumber = bookmarkDefinition.ReportRegion.PageNumber;
            foreach (PageViewModel model in Pages)
            {
                if (model.Index == pageNumber)
                {
                    model.SelectedBookmarkLabel = bookmarkDefinition;
                }
                else
                {
                    model.SelectedBookmarkLabel = null;
                }
            }    
        }

        /// <summary>
        /// Re-evaluates every command, then tells CommandsUpdateRequested subscribers.
        /// </summary>
        internal void UpdateNavigationCommands()
        {
            Commands.UpdateCanExecute();
            OnCommandsUpdateRequested();
        }

        private void OnCommandsUpdateRequested()
        {
            var handler = CommandsUpdateRequested;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public event EventHandler CommandsUpdateRequested;

        #endregion

        #endregion

        #region Events
        /// <summary>
        /// The public events below wrap private delegate fields, which the handlers raise directly,
        /// some through Raise.
        /// </summary>
        event EventHandler<DocumentLoadedEventArgs> _documentLoaded;
        public event EventHandler<DocumentLoadedEventArgs> DocumentLoaded
        {
            add { _documentLoaded += value; }
            remove { _documentLoaded -= value; }
        }

        event EventHandler<PageLoadedEventArgs> _pageLoaded;
        public event EventHandler<PageLoadedEventArgs> PageLoaded
        {
            add { _pageLoaded += value; }
            remove { _pageLoaded -= value; }
        }

        event EventHandler<ErrorHandledEventArgs> _handlingError;
        public event EventHandler<ErrorHandledEventArgs> HandlingError
        {
            add { _handlingError += value; }
            remove { _handlingError -= value; }
        }

        event EventHandler<ParametersListReceivedEventArgs> _parametersListReceived;
        public event EventHandler<ParametersListReceivedEventArgs> ParametersListReceived
        {
            add { _parametersListReceived += value; }
            remove { _parametersListReceived -= value; }
        }

        event EventHandler<ParametersFilledEventArgs> _parametersFilled;
        public event EventHandler<ParametersFilledEventArgs> ParametersFilled
        {
            add { _parametersFilled += value; }
            remove { _parametersFilled -= value; }
        }

        private void OnParametersListReceived(List<ReportParameter> parameters)
        {
            ParametersListReceivedEventArgs e = new ParametersListReceivedEventArgs(parameters);
            var handler = _parametersListReceived;
            if (handler != null)
                handler(this, e);
        }


        /// <summary>
        /// Subscribers fill ValidationErrors on the shared event args. The returned dictionary is
        /// what AcceptParameters checks for entries.
        /// </summary>
        private Dictionary<string, string> OnParametersFilled(List<ReportParameterValue> values)
        {
            ParametersFilledEventArgs e = new ParametersFilledEventArgs(values);
            var handler = _parametersFilled;
            if (handler != null)
                handler(this, e);

            return e.ValidationErrors;
        }
        #endregion

        internal bool TestCanExport()
        {
            return DocumentManager != null && DocumentManager.Document != null;
        }

        /// <summary>
        /// Every set re-evaluates the commands, because CanShowThumbnails depends on this value.
        /// </summary>
        public bool IsSourceZoomedInView
        {
            get
            {
                return _isSourceZoomedInView;
            }
            set
            {
                _isSourceZoomedInView = value;
                UpdateNavigationCommands();
            }
        }

        /// <summary>
        /// Unknown bookmark names are ignored. Otherwise the view moves to the bookmark's page the
        /// same way NavigateToBookmark does, with the style restored first.
        /// </summary>
        public void GoToBookmark(string bookmark)
        {
            BookmarkDefinition bookmarkDefinition = _documentBookmarksViewModel.GetBookmark(bookmark);
            if (bookmarkDefinition != null)
            {
                int index = bookmarkDefinition.ReportRegion.PageNumber;
                RestoreStyle();
                if (CurrentReportStyle == SemanticZoomStyleName)
                    SwitchToSemanticZoom(index);
                else
                    SwitchToFlipView(index);
                UpdateBookmark(bookmarkDefinition);
            }
        }

        /// <summary>
        /// Consults only the HyperlinkClick subscribers and returns whether one of them set
        /// Handled. Null or empty links return false, and needResetCursor is always false here.
        /// </summary>
        public bool PerformUserLinkProcessing(string hyperlink, out bool needResetCursor)
        {
            needResetCursor = false;
            if (!string.IsNullOrEmpty(hyperlink))
            {
                ReportHyperlinkProcessInfo info = new ReportHyperlinkProcessInfo(hyperlink);
                ReportHyperlinkEventArgs eventArgs = new ReportHyperlinkEventArgs(info.Hyperlink);
                OnHyperlinkClick(eventArgs);
                info.Handled = eventArgs.Handled;
                return info.Handled;
            }

            return false;
        }

        /// <summary>
        /// The built-in prefixes are tried first and end processing when they match. A link
        /// starting with "#" names a bookmark: "#Totals" calls GoToBookmark("Totals") and asks the
        /// caller to reset the cursor. Any other link goes to the system launcher.
        /// </summary>
        public void PerformSystemLinkProcessing(string hyperlink, out bool needResetCursor)
        {
            needResetCursor = false;
            if (!string.IsNullOrEmpty(hyperlink))
            {
                ReportHyperlinkProcessInfo info = new ReportHyperlinkProcessInfo(hyperlink);

                ProcessHyperlinkClick(info, out needResetCursor);

                if (info.Handled)
                    return;

                if (hyperlink.StartsWith("#"))
                {
                    GoToBookmark(hyperlink.Substring(1));
                    needResetCursor = true;
                }
                else
                {
                    LaunchUriAsync(hyperlink);        
                }
            }
        }

        /// <summary>
        /// async void, so the caller does not wait. Text that is not an absolute URI throws in the
        /// Uri constructor and is caught here.
        /// </summary>
        private async void LaunchUriAsync(string url)
        {
            try
            {
                bool success = await Windows.System.Launcher.LaunchUriAsync(new Uri(url));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each prefix is removed by its length, 7 for "report:" and "toggle:" and 5 for "sort:",
        /// so "report:Sales" drills to "Sales". Drill-through swaps in a new manager first, while
        /// toggle and sort act on the current one. The style is remembered so DocumentLoaded can
        /// restore it. StartsWith is case-sensitive, so "Report:" is not matched.
        /// </summary>
        private void ProcessHyperlinkClick(ReportHyperlinkProcessInfo info, out bool needResetCursor)
        {
            needResetCursor = false;
            if (!info.Handled)
            {
                if (info.Hyperlink.StartsWith("report:"))
                {
                    info.Handled = true;
                    RememberStyle();
                    UpdateDocumentManager(_specificLogicProcessor.CreateDocumentManager(DocumentManager));
                    RenderDrillthroughDocument(info.Hyperlink.Remove(0, 7));

                    ResetCursor();
                    needResetCursor = true;
                    return;
                }

                if (info.Hyperlink.StartsWith("toggle:"))
                {
                    info.Handled = true;
                    RememberStyle();
                    ToggleItem(info.Hyperlink.Remove(0, 7));

                    ResetCursor();
                    needResetCursor = true;
                    return;
                }

                if (info.Hyperlink.StartsWith("sort:"))
                {
                    info.Handled = true;
                    RememberStyle();
                    Sort(info.Hyperlink.Remove(0, 5));

                    ResetCursor();
                    needResetCursor = true;
                    return;
                }
            }
        }

        event EventHandler<ReportHyperlinkEventArgs> _hyperlinkClick;
        public event EventHandler<ReportHyperlinkEventArgs> HyperlinkClick
        {
            add { _hyperlinkClick += value; }
            remove { _hyperlinkClick -= value; }
        }

        protected virtual void OnHyperlinkClick(ReportHyperlinkEventArgs args)
        {
            EventHandler<ReportHyperlinkEventArgs> handler = _hyperlinkClick;
            if (handler != null)
                handler(this, args);
        }

        private static void ResetCursor()
        {
        }
        #endregion

        #region User values and parameters

        /// <summary>
        /// If the name is not found, a new parameter with that name is added. An existing one has
        /// its value overwritten.
        /// </summary>
        public void SetUserParameterValue(string name, object value)
        {
            Parameter parameter = ParameterList[name];
            if (parameter == null)
            {
                parameter = new Parameter() { Name = name };
                ParameterList.Add(parameter);
            }
                
            parameter.Value = value;
        }

        /// <summary>
        /// Returns null both for an unknown name and for a parameter whose value is null.
        /// </summary>
        public object GetUserParameterValue(string name)
        {
            Parameter parameter = ParameterList[name];
            return parameter == null ? null : parameter.Value;
        }
        #endregion
    }
}
