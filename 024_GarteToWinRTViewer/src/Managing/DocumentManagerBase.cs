/*
 * Drives one report viewer session: it keeps report navigation history, loads the document and its
 * pages, thumbnails, search, export and error reporting, and tells the UI what happens through
 * events. Public entry points check or set State, then call protected virtual Do…/Request… hooks.
 * In this base class those hooks throw NotSupportedException, so a subclass must override every
 * hook it uses. Most entry points are async void and catch their own exceptions, sending them to
 * HandleError, which moves State to Error. The usual load sequence is RenderCurrentReport
 * (Rendering), then Render (Loading), then GetDocumentInfo (Loaded), after which pages load on
 * demand through UpdatePages and LoadPage.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;
using System.Threading.Tasks;
using GarteTo.WinRT.Viewer.Localization;
using GarteTo.WinRT.Viewer.Model;
using GarteTo.WinRT.Viewer.Printing;
using GarteTo.WinRT.Viewer.Utils;
using Windows.Foundation;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Imaging;

namespace GarteTo.WinRT.Viewer.Managing
{
    /// <summary>
    /// Abstract base for document managers; any concrete manager must supply the server-facing
    /// hooks that back the public operations it exposes.
    /// </summary>
    public abstract class DocumentManagerBase
    {
        /// <summary>
        /// Defaults for paging: one page is preloaded on each side of the current page, and the
        /// buffer keeps at most three pages before and three after it.
        /// </summary>
        private int _preloadedPageCount = 1;
        private int _pageBufferLengthAfter = 3;
        private int _pageBufferLengthBefore = 3;
        private bool _hasReportToDisplay;
        private bool _usePageBuffer;
        /// <summary>
        /// Navigation history, shaped like browser history: _bacwardStack holds reports left
        /// behind, _forwardStack holds reports returned from, and _currentReport is the one shown
        /// now (null until a report is remembered).
        /// </summary>
        protected Stack<ReportState> _forwardStack;
        protected Stack<ReportState> _bacwardStack;
        protected ReportState _currentReport;
        /// <summary>
        /// Collects image-loading tasks during LoadAllPages; the list is cleared at the start of
        /// that method and awaited as a group at its end.
        /// </summary>
        protected List<Task> _loadImageTasks = new List<Task>();
        public DocumentManagerBase()
            : this(null)
        {
        }
        /// <summary>
        /// When another manager is passed, its history stacks and current report are shared by
        /// reference, not copied, so navigation through either manager changes the same history.
        /// </summary>
        public DocumentManagerBase(DocumentManagerBase docManager)
        {
            State = DocumentState.Init;
            if (DocumentStateChanged != null)
                DocumentStateChanged(this, EventArgs.Empty);
            ThumbnailCollection = new ThumbnailImageCollection();
            if (docManager != null)
            {
                ExportFilters = docManager.ExportFilters;
                DebugMode = docManager.DebugMode;
                _bacwardStack = docManager._bacwardStack;
                _forwardStack = docManager._forwardStack;
                _currentReport = docManager._currentReport;
            }
            else
            {
                // Without a source manager, history starts empty and _currentReport stays null, so
                // CanRefreshReport is false until RememberReportState runs.
                _bacwardStack = new Stack<ReportState>();
                _forwardStack = new Stack<ReportState>();
            }
        }

        public bool HasReportToDisplay
        {
            get { return _hasReportToDisplay; }
            protected set { _hasReportToDisplay = value; }
        }

        public event EventHandler<EventArgs> DocumentLoading;

        public event EventHandler<DocumentLoadedEventArgs> DocumentLoaded;

        public event EventHandler<EventArgs> DocumentStateChanged;

        public event EventHandler<EventArgs> SearchCompleted;

        public event EventHandler<EventArgs> SearchFailed;

        public event EventHandler<ParameterListPreparedEventArgs> ParameterListPrepared;

        public event EventHandler<CredentialsListPreparedEventArgs> CredentialsListPrapared;

        public event EventHandler<ErrorHandledEventArgs> HandlingError;

        public event EventHandler<ErrorPresentationPreparedEventArgs> ErrorPresentationPrepared;

        public event EventHandler<EventArgs> WaitingStarted;

        public event EventHandler<EventArgs> WaitingStopped;

        public event EventHandler<EventArgs> ExportListLoaded;

        public event EventHandler<EventArgs> PrintTaskCompleted;

        public event EventHandler<PageLoadedEventArgs> PageLoaded;

        public DebugModeEnum DebugMode { get; set; }

        public Size ThumbnailSize { get; set; }

        internal ThumbnailImageCollection ThumbnailCollection { get; private set; }

        public List<ExportFilter> CustomFilters { get; protected set; }

        public ICollection<ExportsEnum> ExportFilters { get; protected set; }

        public Document Document { get; protected set; }

        /// <summary>
        /// Tracks the load lifecycle: Init (ready to load), Rendering (set by RenderCurrentReport),
        /// Loading (set by Render), Loaded (set by GetDocumentInfo), Error (set by HandleError) and
        /// Disposed (set by Dispose).
        /// </summary>
        public DocumentState State { get; set; }

        public Dictionary<string, int> BookmarkDictionary { get; set; }

        public bool CanNavigateForward()
        {
            // True when at least one report was left behind by NavigateBackward and no new report
            // has been remembered since.
            return _forwardStack.Count != 0;
        }

        /// <summary>
        /// Возвращает признак возможности перемещения назад по истории.
        /// </summary>
        /// <returns>True - если существует возможность перемещения</returns>
        public bool CanNavigateBackward()
        {
            return _bacwardStack.Count != 0;
        }

        /// <summary>
        /// Перемещает на одну страницу вперёд по истории навигации.
        /// </summary>
        public void NavigateForward()
        {
            // Если есть страницы вперед
            if (_forwardStack.Count != 0)
            {
                // The popped state becomes current and the old current state goes onto the
                // backward stack, so a later NavigateBackward returns to it.
                ReportState forwardState = _forwardStack.Pop();

                _bacwardStack.Push(_currentReport);
                if (DocumentStateChanged != null)
                    DocumentStateChanged(this, EventArgs.Empty);
                // The load is started but not awaited; failures are reported through HandleError
                // and are not raised here.
                LoadReportRequestAsync(forwardState.ReportName,
                                       forwardState.HistoryID, forwardState.Parameters);
                _currentReport = forwardState;
            }
        }

        /// <summary>
        /// Перемещает на одну страницу назад по истории навигации.
        /// </summary>
        public void NavigateBackward()
        {
            // Если есть страницы назад
            if (_bacwardStack.Count != 0)
            {
                // Example: backward [A], current B, forward []; after this call backward is [],
                // current is A and forward is [B].
                ReportState backwardState = _bacwardStack.Pop();

                _forwardStack.Push(_currentReport);
                if (DocumentStateChanged != null)
                    DocumentStateChanged(this, EventArgs.Empty);
                LoadReportRequestAsync(backwardState.ReportName,
                                       backwardState.HistoryID, backwardState.Parameters);
                _currentReport = backwardState;
            }
        }

        public bool CanRefreshReport()
        {
            return _currentReport != null;
        }

        /// <summary>
        /// Requires _currentReport to be non-null; call CanRefreshReport first, otherwise this
        /// throws a NullReferenceException.
        /// </summary>
        public void RefreshReport()
        {
            LoadReportRequestAsync(_currentReport.ReportName, _currentReport.HistoryID,
                                   _currentReport.Parameters);
        }

        /// <summary>
        /// Adds a new history entry the way a browser link does. Example: backward [A], current B,
        /// forward [C]; remembering D gives backward [A, B], current D and an empty forward stack.
        /// </summary>
        public void RememberReportState(string reportName, string historyID, List<Parameter> parameters)
        {
            if (_currentReport != null)
            {
                _bacwardStack.Push(_currentReport);
            }
            _forwardStack.Clear();
            _currentReport = new ReportState(reportName, historyID, parameters);
        }

        /// <summary>
        /// Takes over another manager's history by reference, so both managers afterwards push and
        /// pop the same stacks.
        /// </summary>
        public void CopyReportStates(DocumentManagerBase manager)
        {
            _bacwardStack = manager._bacwardStack;
            _forwardStack = manager._forwardStack;
            _currentReport = manager._currentReport;
        }

        public void LoadDocument(string reportName, string historyID, List<Parameter> parameters)
        {
            /// Не родная ошибка в базовом классе, так как не важен конкретный класс 
            /// и изменение состояния документа будет делаться отдельно.
            if (State != DocumentState.Init)
            {
                throw new InvalidOperationException();
            }
            // State itself is not changed here; the subclass is expected to move it as the load
            // proceeds.
            if (DocumentStateChanged != null)
                DocumentStateChanged(this, EventArgs.Empty);
            LoadReportRequestAsync(reportName, historyID, parameters);
        }

        /// <summary>
        /// Base implementation throws; because the method is async, the NotSupportedException is
        /// stored in the returned task and surfaces when the task is awaited.
        /// </summary>
        protected virtual async Task LoadReportAsync(string reportName, string historyID, List<Parameter> parameters)
        {
            throw new NotSupportedException();
        }

        protected virtual async Task LoadFiltersListAsync()
        {
            throw new NotSupportedException();
        }

        protected void RaiseExportListLoaded()
        {
            var del = ExportListLoaded;
            if (del != null)
            {
                del(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Entry point that starts a report load without being awaited. Any exception from
        /// DoLoadReportInfoAsync is caught and handed to HandleError with only its message, so the
        /// original exception object is not kept.
        /// </summary>
        public async void LoadReportRequestAsync(string reportName, string historyID, List<Parameter> parameters)
        {
            try
            {
                await DoLoadReportInfoAsync(reportName, historyID, parameters);
            }
            catch (Exception exc)
            {
                HandleError(new ExceptionDetailBase
                {
                    Message = exc.Message
                });
            }
        }

        protected virtual async Task DoLoadReportInfoAsync(string reportName, string historyID, List<Parameter> parameters)
        {
            throw new NotSupportedException();
        }

        public void LoadDrillthroughTargetDocument(string reportName)
        {
            // Drillthrough, like LoadDocument, needs State to be Init; otherwise an
            // InvalidOperationException is thrown to the caller at once.
            if (State != DocumentState.Init)
            {
                throw new InvalidOperationException();
            }
            LoadDrillThroughAsync(reportName);
        }

        protected virtual async void LoadDrillThroughAsync(string reportName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Loads every page that is not yet loaded, one after another, and reports progress through
        /// the callback; it assumes Document has been set by Render.
        /// </summary>
        public async Task LoadAllPages(Action<PrintStatusEventArgs> pageLoaded)
        {
            _loadImageTasks.Clear();
            var pagesCount = Document.Pages.Count;
            pageLoaded(new PrintStatusEventArgs()
            {
                PrintStatus = PrintStatus.Preparing,
                Progress = 0,
            });
            // Progress is i / (2 * pagesCount) * 100, so it stays under 50; with 4 pages the
            // reported values are 0, 12.5, 25 and 37.5. No progress is reported for pages that
            // were already loaded.
            for (int i = 0; i < pagesCount; i++)
            {
                if (!Document.Pages[i].IsLoaded)
                {
                    // Because LoadPage catches its own errors, a failed page does not stop this
                    // loop; the loop goes on with the next page.
                    await LoadPage(i);
                    pageLoaded(new PrintStatusEventArgs()
                    {
                        PrintStatus = PrintStatus.Preparing,
                        Progress = ((double)i / (2 * pagesCount) * 100),
                    });
                }
            }
            // Waits for any image tasks that were added to the list while the pages loaded.
            await Task.WhenAll(_loadImageTasks);
        }

        /// <summary>
        /// Requests one page by its zero-based index and stores its content in the Document. It
        /// throws if the page is already loaded, so callers check IsLoaded first.
        /// </summary>
        public async Task LoadPage(int pageNumber)
        {
            if (Document.Pages[pageNumber].IsLoaded)
            {
                throw new InvalidOperationException();
            }
            // IsLoading is set before the first await, so a second call for the same page made
            // before the first finishes returns here instead of sending a duplicate request.
            if (Document.Pages[pageNumber].IsLoading)
            {
                return;
            }
            var loadingPage = Document.Pages[pageNumber];
            loadingPage.IsLoading = true;
            try
            {
                var pageInfo = await GetPageInfoAsync(pageNumber);
                // A response that arrives after Dispose is dropped without changing the document.
                if (State != DocumentState.Disposed)
                {
                    ReceivePageInfo(pageInfo, Document);
                }
            }
            catch (Exception exc)
            {
                // On failure IsLoading is cleared so the page can be requested again; on success
                // it is left as is.
                loadingPage.IsLoading = false;
                HandleError(exc);
            }
        }

        protected virtual async Task<PageInfo> GetPageInfoAsync(int pageNumber)
        {
            throw new NotSupportedException();
        }

        protected virtual void LoadImages(Panel panel, int pageNumber)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Wraps a raw exception so that error handling keeps both its message and the exception
        /// object itself.
        /// </summary>
        protected virtual ExceptionDetailBase ConvertExceptionToExceptionDetailBase(Exception exception)
        {
            return new ExceptionDetailBase
            {
                Message = exception.Message,
                Exception = exception
            };
        }

        public void HandleError(Exception exception)
        {
            HandleError(ConvertExceptionToExceptionDetailBase(exception));
        }

        /// <summary>
        /// Error pipeline: switch to the Error state and notify, offer the error to HandlingError
        /// subscribers, and if no subscriber sets Handled, build a message for display and raise
        /// ErrorPresentationPrepared.
        /// </summary>
        public void HandleError(ExceptionDetailBase exc)
        {
            State = DocumentState.Error;
            EventHandler<EventArgs> del = DocumentStateChanged;
            if (del != null)
            {
                del(this, EventArgs.Empty);
            }
            var eventArgs = new ReportErrorEventArgs
            {
                Exception = exc,
                Handled = false
            };
            var eventArgs2 = new ErrorHandledEventArgs
            {
                Exception = exc,
                Handled = false
            };
            // CheckNeedRaiseHandlingError returns true in the base class; a subclass can override
            // it to skip HandlingError for some errors.
            if (CheckNeedRaiseHandlingError(exc))
            {
                RaiseHandlingError(eventArgs2);
            }
            // Only a HandlingError subscriber that sets Handled on eventArgs2 stops the
            // presentation step.
            if (!eventArgs2.Handled && !eventArgs.Handled)
            {
                // The displayed text depends on DebugMode (see GetExceptionMessage); the original
                // detail is attached as InnerException so a subscriber can still reach it.
                string message = GetExceptionMessage(exc, DebugMode);
                ExceptionDetailBase details = new ExceptionDetailBase
                {
                    InnerException = exc,
                    Message = message
                };
                if (this.ErrorPresentationPrepared != null)
                {
                    this.ErrorPresentationPrepared(this, new ErrorPresentationPreparedEventArgs()
                    {
                        ExceptionDetail = details,
                    });
                }
            }
        }

        /// <summary>
        /// Any mode other than Message or Full keeps the generic localized server-error text;
        /// Message shows exc.Message alone, and Full shows the messages of the whole inner chain.
        /// </summary>
        protected virtual string GetExceptionMessage(ExceptionDetailBase exc, DebugModeEnum debugMode)
        {
            string message = LocalizationManager.GetLocalizedString("Common.ServerErrorText", "An error occurred on the server. Please contact the system administrator. ");
            switch (debugMode)
            {
                case DebugModeEnum.Message:
                    message = exc.Message;
                    break;
                case DebugModeEnum.Full:
                    message = AssemblyMessage(exc);
                    break;
            }
            return message;
        }

        protected virtual bool CheckNeedRaiseHandlingError(ExceptionDetailBase exc)
        {
            return true;
        }
        protected void RaiseHandlingError(ErrorHandledEventArgs args)
        {
            EventHandler<ErrorHandledEventArgs> del = this.HandlingError;
            if (del != null)
            {
                del(this, args);
            }
        }

        /// <summary>
        /// Example: outer "A" with inner "B", which has inner "C", gives "A", a blank line, then
        /// "B" and "C" each on its own line.
        /// </summary>
        private string AssemblyMessage(ExceptionDetailBase exc)
        {
            System.Text.StringBuilder message_builder = new System.Text.StringBuilder(exc.Message + "\r\n\r\n");
            if (exc.InnerException != null)
                AssemblyMessage(exc.InnerException, message_builder);
            return message_builder.ToString();
        }

        /// <summary>
        /// Recurses down InnerException, one message per line, and stops at the first detail whose
        /// InnerException is null.
        /// </summary>
        private void AssemblyMessage(ExceptionDetailBase exc, StringBuilder message_builder)
        {
            message_builder.AppendLine(exc.Message);
            if (exc.InnerException != null)
                AssemblyMessage(exc.InnerException, message_builder);
        }

        /// <summary>
        /// Second step of loading: waits for the server render, then, if the manager is still
        /// Rendering, moves to Loading, creates a new empty Document and asks for document info in
        /// the current UI culture.
        /// </summary>
        public async void Render(string id)
        {
            try
            {
                await DoRenderAsync(id);
                // After Dispose the render result is ignored without any error being raised.
                if (State != DocumentState.Disposed)
                {
                    // State must still be the Rendering value set by RenderCurrentReport; any
                    // other state is treated as an error and reaches HandleError through the catch
                    // below.
                    if (State != DocumentState.Rendering)
                    {
                        throw new InvalidOperationException();
                    }
                    else
                    {
                        State = DocumentState.Loading;
                        EventHandler<EventArgs> docStateChanged = DocumentStateChanged;
                        if (docStateChanged != null)
                        {
                            docStateChanged(this, EventArgs.Empty);
                        }
                        // The Document is replaced before DocumentLoading fires, so subscribers
                        // see the new, still empty document.
                        Document = new Document();
                        if (DocumentLoading != null)
                        {
                            DocumentLoading(this, EventArgs.Empty);
                        }
                        System.Globalization.CultureInfo current = System.Globalization.CultureInfo.CurrentUICulture;
                        // GetDocumentInfo is async void and is not awaited here, so its errors are
                        // handled inside it and not by this catch.
                        GetDocumentInfo(id, current.Name);
                    }
                }
            }
            catch (Exception exc)
            {
                HandleError(exc);
            }
        }
        protected virtual async Task DoRenderAsync(string id)
        {
            throw new NotSupportedException();
        }

        public void RenderCurrentReport()
        {
            // Rendering starts only when the subclass allows it. The state goes to Rendering first
            // so that Render, once the server replies, passes its state check.
            if (CanRenderCurrentReport())
            {
                State = DocumentState.Rendering;
                if (DocumentStateChanged != null)
                    DocumentStateChanged(this, EventArgs.Empty);
                DoRenderCurrentReport();
            }
        }
        protected virtual void DoRenderCurrentReport()
        {
            throw new NotSupportedException();
        }

        protected virtual bool CanRenderCurrentReport()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fetches one thumbnail and decodes its bytes to a BitmapImage; runs without being
        /// awaited, one call per page, from ReceiveDocumentInfo.
        /// </summary>
        public async void GetPageThumbnail(int pageNumber)
        {
            try
            {
                ThumbnailInfo thumbnailInfo = await RequestPageThumbnailAsync(pageNumber);
                if (thumbnailInfo != null)
                {
                    byte[] bytes = thumbnailInfo.ThumbnailImage;
                    BitmapImage img = await BytesToImageConverter.ConvertBytes(bytes);
                    ThumbnailLoadedEventArgs tl = new ThumbnailLoadedEventArgs();
                    tl.ImageSource = img;
                    tl.PageNumber = pageNumber;
                    // The slot is chosen by the page number in the server reply, not by the
                    // requested one, and replies whose index falls outside the collection are
                    // ignored.
                    if (thumbnailInfo.PageNumber < ThumbnailCollection.Count)
                    {
                        ThumbnailCollection[thumbnailInfo.PageNumber]._Source = img;
                        ThumbnailCollection[thumbnailInfo.PageNumber].Loaded = true;
                    }
                }
            }
            catch (Exception exc)
            {
                HandleError(exc);
            }
        }

        protected virtual async Task<ThumbnailInfo> RequestPageThumbnailAsync(int pageNumber)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Third step of loading: only valid in Loading. It fetches page sizes, thumbnails size,
        /// tree, margins and bookmarks, moves to Loaded, then fills the Document.
        /// </summary>
        public async void GetDocumentInfo(string id, string userLanguage)
        {
            try
            {
                // Disposed managers return silently, so a late continuation does nothing.
                if (State == DocumentState.Disposed)
                {
                    return;
                }
                if (State != DocumentState.Loading)
                {
                    throw new InvalidOperationException();
                }
                DocumentInfo documentInfo = await RequestDocumentInfoAsync(id);
                // State becomes Loaded and subscribers are told before the pages are added, so a
                // DocumentStateChanged handler still sees an empty page list.
                State = DocumentState.Loaded;
                EventHandler<EventArgs> docStateChanged = DocumentStateChanged;
                if (docStateChanged != null)
                {
                    docStateChanged(this, EventArgs.Empty);
                }
                ReceiveDocumentInfo(documentInfo);
            }
            catch (Exception exc)
            {
                // Only the message is passed on, so in Full debug mode no inner exception chain is
                // shown for these failures.
                HandleError(new ExceptionDetailBase
                {
                    Message = exc.Message
                });
                return;
            }
        }

        protected virtual async Task<DocumentInfo> RequestDocumentInfoAsync(string id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Задает учетные данные источника данных отчета
        /// </summary>
        /// <param name="credentials">Данные о источниках данных отчета</param>
        public async void SetCredentials(List<ReportDataSourceCredential> credentials)
        {
            // The credentials are moved into an ObservableCollection, the form
            // DoSetCredentialsAsync expects.
            var tasks = new ObservableCollection<ReportDataSourceCredential>();
            tasks.AddRange(credentials);
            // Resetting to Init lets LoadDocument or LoadDrillthroughTargetDocument run again once
            // the credentials are set.
            State = DocumentState.Init;
            EventHandler<EventArgs> eh = DocumentStateChanged;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
            try
            {
                await DoSetCredentialsAsync(tasks);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        protected virtual async Task DoSetCredentialsAsync(ObservableCollection<ReportDataSourceCredential> collecition)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Задает текущие значения параметров отчета
        /// </summary>
        /// <param name="parameterValues">Значения параметров</param>
        /// <param name="state">Состояние документа</param>
        public async void SetParameters(List<ReportParameterValue> parameterValues, DocumentState state)
        {
            var tasks = new ObservableCollection<ReportParameterValue>();
            tasks.AddRange(parameterValues);
            // Unlike SetCredentials, the caller chooses the state to enter while parameters are
            // applied.
            State = state;
            EventHandler<EventArgs> eh = DocumentStateChanged;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
            try
            {
                await DoSetParametersAsync(tasks);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        protected virtual async Task DoSetParametersAsync(ObservableCollection<ReportParameterValue> collection)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fills the freshly created Document from the server reply: one Page and one thumbnail
        /// slot per entry in PagesSizes, followed by the title, margins, XML tree and bookmarks.
        /// </summary>
        private void ReceiveDocumentInfo(DocumentInfo documentInfo)
        {
            ThumbnailSize = new Size(documentInfo.ThumbnailSize.Width, documentInfo.ThumbnailSize.Height);
            // Thumbnail slots are rebuilt from scratch; the pages are appended to the Document,
            // which Render created empty.
            ThumbnailCollection.Clear();
            for (int i = 0; i < documentInfo.PagesSizes.Length; i++)
            {
                // Page objects get one-based numbers (i + 1), while thumbnail slots and all page
                // lookups in this class use the zero-based index i.
                Document.Pages.Add(new Model.Page(Document, i + 1, documentInfo.PagesSizes[i].Width, documentInfo.PagesSizes[i].Height));
                ThumbnailCollection.Add(new ThumbnailImage(i, ThumbnailSize));
                // Each thumbnail request starts without waiting for the others, so replies may
                // fill their slots in any order.
                GetPageThumbnail(i);
            }
            DocumentXMLTree = documentInfo.Tree;
            Document.Title = documentInfo.Title;
            Document.MarginBottom = documentInfo.MarginBottom;
            Document.MarginTop = documentInfo.MarginTop;
            Document.MarginLeft = documentInfo.MarginLeft;
            Document.MarginRight = documentInfo.MarginRight;
            BookmarkDictionary = documentInfo.Bookmark;
            // DocumentLoaded fires in both branches; only HasReportToDisplay differs, so
            // subscribers should check it before showing pages.
            if (!Document.IsEmpty)
            {
                HasReportToDisplay = true;
                if (DocumentLoaded != null)
                    DocumentLoaded(this, new DocumentLoadedEventArgs() { Document = Document });
            }
            else
            {
                HasReportToDisplay = false;
                if (DocumentLoaded != null)
                    DocumentLoaded(this, new DocumentLoadedEventArgs() { Document = Document });
                //There is no content to view
            }
        }

        public string DocumentXMLTree { get; set; }

        /// <summary>
        /// The setters store any value without range checks; a negative count makes UpdatePages
        /// skip its loop.
        /// </summary>
        public int PreloadedPageCount
        {
            get { return this._preloadedPageCount; }
            set
            {
                if (this._preloadedPageCount != value)
                {
                    this._preloadedPageCount = value;
                }
            }
        }
        public int PageBufferLengthBefore
        {
            get { return this._pageBufferLengthBefore; }
            set
            {
                if (this._pageBufferLengthBefore != value)
                {
                    this._pageBufferLengthBefore = value;
                }
            }
        }
        public int PageBufferLengthAfter
        {
            get { return this._pageBufferLengthAfter; }
            set
            {
                if (this._pageBufferLengthAfter != value)
                {
                    this._pageBufferLengthAfter = value;
                }
            }
        }

        public bool UsePageBuffer
        {
            get { return this._usePageBuffer; }
            set
            {
                if (this._usePageBuffer != value)
                {
                    this._usePageBuffer = value;
                }
            }
        }

        /// <summary>
        /// Загружает страницы, расположенные выше и ниже текущей.
        /// Количество страниц определяется <c>PreloadedPageCount</c>.
        /// </summary>
        /// <param name="pageNumber">Номер текущей страницы</param>
        public void UpdatePages(int pageNumber)
        {
            if(IsValidNumberPage(pageNumber))
            {
                // The loop runs from 0 through PreloadedPageCount inclusive. Example: page 5 of 10
                // with PreloadedPageCount 1 requests pages 5, 6 and 4. At i = 0 both branches
                // point at the same page, and LoadPage's IsLoading check stops the second request.
                for (int i = 0; i <= this.PreloadedPageCount; i++)
                {
                    if (pageNumber + i < Document.Pages.Count && !Document.Pages[pageNumber + i].IsLoaded)
                    {
                        // With the buffer on, the look-ahead is also capped by
                        // PageBufferLengthAfter (and below by PageBufferLengthBefore), so pages
                        // that DeleteUnusedPages would drop are not fetched.
                        if (!this.UsePageBuffer || (this.UsePageBuffer && i <= this.PageBufferLengthAfter))
                        {
                            // LoadPage is started without being awaited; its tasks are not tracked
                            // and its errors go to HandleError.
                            this.LoadPage(pageNumber + i);
                        }
                    }
                    if (pageNumber - i >= 0 && !Document.Pages[pageNumber - i].IsLoaded)
                    {
                        if (!this.UsePageBuffer || (this.UsePageBuffer && i <= this.PageBufferLengthBefore))
                        {
                            this.LoadPage(pageNumber - i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Удаляет страницы, расположенные выше и ниже текущей.
        /// Количество страниц определяется <c>PageBufferLengthAfter</c>
        /// и <c>PageBufferLengthBefore</c>.
        /// </summary>
        /// <param name="pageNumber">Номер текущей страницы</param>
        public void DeleteUnusedPages(int pageNumber)
        {
            // Page content is dropped only when the buffer is on and a document exists; the window
            // kept is given by the two buffer lengths around pageNumber.
            if (IsValidNumberPage(pageNumber))
                if (this.UsePageBuffer)
                    if (this.Document != null)
                        this.Document.DeletePageContentIfNeeded(this.PageBufferLengthBefore, this.PageBufferLengthAfter, pageNumber);
        }

        /// <summary>
        /// Page numbers here are zero-based indexes into Document.Pages.
        /// </summary>
        private bool IsValidNumberPage(int pageNumber)
        {
            return this.Document != null && this.Document.Pages != null && 
                pageNumber >= 0 && pageNumber < this.Document.Pages.Count;
        }

        /// <summary>
        /// Stores a page reply: the XAML and extra resources are set first, then the subclass loads
        /// images into the page's panel, and only then is PageLoaded raised.
        /// </summary>
        private void ReceivePageInfo(PageInfo pageInfo, Document targetDocument)
        {
            // The target page is taken from the reply's PageNumber and used as a zero-based index.
            int localPageNumber = pageInfo.PageNumber;
            targetDocument.Pages[localPageNumber].XamlContent = pageInfo.XamlPage;
            targetDocument.Pages[localPageNumber].AdditionalResources = pageInfo.AdditionalImages;
            LoadImages(targetDocument.Pages[localPageNumber].PageContent, localPageNumber);
            if (PageLoaded != null)
            {
                PageLoaded(this, new PageLoadedEventArgs()
                {
                    Document = targetDocument,
                    PageNumber = localPageNumber,
                });
            }
        }

        /// <summary>
        /// Выполняет освобождение выделенных ресурсов.
        /// </summary>
        public void Dispose()
        {
            // Only marks the manager as disposed; pending loads check this state and drop their
            // results.
            State = DocumentState.Disposed;
        }

        public async void Logoff()
        {
            try
            {
                await DoLogoffAsync();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        protected virtual async Task DoLogoffAsync()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Обрабатывает выполнение запроса об изменении состояния элемента (распахнуть/свернуть).
        /// </summary>
        /// <param name="toggleParams">Параметры изменения состояния элемента</param>
        public async void ToggleItem(string toggleParams)
        {
            // WaitingStarted fires before any work, and the finally block always pairs it with
            // WaitingStopped, even when the toggle fails.
            if (WaitingStarted != null)
            {
                WaitingStarted(this, EventArgs.Empty);
            }
            try
            {
                await DoToggleItemAsync(toggleParams);
                // After a successful toggle the report is rendered again to show the changed
                // state. RenderCurrentReport only starts the render and does not wait for it.
                RenderCurrentReport();
            }
            catch (Exception ex)
            {
                // Only the message is kept, the same way as in GetDocumentInfo.
                HandleError(new ExceptionDetailBase
                {
                    Message = ex.Message,
                });
            }
            finally
            {
                EventHandler<EventArgs> eh = WaitingStopped;
                if (eh != null)
                {
                    eh.Invoke(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Returns a new empty list on each call; subclasses override it to name commands they
        /// cannot run.
        /// </summary>
        public virtual List<String> GetNotSupportedCommands()
        {
            return new List<string>();
        }

        protected virtual async Task DoToggleItemAsync(string toggleParams)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Обрабатывает выполнение запроса о сортировке.
        /// </summary>
        /// <param name="sortParams">Параметры сортировки</param>
        public async void Sort(string sortParams)
        {
            if (WaitingStarted != null)
            {
                WaitingStarted(this, EventArgs.Empty);
            }
            try
            {
                // Empty or null sort parameters are reported through HandleError as an
                // ArgumentException and are not passed to DoSortAsync.
                if (string.IsNullOrEmpty(sortParams))
                {
                    throw new ArgumentException("sortParams string can not be null or empty");
                }
                await DoSortAsync(sortParams);
                RenderCurrentReport();
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            finally
            {
                EventHandler<EventArgs> eh = WaitingStopped;
                if (eh != null)
                {
                    eh.Invoke(this, EventArgs.Empty);
                }
            }
        }

        protected virtual async Task DoSortAsync(string sortParams)
        {
            throw new NotSupportedException();
        }
        #region Search

        public SearchResult OldSearchResult
        {
            get { return _oldSearchResult; }
        }

        public SearchResult SearchResult
        {
            get { return _searchResult; }
            set { _searchResult = value; }
        }
        
        public bool TextNotFound
        {
            get { return _textNotFound; }
            set { _textNotFound = value; }
        }

        public bool IsSearchWathermarkVisible
        {
            get { return _isSearchWathermarkVisible; }
            set { _isSearchWathermarkVisible = value; }
        }

        /// <summary>
        /// _searchResult holds the latest result and is the start point for the next search;
        /// _oldSearchResult holds the result before it, used by ContinueSearch.
        /// </summary>
        private SearchResult _searchResult = new SearchResult{TextFound=false };
        private bool _needSearchComplete;
        private bool _textNotFound = true;
        private bool _isSearchWathermarkVisible = true;
        private SearchResult _newSearchResult;
        private SearchResult _oldSearchResult;

        public async void SearchAsync(string text, SearchDirectionEnum direction, bool fromBeginning)
        {
            try
            {
                SearchResult tempLocation = _searchResult;
                // A search from the beginning drops the previous position and starts at page 0,
                // control 0, with EndPageIndex -1.
                if (fromBeginning)
                {
                    _searchResult = null;
                    tempLocation = new SearchResult { ControlIndex = 0, PageIndex = 0, EndPageIndex = -1 };
                }

                var options = new FindOptions
                {
                    Direction = direction,
                    FindText = text,
                    StartLocation = tempLocation,
                    FromBegining = fromBeginning
                };
                // OnSearchCompleted is also reached when the result is null; that case ends in
                // SearchFailed.
                SearchResult searchResult = await DoFindAsync(options);
                OnSearchCompleted(searchResult);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Runs a follow-up search with the direction, text and FromBegining flag of the current
        /// result, so _searchResult must be non-null before this is called.
        /// </summary>
        private async void SearchPrevNext(SearchResult oldSearchResult, bool needRestart)
        {
            var options = new FindOptions
            {
                Direction = _searchResult.Direction,
                FindText = _searchResult.FindText,
                StartLocation = GetNewSearchResult(oldSearchResult, needRestart),
                FromBegining = _searchResult.FromBegining
            };
            try
            {
                SearchResult searchResult = await DoFindAsync(options);
                OnSearchCompleted(searchResult);
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }

        }

        protected virtual async Task<SearchResult> DoFindAsync(FindOptions options)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Records the new result, moving the previous one into _oldSearchResult, and chooses
        /// between three outcomes: found, retry from a wrapped position, or failed.
        /// </summary>
        private void OnSearchCompleted(SearchResult searchResult)
        {
            SearchResult previousSearchResult = _searchResult;
            _searchResult = searchResult;
            _oldSearchResult = previousSearchResult;

            EventHandler<EventArgs> eh = WaitingStarted;
            if (eh != null)
                eh(this, EventArgs.Empty);

            // A hit clears TextNotFound, but SearchCompleted fires only for Local results; other
            // hit types raise no completion event here.
            if (_searchResult != null && _searchResult.TextFound)
            {
                TextNotFound = false;
                if (_searchResult.SearchType == SearchTypeEnum.Local)
                {
                    if (SearchCompleted != null)
                        SearchCompleted(this, EventArgs.Empty);
                }
            }
            else if (_searchResult != null && _searchResult.SearchType == SearchTypeEnum.Local && !_searchResult.FromBegining)
            {
                // A local miss that did not start from the beginning is retried from a new start
                // computed with needRestart set, which for forward searches means page 0.
                SearchPrevNext(previousSearchResult, true);
            }
            else
            {
                // All other cases, including a null result, count as not found.
                TextNotFound = true;
                EventHandler<EventArgs> searchFailed = SearchFailed;
                if (searchFailed != null)
                    searchFailed(this, EventArgs.Empty);

            }

            eh = WaitingStopped;
            if (eh != null)
            {
                eh.Invoke(this, EventArgs.Empty);
            }
        }

        internal void ContinueSearch()
        {
            // Continues from the result before the latest one, stepping one page on; without one,
            // or after a search from the beginning, SearchFailed is raised instead. _searchResult
            // must be non-null here.
            if (_oldSearchResult != null && !_searchResult.FromBegining)
            {
                SearchPrevNext(_oldSearchResult, false);
            }
            else
            {
                if (SearchFailed != null)
                    SearchFailed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Computes where a follow-up search starts. Forward searches move to the next page and
        /// wrap to 0; backward searches move to the previous page and wrap to the last one.
        /// </summary>
        private SearchResult GetNewSearchResult(SearchResult oldSearchResult, bool needRestart)
        {
            if (_searchResult.Direction == SearchDirectionEnum.Forward)
            {
                // Example with 5 pages: old page 2 gives 3, old page 4 gives 0, and needRestart
                // always gives 0. When needRestart is false, oldSearchResult must be non-null
                // because PageIndex is read before the null check.
                int pageIndex = needRestart || oldSearchResult.PageIndex == Document.Pages.Count - 1 ? 0 : oldSearchResult.PageIndex + 1;
                return oldSearchResult == null
                           ? new SearchResult
                           {
                               PageIndex = pageIndex,
                               EndPageIndex = -1,
                               FromBegining = true
                           }
                           : new SearchResult
                           {
                               SearchType = oldSearchResult.SearchType,
                               FindText = oldSearchResult.FindText,
                               Direction = oldSearchResult.Direction,
                               PageIndex = pageIndex,
                               EndPageIndex = -1,
                               ClientSideControl = oldSearchResult.ClientSideControl
                           };
            }
            else
            {
                // Example with 5 pages: old page 3 gives 2 and old page 0 gives 4. Here
                // EndPageIndex is set to the same page, whereas forward searches use -1.
                // oldSearchResult must be non-null.
                int pageIndex = oldSearchResult.PageIndex == 0 ? Document.Pages.Count - 1 : oldSearchResult.PageIndex - 1;
                return new SearchResult
                {
                    SearchType = oldSearchResult.SearchType,
                    FindText = oldSearchResult.FindText,
                    Direction = oldSearchResult.Direction,
                    PageIndex = pageIndex,
                    EndPageIndex = pageIndex,
                    ClientSideControl = oldSearchResult.ClientSideControl
                };
            }
        }

        private void RememberSearchHistory(SearchResult oldSearchResult)
        {
            if (_searchResult.SearchType == SearchTypeEnum.Local)
            {
                if (oldSearchResult != null && oldSearchResult.ClientSideControl != null &&
                    oldSearchResult.ClientSideControl != _searchResult.ClientSideControl)
                {
                }
            }
            else if (_searchResult.SearchType == SearchTypeEnum.Shooter)
            {
                if (oldSearchResult != null)
                {
                    int oldControlIndex = oldSearchResult.ControlIndex;
                    int newControlIndex = _searchResult.ControlIndex;
                }
            }
        }

        #endregion Search

        #region Exports

        /// <summary>
        /// Возвращает выбранный формат экспорта файла
        /// </summary>
        /// <param name="format">Название формата экспорта</param>
        /// <returns>Результат экспорта</returns>
        public async Task<ExportResult> ExportToStream(string format)
        {
            try
            {
                // On failure the error goes through HandleError and null is returned, so callers
                // must check for null before using the result.
                return await DoExportToStream(format);
            }
            catch (Exception ex)
            {
                HandleError(ex); return null;
            }
        }

        /// <summary>
        /// Возвращает выбранный формат экспорта файла
        /// </summary>
        /// <param name="format">Название формата экспорта</param>
        /// <param name="options">Доп. параметры экпорта</param>
        /// <returns>Результат экспорта</returns>
        public async Task<ExportResult> ExportToStream(string format, Dictionary<string, object> options)
        {
            try
            {
                return await DoExportToStream(format, options);
            }
            catch (Exception ex)
            {
                HandleError(ex); return null;
            }
        }

        /// <summary>
        /// Возвращает выбранный формат экспорта файла
        /// </summary>
        /// <param name="format">Формат экспорта</param>
        /// <param name="options">Доп. параметры экпорта</param>
        /// <returns>Результат экспорта</returns>
        protected virtual async Task<ExportResult> DoExportToStream(string format, Dictionary<string, object> options)
        {
            throw new NotSupportedException();
        }
        
        /// <summary>
        /// Возвращает выбранный формат экспорта файла
        /// </summary>
        /// <param name="format">Формат экспорта</param>
        /// <returns>Результат экспорта</returns>
        protected virtual async Task<ExportResult> DoExportToStream(string format)
        {
            throw new NotSupportedException();
        }

        #endregion
        
        /// <summary>
        /// The delegate is copied to a local first so that a handler removed between the null check
        /// and the call cannot cause a NullReferenceException; the other Raise helpers do the same.
        /// </summary>
        protected void RaiseCredentialsListPrapared(List<ReportDataSource> credentials, bool showPanel)
        {
            EventHandler<CredentialsListPreparedEventArgs> eh = CredentialsListPrapared;
            if (eh != null)
            {
                eh.Invoke(this, new CredentialsListPreparedEventArgs()
                {
                    Credentials = credentials,
                    ShowPanel = showPanel,
                });
            }
        }

        protected void RaiseParameterListPrepared(List<ReportParameter> parameters, bool showPanel)
        {
            EventHandler<ParameterListPreparedEventArgs> eh = ParameterListPrepared;
            if (eh != null)
            {
                eh.Invoke(this,new ParameterListPreparedEventArgs()
                {
                    Parameters = parameters,
                    ShowPanel = showPanel,
                });
            }

        }

        protected void RaiseDocumentStateChanged()
        {
            EventHandler<EventArgs> eh = DocumentStateChanged;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Does nothing in the base class; subclasses override it to show which parameter values
        /// failed validation.
        /// </summary>
        public virtual void NotifyParametersValidationFail(List<ReportParameterValue> values, Dictionary<string, string> validationErrors)
        {
            //do nothing
        }

    }
}
