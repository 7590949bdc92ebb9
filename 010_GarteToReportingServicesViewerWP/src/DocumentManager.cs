/*
 * Drives one report through its server lifecycle: an optional logon, loading the report and its
 * export formats, answering credential and parameter prompts, rendering, reading document info,
 * and then fetching pages, images and thumbnails on demand. Most server calls go through the
 * CommunicationsProxy with a RequestCommonInfo snapshot of the current execution, stored
 * credentials and parameters, UI culture and DPI, and most replies are marshalled onto the
 * dispatcher captured at construction. State moves from Init through ParameterDefining or
 * Rendering to Loading and Loaded, with Error and Disposed as exits, and several callbacks check
 * State before acting. Toggling, sorting, text search, bookmark and document-map navigation all
 * re-render or wait for a page to load, using one-shot size or Loaded handlers. Printing copies
 * page XAML into a separate Document on its own STA thread.
 */
using System.ComponentModel.Design;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using GarteTo.ReportingServices.Viewer.Core;
using GarteTo.ReportingServices.Viewer.Core.Utils;
using GarteTo.ReportingServices.Viewer.WPF.Communications;
using GarteTo.ReportingServices.Viewer.WPF.Extenders;
using GarteTo.ReportingServices.Viewer.WPF.Utils;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    internal partial class DocumentManager
    {
        #region Structs

        /// <summary>
        /// Element id and sort direction taken from a "elementId;direction" string that comes with
        /// a sort click.
        /// </summary>
        private struct SortParameters
        {
            public string ElementID
            {
                get;
                set;
            }

            public SortDirectionEnum Direction
            {
                get;
                set;
            }

            /// <summary>
            /// Splits on ';': the first part becomes ElementID and the second part, if present,
            /// becomes the direction. For example, "Tb1;Descending" gives Tb1 and Descending, while
            /// "Tb1" gives Tb1 and None. Any parts after the second are ignored.
            /// </summary>
            public static SortParameters Parse(string sortParametersString)
            {
                string[] parts = sortParametersString.Split(';');

                if (parts.Length == 0)
                    throw new ArgumentException("Parameter does not contain sort info", "sortParametersString");

                var result = new SortParameters();
                result.ElementID = parts[0];
                // None is the default, so a sort string with no direction part is sent to the
                // server as None.
                result.Direction = SortDirectionEnum.None;

                if (parts.Length > 1)
                {
                    // The direction part is matched by GetSortDirectionEnum, so an unrecognised
                    // text such as "desc" also ends up as None.
                    result.Direction = GetSortDirectionEnum(parts[1]);
                }

                return result;
            }
        }

        #endregion

        #region Инициализация

        private static readonly Dictionary<string, string> _resourceUrlByServiceUrl = new Dictionary<string, string>();

        private ViewManager viewManager;
        private string drillThroughID;
        private ILogger _logger;
        /// <summary>
        /// The toggle ids currently in the toggled state. ToggleItem adds or removes one id per
        /// call and then sends the whole list, so the server gets the full set each time.
        /// </summary>
        private List<string> _toggleLis;
        /// <summary>
        /// The credentials last passed to SetCredentials. GetRequestCommonInfo attaches them to
        /// later requests. They stay null until the first SetCredentials call.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentialsCollection;
        /// <summary>
        /// The parameter values last set through SetParameters or LoadParameters. They are attached
        /// to later requests by GetRequestCommonInfo.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersCollection;
        /// <summary>
        /// Holds the caller's parameters while a custom logon runs before the report load.
        /// </summary>
        private List<Parameter> parameters;
        /// <summary>
        /// Captured by the field initializer, so it is the dispatcher of the thread that constructs
        /// the manager. Server replies are invoked onto it before they touch state or the view.
        /// </summary>
        private Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;
        /// <summary>
        /// Horizontal and vertical resolution sent with each request. They default to 96 until a
        /// caller sets XDpi or YDpi.
        /// </summary>
        private int _xDpi = 96;
        private int _yDpi = 96;

        /// <summary>
        /// A one-shot HTTP GET that fetches a font's bytes from the resource service. Each instance
        /// lives only while its request is pending, kept alive by the delegate handed to
        /// BeginGetResponse.
        /// </summary>
        private class FontSourceQuery
        {
            private Action<string, byte[]> callback;
            private string fontFamily;
            /// <summary>
            /// The request is started from the constructor, so creating the object is the whole
            /// operation. The URL is resourceServiceUrl, followed by "/Rest/GetFont?resourceKey=",
            /// followed by the font family name.
            /// </summary>
            private FontSourceQuery(string fontFamily, string resourceServiceUrl, Action<string, byte[]> callback)
            {
                this.fontFamily = fontFamily;
                this.callback = callback;

                // Создаем запрос
                var url = new Uri(string.Format(resourceServiceUrl  + "/Rest/GetFont?resourceKey={0}", fontFamily));
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";

                // Отправляем запрос.
                request.BeginGetResponse(ResponseProceed, request);

            }

            /// <summary>
            /// With a null callback no object is created and no request is sent.
            /// </summary>
            public static void GetFontSource(string fontFamily, string resourceServiceUrl, Action<string, byte[]> callback)
            {
                if (callback != null)
                    new FontSourceQuery(fontFamily, resourceServiceUrl, callback);
            }

            /// <summary>
            /// Runs on the thread that completes the asynchronous request. The callback is invoked
            /// from there directly, with no dispatcher marshalling.
            /// </summary>
            private void ResponseProceed(IAsyncResult result)
            {
                var request = (HttpWebRequest)result.AsyncState;
                HttpWebResponse response = null;
                try
                {
                    // Any failure while finishing the request ends the query silently, and the
                    // callback is never called for that font.
                    response = (HttpWebResponse)request.EndGetResponse(result);
                }
                catch
                {
                    return;
                }
                var responseStream = response.GetResponseStream();
                var reader = new BinaryReader(responseStream);
                var bytes = reader.ReadBytes((int)responseStream.Length);
                // The response is closed before the callback runs, so the callback only ever sees
                // the copied byte array.
                response.Close();
                callback(fontFamily, bytes);
            }

        }

        /// <summary>
        /// The main constructor. It chains to the copying constructor with no source manager, so
        /// the copy step is skipped, and then stores the settings provider and proxy used by all
        /// later requests.
        /// </summary>
        internal DocumentManager(ViewManager viewManager, ILogger logger,
                                 Viewer.WPF.Model.ISettingsProvider settingsProvider, CommunicationsProxy client)
            : this(viewManager, null, logger)
        {
            _settingsProvider = settingsProvider;
            _client = client;
        }

        // Для печати необрабатываемых данных
        internal DocumentManager(ViewManager viewManager, DocumentManager documentManager, ILogger logger)
        {
            _toggleLis = new List<string>();
            _logger = logger;
            this.viewManager = viewManager;
            State = DocumentState.Init;

            if (documentManager != null)
            {
                CurrentExecutionInfo = documentManager.CurrentExecutionInfo;
                Client = documentManager.Client;
                _settingsProvider = documentManager._settingsProvider;
            }
            // The initializer model is shown from the start, so the viewer has something to
            // display before any reply arrives.
            this.ViewManager.SetViewModel(new DocumentInitializerModel(this.ViewManager), false);
            ThumbnailCollection = new ThumbnailImageCollection();

            // Starts empty; a caller assigns the real base URL before font requests are made.
            ResourceServiceUrl = string.Empty;
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Horizontal DPI that GetRequestCommonInfo places into each request.
        /// </summary>
        internal int XDpi
        {
            get { return _xDpi; }
            set { _xDpi = value; }
        }

        internal int YDpi
        {
            get { return _yDpi; }
            set { _yDpi = value; }
        }

        /// <summary>
        /// Base URL that OnGetFontSource passes to FontSourceQuery for font downloads.
        /// </summary>
        internal string ResourceServiceUrl { get; set; }

        public ViewManager ViewManager
        {
            get { return viewManager; }
        }

        /// <summary>
        /// One thumbnail entry per page, indexed from 0. ReceiveDocumentInfo rebuilds it and
        /// GetPageThumbnail fills it in.
        /// </summary>
        public ThumbnailImageCollection ThumbnailCollection { get; private set; }

        /// <summary>
        /// Stays null until the first custom-filter reply arrives. Later replies append to the same
        /// list rather than replacing it.
        /// </summary>
        public List<ExportFilter> CustomFilters { get; private set; }

        /// <summary>
        /// Passed as Culture in each RequestCommonInfo.
        /// </summary>
        public String SSRSRenderingCulture { set; get; }

        /// <summary>
        /// Replaced by a fresh Document each time a render completes, so references held across a
        /// re-render point to the old pages.
        /// </summary>
        public Document Document { get; private set; }

        public ReportExecutionInfo CurrentExecutionInfo { get; private set; }

        /// <summary>
        /// The execution the view history compares its states with: the current one.
        /// </summary>
        internal ReportExecutionInfo ExecutionInfo
        {
            get { return CurrentExecutionInfo; }
        }

        /// <summary>
        /// Lifecycle flag checked by callbacks. Several of them throw InvalidOperationException
        /// when a reply arrives in a state they do not expect.
        /// </summary>
        public DocumentState State { get; set; }

        /// <summary>
        /// When this is set, LoadReportAsyncRequests logs on with it before any report request is
        /// sent.
        /// </summary>
        public CustomAuthenticationCredential CustomAuthenticationCredential { set; get; }

        /// <summary>
        /// Wraps _client so the copying constructor can take over another manager's proxy.
        /// </summary>
        private CommunicationsProxy Client
        {
            get { return _client; }
            set { _client = value; }
        }

        /// <summary>
        /// Filled from DocumentInfo.Bookmark. NavigateToBookmark looks it up with upper-cased
        /// labels and uses the value as a zero-based index into Document.Pages.
        /// </summary>
        public Dictionary<string, int> BookmarkDictionary { set; get; }

        /// <summary>
        /// The document map tree text from the last DocumentInfo.
        /// </summary>
        internal string DocumentXMLTree { get; set; }

        /// <summary>
        /// Thumbnail size from the last DocumentInfo; ReceiveDocumentInfo gives it to each new
        /// thumbnail entry.
        /// </summary>
        internal Size ThumbnailSize { get; set; }

        #endregion

        #region События

        /// <summary>
        /// Raised by ReceiveDocumentInfo only when the rendered document is not empty.
        /// </summary>
        internal event EventHandler<EventArgs> DocumentLoaded;
        /// <summary>
        /// Raised on the dispatcher after a custom export filter reply has been appended to
        /// CustomFilters.
        /// </summary>
        internal event EventHandler<EventArgs> ExportFormatsLoaded;
        internal event EventHandler<ThumbnailLoadedEventArgs> ThumbnailLoaded;
        internal event EventHandler<ReportHyperlinkEventArgs> GetHyperLinkInfoCompleted;
        /// <summary>
        /// Raised by HandleError only for the cache and execution exception types it checks. A
        /// subscriber that sets Handled stops all further error display.
        /// </summary>
        internal event EventHandler<ServerExceptionEventArgs> HandlingError;

        /// <summary>
        /// Asks the server for the drill-through target of the given id, then passes the returned
        /// info to the viewer's custom hyperlink handler on the dispatcher thread.
        /// </summary>
        public void StartGetDrillThroughInfo(string drillThoughId)
        {
            Client.GetDrillThroughInfoAsync(GetRequestCommonInfo(), drillThoughId, (drillThroughInfo, exception) =>
                                                                                       {
                                                                                           _dispatcher.Invoke(new Action(() =>
                                                                                                                             {
                                                                                                                                 ViewManager.GetService
                                                                                                                                     <IReportViewer>()
                                                                                                                                     .
                                                                                                                                     HandleCustomHyperlinkClick
                                                                                                                                     (
                                                                                                                                         drillThroughInfo
                                                                                                                                         );
                                                                                             }));
                                                                                       });
        }

        #endregion

        #region Работа с документом

        /// <summary>
        /// Valid only in Init. Any later call throws InvalidOperationException, so each manager
        /// loads at most one report this way.
        /// </summary>
        public void LoadDocument(string reportName, string historyID, List<Parameter> parameters)
        {
            if (State != DocumentState.Init)
                throw new InvalidOperationException();
            LoadReportAsyncRequests(reportName, historyID, parameters);
        }

        /// <summary>
        /// With custom credentials, the load requests are sent only after the logon reply reports
        /// no exception. A logon failure goes to HandleError and no report request is sent.
        /// </summary>
        private void LoadReportAsyncRequests(string reportName, string historyID, List<Parameter> parameters)
        {
            if (CustomAuthenticationCredential != null)
            {
                this.reportName = reportName;
                this.historyID = historyID;
                this.parameters = parameters;
                Client.LogonUserAsync(CustomAuthenticationCredential.UserName, CustomAuthenticationCredential.Password, CustomAuthenticationCredential.Authority, exception =>
                {
                    if (exception == null)
                    {
                        _dispatcher.Invoke(new Action(()=>SendLoadReportRequests(reportName, historyID, parameters)));
                    }
                    else
                    {
                        _dispatcher.Invoke(new Action(()=>HandleError(exception)));
                    }
                });
            }
            else
            {
                SendLoadReportRequests(reportName, historyID, parameters);
            }
        }

        /// <summary>
        /// Sends three independent requests at once: export formats, custom export filters, and the
        /// report load. Their replies can arrive in any order and each is handled on its own. A
        /// failure in one calls HandleError but does not cancel the other two.
        /// </summary>
        private void SendLoadReportRequests(string reportName, string historyID, List<Parameter> parameters)
        {
            // The export formats list is handed to the viewer on the dispatcher.
            Client.ListExportsFormatsAsync((exportFormatsCollection, exception) =>
                                               {
                                                   if (exception != null)
                                                   {
                                                       _dispatcher.Invoke(new Action(() => HandleError(exception)));
                                                       return;
                                                   }

                                                   _dispatcher.Invoke(new Action(() =>
                                                                                     ViewManager.GetService
                                                                                         <IReportViewer>()
                                                                                         .SetExportsList(
                                                                                             new List
                                                                                                 <ExportsEnum>(
                                                                                                 exportFormatsCollection)
                                                                                             )));
                                               });
            // Asks for the configured custom filters with 32 by 32 thumbnails. The filters are
            // appended to CustomFilters inside the proxy callback itself; only the
            // ExportFormatsLoaded event is marshalled to the dispatcher.
            Client.GetCustomExportFiltersAsync(new ThumbnailSize(32, 32), _settingsProvider.CustomFilters, (exportFilters, exception) =>
                                                                                             {
                                                                                                 if (exception != null)
                                                                                                 {
                                                                                                     _dispatcher.Invoke(
                                                                                                         new Action(
                                                                                                             () =>
                                                                                                             HandleError(
                                                                                                                 exception))
                                                                                                         );
                                                                                                     return;
                                                                                                 }
                                                                                                 if (CustomFilters == null)
                                                                                                     CustomFilters = new List<ExportFilter>();
                                                                                                 foreach (var exportFilter in exportFilters)
                                                                                                     CustomFilters.Add(exportFilter);
                                                                                                 _dispatcher.Invoke(
                                                                                                     new Action(
                                                                                                         () =>
                                                                                                         ExportFormatsLoaded
                                                                                                             (
                                                                                                             this,
                                                                                                             EventArgs
                                                                                                                 .Empty))
                                                                                                     );
                                                                                             });
            // The report is opened with the current UI culture. The same parameter list is passed
            // on to ReceiveExecutionInfo, which replays the values that match the report's
            // parameters.
            Client.LoadReportAsync(reportName, historyID, Thread.CurrentThread.CurrentUICulture.ToString(), parameters,
                                   (executionInfo, exception) =>
                                   {
                                   if (exception != null)
                                   {
                                       _dispatcher.Invoke(new Action(() => HandleError(exception)));
                                       return;
                                   }

                                   // A reply that arrives after Dispose is dropped, so a disposed
                                   // manager never starts rendering.
                                   if (State != DocumentState.Disposed)
                                   {
                                       _dispatcher.Invoke(
                                           new Action(() => ReceiveExecutionInfo(executionInfo, parameters)));
                                   }
                                   }
                );
        }

        /// <summary>
        /// Fire-and-forget logoff. Only a failure has an effect, through HandleError, and nothing
        /// happens when no proxy is set.
        /// </summary>
        public void Logoff()
        {
           if (Client != null)
           {
               Client.LogoffAsync(exception =>
               {
                   if (exception != null)
                   {
                       _dispatcher.Invoke(new Action(() => HandleError(exception)));
                   }
               });
           }
        }

        /// <summary>
        /// Fetches one page's thumbnail and stores it in ThumbnailCollection. The reply is not
        /// marshalled to the dispatcher. The decoded image is frozen so that the UI thread can use
        /// it.
        /// </summary>
        public void GetPageThumbnail(int pageNumber)
        {
            Client.GetPageThumbnailAsync(GetRequestCommonInfo(), pageNumber,
                                         thimbnailInfo =>
                                                              {
                                                                  if (thimbnailInfo != null)
                                                                  {
                                                                      var byteArray = thimbnailInfo.ThumbnailImage;
                                                                      var thumbnailImage = new BitmapImage();
                                                                      // With no image bytes, the entry gets an
                                                                      // uninitialised BitmapImage but is still marked as
                                                                      // loaded.
                                                                      if (byteArray != null)
                                                                      {
                                                                          var ms = new MemoryStream();
                                                                          ms.Write(byteArray, 0, byteArray.Length);
                                                                          // Writing leaves the stream position at the end.
                                                                          // Without rewinding to 0 the decoder would read
                                                                          // nothing.
                                                                          ms.Position = 0;
                                                                          thumbnailImage.BeginInit();
                                                                          thumbnailImage.StreamSource = ms;
                                                                          thumbnailImage.EndInit();
                                                                          thumbnailImage.Freeze();
                                                                      }
                                                                      var args = new ThumbnailLoadedEventArgs();
                                                                      args.ImageSource = thumbnailImage;
                                                                      args.PageNumber = thimbnailInfo.PageNumber;

                                                                      // The reply's PageNumber is used as a zero-based
                                                                      // index, matching the thumbnail numbering in
                                                                      // ReceiveDocumentInfo. A reply whose index is not
                                                                      // below the current count is dropped.
                                                                      if (thimbnailInfo.PageNumber <
                                                                          ThumbnailCollection.Count)
                                                                      {
                                                                          ThumbnailCollection[thimbnailInfo.PageNumber].
                                                                              _Source = thumbnailImage;
                                                                          ThumbnailCollection[thimbnailInfo.PageNumber].
                                                                              Loaded = true;
                                                                      }
                                                                  }
                                                              }
                );
        }

        // Начало загрузки отчета
        private string reportName;
        private string historyID;
        /// <summary>
        /// The UI culture name at the last SetParameters call, sent as ParametersLanguage. It stays
        /// null until SetParameters runs.
        /// </summary>
        private string parametersLanguage;

        /// <summary>
        /// Valid only in Init, like LoadDocument. The request carries whatever execution this
        /// manager currently holds, for example one copied by the copying constructor.
        /// </summary>
        public void LoadDrillthroughTargetDocument(string drillThroughId)
        {
            if (State != DocumentState.Init)
                throw new InvalidOperationException();

            LoadDrillThroughAsync(drillThroughId);
        }

        /// <summary>
        /// Unlike most replies, this one is queued with BeginInvoke rather than Invoke. The
        /// execution info is then processed with null parameters, so there is no parameter replay.
        /// </summary>
        private void LoadDrillThroughAsync(string drillThroughId)
        {
            drillThroughID = reportName;

            Client.LoadDrillthroughTargetAsync(GetRequestCommonInfo(), drillThroughId, (executionInfo, exception) =>
                                                                                            {
                                                                                                _dispatcher.BeginInvoke(
                                                                                                    new Action(
                                                                                                        () =>
                                                                                                        {
                                                                                                            if (
                                                                                                                exception !=
                                                                                                                null)
                                                                                                            {
                                                                                                                HandleError
                                                                                                                    (
                                                                                                                        exception);
                                                                                                                return;
                                                                                                            }

                                                                                                            if (
                                                                                                                State !=
                                                                                                                DocumentState
                                                                                                                    .
                                                                                                                    Disposed)
                                                                                                            {
                                                                                                                ReceiveExecutionInfo
                                                                                                                    (
                                                                                                                        executionInfo, null);
                                                                                                            }
                                                                                                        }));
                                                                                            }

                );
        }

        /// <summary>
        /// The id of the last toggled item. The toggle page-number lookup uses it to find the item
        /// on the client side.
        /// </summary>
        internal string ToggleItemID { get; set; }

        /// <summary>
        /// The region where the toggled item sat before re-rendering. A PageNumber of -1 means no
        /// toggle position is pending. ToogleItemPageNumberCompleted reads this region, so it must
        /// already hold a value when that reply arrives.
        /// </summary>
        internal ReportRegion ToggleItemReportRegion { get; set; }

        /// <summary>
        /// Flips the id's membership in the toggle list, so two calls with the same id cancel out.
        /// It then sends the whole list to the server and, on success, re-renders the report.
        /// </summary>
        public void ToggleItem(string toggleParams)
        {
            ToggleItemID = toggleParams;
            
            if (_toggleLis.Contains(toggleParams))
            {
                _toggleLis.Remove(toggleParams);
            }
            else
            {
                _toggleLis.Add(toggleParams);
            }

            ViewManager.GetService<IReportViewer>().StartWaiting();

            // The reply is marshalled before State and the view are touched, because
            // RenderCurrentReport changes both.
            Client.ToggleItemAsync(GetRequestCommonInfo(), toggleParams, _toggleLis, exception =>
                                                                                         {
                                                                                             _dispatcher.Invoke(
                                                                                                 new Action(() =>
                                                                                                                {
                                                                                                                    if (exception != null)
                                                                                                                    {
                                                                                                                        HandleError(exception);
                                                                                                                        return;
                                                                                                                    }

                                                                                                                    // Rendering starts before StopWaiting is called; the
                                                                                                                    // render's own progress is shown through the render
                                                                                                                    // view model that RenderCurrentReport installs.
                                                                                                                    RenderCurrentReport();
                                                                                                                    ViewManager.GetService
                                                                                                                        <IReportViewer>()
                                                                                                                        .StopWaiting();
                                                                                                                }));
                                                                                         }

                );
        }

        /// <summary>
        /// Parses "elementId;direction", asks the server to sort that element, and re-renders on
        /// success. A failure goes to HandleError.
        /// </summary>
        public void Sort(string sortParams)
        {
            ViewManager.GetService<IReportViewer>().StartWaiting();
            SortParameters parameters = SortParameters.Parse(sortParams);

            Client.SortAsync(GetRequestCommonInfo(), parameters.ElementID, parameters.Direction, exception =>
                                                                                    {
                                                                                        _dispatcher.Invoke(
                                                                                            new Action(() =>
                                                                                                           {
                                                                                                               if (exception != null)
                                                                                                               {
                                                                                                                   HandleError(exception);
                                                                                                                   return;
                                                                                                               }

                                                                                                               RenderCurrentReport();

                                                                                                               ViewManager.GetService
                                                                                                                   <IReportViewer>()
                                                                                                                   .StopWaiting();
                                                                                                           }));
                                                                                    }

                );
        }

        /// <summary>
        /// Case-sensitive match against the enum names Ascending and Descending. Any other text,
        /// for example "descending" or an empty string, gives None.
        /// </summary>
        private static SortDirectionEnum GetSortDirectionEnum(string val)
        {
            if (val == SortDirectionEnum.Ascending.ToString())
                return SortDirectionEnum.Ascending;
            if (val == SortDirectionEnum.Descending.ToString())
                return SortDirectionEnum.Descending;

            return SortDirectionEnum.None;
        }

        /// <summary>
        /// Asks the server which page a toggled item ended up on. The answer is handled in
        /// ToogleItemPageNumberCompleted.
        /// </summary>
        internal void ToogleItemPageNumber(string toggleItem)
        {
            Client.ToggleItemPageNumberAsync(GetRequestCommonInfo(), toggleItem, ToogleItemPageNumberCompleted);
        }

        /// <summary>
        /// A page number of -1 means the item was not found; only the pending region is reset. The
        /// page numbers here are 1-based, so page 3 maps to Document.Pages[2].
        /// </summary>
        private void ToogleItemPageNumberCompleted(int pageNumber, Exception exception)
        {
            _dispatcher.Invoke(new Action(() =>
                                              {
                                                  if (exception != null)
                                                  {
                                                      HandleError(exception);
                                                      return;
                                                  }
                                                  if (pageNumber != -1)
                                                  {
                                                      // When the page changed, for example the stored
                                                      // region is on page 2 and the reply says 4, the
                                                      // viewer jumps to the new page and searches there.
                                                      // When the page is unchanged and within the
                                                      // document, the old scroll position is restored
                                                      // instead.
                                                      if (pageNumber != ToggleItemReportRegion.PageNumber
                                                          || Document.Pages.Count < ToggleItemReportRegion.PageNumber)
                                                      {
                                                          ToggleItemReportRegion = new ReportRegion(pageNumber, new Rect(0, 0, 0, 0));
                                                          // Setting PageNumber moves the viewer to the item's
                                                          // page before the client-side search looks for the
                                                          // item on it.
                                                          ViewManager.ViewModel.PageNumber = pageNumber;

                                                          // On a loaded page the item is searched for at once.
                                                          // On an unloaded page the search waits for the
                                                          // page's ExtendedSizeChanged event.
                                                          if (Document.Pages[pageNumber - 1].IsLoaded)
                                                          {
                                                              ToggleItemReportRegion = ViewManager.ViewModel.MakeClientSideToggleItemSearch(ToggleItemID, ToggleItemReportRegion);

                                                              if (ToggleItemReportRegion.PageNumber != -1
                                                                      && Document.Pages.Count >= ToggleItemReportRegion.PageNumber)
                                                              {
                                                                  ViewManager.ViewModel.EnsureVisible(ToggleItemReportRegion, false);
                                                              }
                                                          }
                                                          else
                                                          {
                                                              // Returns before the reset at the end, so that
                                                              // Page_ExtendedSizeChanged still has the region and
                                                              // can finish the search.
                                                              Document.Pages[pageNumber - 1].ExtendedSizeChanged += Page_ExtendedSizeChanged;
                                                              return;
                                                          }
                                                      }
                                                      else
                                                      {
                                                          if (ToggleItemReportRegion.PageNumber != -1)
                                                          {
                                                              if (Document.Pages.Count >=
                                                                  ToggleItemReportRegion.PageNumber)
                                                              {
                                                                  ViewManager.ViewModel.RestorePosition(new Point(ToggleItemReportRegion.Rectangle.X, ToggleItemReportRegion.Rectangle.Y), ToggleItemReportRegion.PageNumber);
                                                              }
                                                          }
                                                      }
                                                  }

                                                  // Marks that no toggle position is pending any more.
                                                  ToggleItemReportRegion = new ReportRegion(-1, new Rect(0, 0, 0, 0));
                                              }
                                                  ));
        }

        /// <summary>
        /// One-shot handler. It detaches itself from the page that raised it, then runs the same
        /// client-side search and scroll as the loaded-page branch of
        /// ToogleItemPageNumberCompleted.
        /// </summary>
        private void Page_ExtendedSizeChanged(object sender, EventArgs e)
        {
            var page = sender as Page;
            if (page != null)
            {
                page.ExtendedSizeChanged -= Page_ExtendedSizeChanged;
            }

           
            ToggleItemReportRegion = ViewManager.ViewModel.MakeClientSideToggleItemSearch(ToggleItemID, ToggleItemReportRegion);

            if (ToggleItemReportRegion.PageNumber != -1
                && Document.Pages.Count >= ToggleItemReportRegion.PageNumber)
            {
                ViewManager.ViewModel.EnsureVisible(ToggleItemReportRegion, false);
            }

            // Reset so that a later reply is not mistaken for a continuation of this toggle.
            ToggleItemReportRegion = new ReportRegion(-1, new Rect(0,0,0,0));

            
        }

        /// <summary>
        /// Decides the next step for an execution reply, in this order: replay caller parameters,
        /// prompt for credentials, prompt for parameters, then render. Each branch that issues a
        /// request returns, and the request's reply comes back here. The replay passes null
        /// parameters, so it runs at most once per chain.
        /// </summary>
        internal void ReceiveExecutionInfo(ReportExecutionInfo exectionInfo, List<Parameter> parameters)
        {
            CurrentExecutionInfo = exectionInfo;

            if (CurrentExecutionInfo.NeedProcessing)
            {
                if (parameters != null
                    && parameters.Count > 0)
                {
                    var newPramerters = new List<ReportParameterValue>();
                    foreach (var reportParameter in CurrentExecutionInfo.Parameters)
                    {
                        // Keeps only caller values whose name matches a report parameter and whose
                        // value is not null, converted with ToString. For example, with report
                        // parameters Region and Size and caller values Region=North, Other=x and
                        // Size=null, only Region=North is sent. Repeated names stay as separate
                        // entries.
                        var relatedParameters = parameters.
                            Where(_ => _.Name == reportParameter.Name).Where(p => p.Value != null).Select(
                                p => new ReportParameterValue() { Name = p.Name, Value = p.Value.ToString() }).ToList();
                                newPramerters.AddRange(relatedParameters);
                    }
                    // Init state makes SetParameters show the initializer model, and its reply
                    // re-enters here without parameters.
                    SetParameters(newPramerters, DocumentState.Init);
                    return;
                }

                if (CurrentExecutionInfo.CredentialsRequired)
                {
                    // The view model is switched only when entering ParameterDefining, so repeated
                    // prompts do not reset the empty view already shown.
                    if (State != DocumentState.ParameterDefining)
                    {
                        State = DocumentState.ParameterDefining;
                        this.ViewManager.SetViewModel(new EmptyModel(this.ViewManager), false);
                    }
                    bool isPreviousCredentialWrong = false;
                    // The flag becomes true as soon as one prompted data source has no credential
                    // stored in CredentialsManager. The loop stops at that source.
                    foreach (var source in CurrentExecutionInfo.DataSourcePrompts)
                    {
                        var credential = CredentialsManager.Instance.GetCredential(source.Name);
                        if (credential == null)
                        {
                            isPreviousCredentialWrong = true;
                            break;
                        }
                    }

                    ViewManager.GetService<IReportViewer>().SetCredentials(
                        new List<ReportDataSource>(CurrentExecutionInfo.DataSourcePrompts),
                        isPreviousCredentialWrong);

                    return;
                }
                if (CurrentExecutionInfo.ParametersRequired)
                {
                    if (State != DocumentState.ParameterDefining)
                    {
                       
                        State = DocumentState.ParameterDefining;
                        this.ViewManager.SetViewModel(new EmptyModel(this.ViewManager), false);
                    }
                    // The true argument is passed only here, where the server reports that
                    // parameters are still required.
                    this.ViewManager.GetService<IReportViewer>().SetParameters(new List<ReportParameter>(CurrentExecutionInfo.Parameters), true);
                    return;
                }
                // Everything needed is present. If a render is not already running, the parameter
                // panel is refreshed.
                if (State != DocumentState.Rendering)
                {
                    this.ViewManager.GetService<IReportViewer>().SetParameters(
                            new List<ReportParameter>(CurrentExecutionInfo.Parameters), false);
                    // A render starts only from a state other than ParameterDefining, Loaded,
                    // Loading and Rendering, for example Init after SetParameters or
                    // SetCredentials. A parameter prompt that is still open is left alone.
                    if (State != DocumentState.ParameterDefining && 
                        State != DocumentState.Loaded && 
                        State != DocumentState.Loading && 
                        State != DocumentState.Rendering)
                    {
                        State = DocumentState.Rendering;
                        ViewManager.SetViewModel(new DocumentRenderModel(this.ViewManager), false);
                        Client.RenderWithCultureInfoAsync(GetRequestCommonInfo(), RenderWithCultureInfoCallBack);
                        return;
                    }
                }

            }
            else
            {
                // The report needs no processing, so it renders unconditionally, whatever the
                // current state.
                ViewManager.GetService<IReportViewer>().SetParameters(new List<ReportParameter>(CurrentExecutionInfo.Parameters), false);
                State = DocumentState.Rendering;
                ViewManager.SetViewModel(new DocumentRenderModel(this.ViewManager), false);
                Client.RenderWithCultureInfoAsync(GetRequestCommonInfo(), RenderWithCultureInfoCallBack);
            }
        }

        /// <summary>
        /// Continues after the server finishes rendering. The state must still be Rendering,
        /// otherwise InvalidOperationException is thrown. It then moves to Loading, installs a new
        /// empty Document, and requests the document info.
        /// </summary>
        private void RenderWithCultureInfoCallBack(Exception exception)
        {
            _dispatcher.Invoke(new Action(() =>
                                              {
                                                  if (exception != null)
                                                  {
                                                      HandleError(exception);
                                                      return;
                                                  }

                                                  if (State != DocumentState.Disposed)
                                                  {
                                                      if (State != DocumentState.Rendering)
                                                          throw new InvalidOperationException();
                                                      State = DocumentState.Loading;

                                                      Document = new Document();
                                                      // The request info is captured once, so the document
                                                      // Id set later is the execution this info was
                                                      // requested for, even if CurrentExecutionInfo
                                                      // changes meanwhile.
                                                      var info = GetRequestCommonInfo();
                                                      this.ViewManager.SetViewModel(new DocumentLoaderModel(this.ViewManager), false);
                                                      Client.GetDocumentInfoAsync(info,
                                                                                  (documentInfo, exc) =>
                                                                                  _dispatcher.Invoke(new Action(
                                                                                                         () =>
                                                                                                         {
                                                                                                             if (exc != null)
                                                                                                             {
                                                                                                                 HandleError(exc);
                                                                                                                 return;
                                                                                                             }

                                                                                                             if (State != DocumentState.Disposed)
                                                                                                             {
                                                                                                                 // Loading must still be current when the info
                                                                                                                 // arrives; only then does the state become Loaded
                                                                                                                 // and the pages get created.
                                                                                                                 if (State != DocumentState.Loading)
                                                                                                                     throw new InvalidOperationException();
                                                                                                                 State = DocumentState.Loaded;
                                                                                                                 ReceiveDocumentInfo(documentInfo, info.ExecutionID);
                                                                                                             }
                                                                                                         }))
                                                                                  );
                                                  }
                                              }
                                                  ));
        }

        /// <summary>
        /// Gives the new document its pages (numbered from 1) and thumbnails, title, margins, map and
        /// bookmarks; the execution the info was fetched for becomes the document's Id. An empty document
        /// shows the empty-report model instead of raising DocumentLoaded.
        /// </summary>
        private void ReceiveDocumentInfo(DocumentInfo documentInfo, string executionId)
        {
            Document.Id = executionId;
            ThumbnailSize = new Size(documentInfo.ThumbnailSize.Width, documentInfo.ThumbnailSize.Height);
            // Thumbnails are rebuilt on each render, so their count matches the new page count.
            ThumbnailCollection.Clear();
            for (int i = 0; i < documentInfo.PagesSizes.Length; i++)
            {
                // Pages are numbered from 1 while thumbnails are indexed from 0. For example,
                // three page sizes give pages 1 to 3 and thumbnails 0 to 2.
                Document.Pages.Add(new Page(Document, i + 1, documentInfo.PagesSizes[i].Width, documentInfo.PagesSizes[i].Height, ViewManager));
                ThumbnailCollection.Add(new ThumbnailImage(i, ThumbnailSize));
            }
            DocumentXMLTree = documentInfo.Tree;
            Document.Title = documentInfo.Title;
            Document.MarginBottom = documentInfo.MarginBottom;
            Document.MarginTop = documentInfo.MarginTop;
            Document.MarginLeft = documentInfo.MarginLeft;
            Document.MarginRight = documentInfo.MarginRight;
            BookmarkDictionary = documentInfo.Bookmark;
            if (!Document.IsEmpty)
            {
                DocumentLoaded.Raise(this, EventArgs.Empty);
                ViewManager.GetService<IReportViewer>().RaiseDocumentLoaded(new DocumentLoadedEventArgs { Document = Document });
            }
            else
            {
                ViewManager.SetViewModel(new EmptyReportModel(ViewManager), false);
            }
        }

        /// <summary>
        /// Re-renders the current execution and does nothing if there is none yet. The state is
        /// forced to Rendering even when it was Loaded, so that RenderWithCultureInfoCallBack
        /// accepts the reply.
        /// </summary>
        public void RenderCurrentReport()
        {
            if (CurrentExecutionInfo != null)
            {
                State = DocumentState.Rendering;
                ViewManager.SetViewModel(new DocumentRenderModel(this.ViewManager), false);
                Client.RenderWithCultureInfoAsync(GetRequestCommonInfo(), RenderWithCultureInfoCallBack);
            }
        }

        /// <summary>
        /// Stores the credentials for this and later requests, returns to Init with the initializer
        /// view, and sends them to the server. The reply goes through ReceiveExecutionInfo again,
        /// which either prompts once more or starts rendering, because the state is now Init.
        /// </summary>
        public void SetCredentials(List<ReportDataSourceCredential> credentialValues)
        {
            var collection = new System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential>();
            collection.AddRange(credentialValues);
            credentialsCollection = collection;
            this.State = DocumentState.Init;
            this.ViewManager.SetViewModel(new DocumentInitializerModel(this.ViewManager), false);
            Client.SetDataSourcesCredentialsAsync(GetRequestCommonInfo(), collection,
                                                  (executionInfo, exception) => _dispatcher.Invoke(
                                                      new Action(() =>
                                                                     {
                                                                         if (exception != null)
                                                                         {
                                                                             HandleError(exception);
                                                                             return;
                                                                         }
                                                                         ReceiveExecutionInfo(executionInfo,null);
                                                                     }))
                );
        }

        /// <summary>
        /// Builds parametersCollection from the parameters' default values without contacting the
        /// server. The values take effect only in requests built later by GetRequestCommonInfo.
        /// </summary>
        public void LoadParameters(ReportParameter[] reportParameters)
        {
            parametersCollection = new System.Collections.ObjectModel.ObservableCollection<ReportParameterValue>();
            foreach (var reportParameter in reportParameters)
            {
                if (reportParameter.MultiValue)
                {
                    parametersCollection.Add(new ReportParameterValue()
                                                 {
                                                     Name = reportParameter.Name,
                                                     Value =
                                                         reportParameter.
                                                         DefaultValues[0]
                                                 });
                }
                else
                {
                    var paramName = reportParameter.Name;
                    foreach (var value in reportParameter.DefaultValues)
                    {
                        parametersCollection.Add(new ReportParameterValue()
                                                     {
                                                         Name = paramName,
                                                         Value = value
                                                     });
                    }
                }
            }
        }

        /// <summary>
        /// Stores the values and the UI culture name they were entered in, sets the state the
        /// caller asks for, and sends them. Only Init switches to the initializer view. The reply
        /// is handled by ReceiveExecutionInfo with no parameters, so it cannot replay them again.
        /// </summary>
        public void SetParameters(List<ReportParameterValue> parameterValues, DocumentState state)
        {
            var collection = new System.Collections.ObjectModel.ObservableCollection<ReportParameterValue>();
            collection.AddRange(parameterValues);
            parametersCollection = collection;
            parametersLanguage = Thread.CurrentThread.CurrentUICulture.Name;
            State = state;
            if (state == DocumentState.Init)
            {
                this.ViewManager.SetViewModel(new DocumentInitializerModel(this.ViewManager), false);
            }
            Client.SetParametersAsync(GetRequestCommonInfo(),
                                      (executionInfo, exception) => _dispatcher.Invoke(
                                          new Action(() =>
                                                         {
                                                             if (exception != null)
                                                             {
                                                                 HandleError(exception);
                                                                 return;
                                                             }
                                                             ReceiveExecutionInfo(executionInfo, null);
                                                         }))
                );
        }

        /// <summary>
        /// pageNumber is a zero-based index into Document.Pages. Loading a page that is already
        /// loaded throws, so callers check IsLoaded first. The IsLoading flag is set before the
        /// request, so repeated calls while it is pending send nothing.
        /// </summary>
        public void LoadPage(int pageNumber)
        {
            if (Document.Pages[pageNumber].IsLoaded)
                throw new InvalidOperationException();
            if (!Document.Pages[pageNumber].IsLoading)
            {
                Document.Pages[pageNumber].IsLoading = true;
                LoadPageInfo(pageNumber);
            }
        }

        /// <summary>
        /// Requests a page's XAML, installs it, and raises PageLoaded. The reply's PageNumber is
        /// used directly as an index into Document.Pages, the same zero-based numbering that
        /// LoadPage sends.
        /// </summary>
        private void LoadPageInfo(int pageNumber)
        {
            Client.GetPageInfoAsync(GetRequestCommonInfo(), pageNumber,
                                    (pageInfo, exception) => _dispatcher
                                        .Invoke(new Action(() =>
                                                               {
                                                                   if (exception != null)
                                                                   {
                                                                       HandleError(
                                                                           exception);
                                                                       return;
                                                                   }
                                                                   if (State !=
                                                                       DocumentState
                                                                           .Disposed)
                                                                   {
                                                                       ReceivePageInfo(Document,
                                                                                       pageInfo.PageNumber,
                                                                                       pageInfo.UncompressedXamlPage);

                                                                       // When a search result waits on this page, the
                                                                       // page's Grid content is watched for its first size
                                                                       // change. Only then is the page laid out enough for
                                                                       // PageContent_SizeChanged to highlight the match.
                                                                       if (_needSearchComplete && Document.Pages[_searchResult.PageIndex].IsLoaded)
                                                                       {
                                                                           if (Document.Pages[_searchResult.PageIndex].PageContent != null && Document.Pages[_searchResult.PageIndex].PageContent is Grid)
                                                                               Document.Pages[_searchResult.PageIndex].PageContent.SizeChanged +=
                                                                                    PageContent_SizeChanged;
                                                                       }
                                                                       ViewManager.GetService<IReportViewer>().
                                                                           RaisePageLoaded(new PageLoadedEventArgs() { 
                                                                           Document = Document, PageNumber = pageInfo.PageNumber});
                                                                   }
                                                               }))
                );
        }


        /// <summary>
        /// Only sets the Disposed state. Pending callbacks that check it drop their replies, and
        /// nothing else is released here.
        /// </summary>
        public void Dispose()
        {
            State = DocumentState.Disposed;
        }

        /// <summary>
        /// The XAML is assigned first, and then the images inside the page's PageContent are
        /// requested.
        /// </summary>
        private void ReceivePageInfo(Document targetDocument, int pageNumber, string uncompressedXaml)
        {
            targetDocument.Pages[pageNumber].XamlContent = uncompressedXaml;
            LoadImages(targetDocument.Pages[pageNumber].PageContent);
        }

        #endregion

        #region Работа с картинками

        /// <summary>
        /// Downloads one image resource and decodes it in the proxy callback. It then sets
        /// Image.Source on the element's own dispatcher. With null data the image keeps its current
        /// source.
        /// </summary>
        private void SetImageSource(Image item, string documentID, string resourceID)
        {
             Client.GetResourceAsync(documentID, resourceID, data =>
                                                             {
                                                                 if (data != null)
                                                                 {
                                                                     var bmpImage = new BitmapImage();
                                                                     bmpImage.BeginInit();
                                                                     bmpImage.StreamSource = new MemoryStream(data);
                                                                     bmpImage.EndInit();
                                                                     item.Dispatcher.Invoke(new Action(()=>
                                                                                                       {
                                                                                                           item.BeginInit();
                                                                                                           item.Source =
                                                                                                               bmpImage;
                                                                                                           item.EndInit();
                                                                                                       }));
                                                                 }
                                                             });
        }

        /// <summary>
        /// Same as SetImageSource, but the decoded bitmap is assigned to the canvas's ImageSource.
        /// </summary>
        private void SetTileImageSource(TileCanvas item, string documentID, string resourceID)
        {
            Client.GetResourceAsync(documentID, resourceID, data =>
            {
                if (data != null)
                {
                    var bmpImage = new BitmapImage();
                    bmpImage.BeginInit();
                    bmpImage.StreamSource = new MemoryStream(data);
                    bmpImage.EndInit();
                    item.Dispatcher.Invoke(new Action(() =>
                    {
                        item.BeginInit();
                        item.ImageSource = bmpImage;
                        item.EndInit();
                    }));
                }
            });
        }


        /// <summary>
        /// Gathers the Image and TileCanvas elements under the panel and requests each one
        /// separately, so the images fill in as replies arrive in any order. Elements without both
        /// a document id and a resource id in ReportImageInfo are skipped.
        /// </summary>
        private void LoadImages(Panel panel)
        {
            var images = PageTreeHelper.CollectImages(panel);
            var tileCanvases = VisualTreeHelperUtils.CollectTileCanvases(panel);
            foreach (var item in images)
            {
                var documentID = ReportImageInfo.GetDocumentID(item);
                var resourceID = ReportImageInfo.GetResourceID(item);
                if (!String.IsNullOrEmpty(documentID) && !String.IsNullOrEmpty(resourceID))
                {
                    SetImageSource(item, documentID, resourceID);
                }
            }
            foreach (var item in tileCanvases)
            {
                var documentID = ReportImageInfo.GetDocumentID(item);
                var resourceID = ReportImageInfo.GetResourceID(item);
                if (!String.IsNullOrEmpty(documentID) && !String.IsNullOrEmpty(resourceID))
                {
                    SetTileImageSource(item, documentID, resourceID);
                }
            }
        }

        #endregion

        #region Обработка ошибок

        /// <summary>
        /// Logs the error and puts the manager in Error. It then offers the error to three handlers
        /// in turn: the HandlingError subscribers (only for the four cache and execution exception
        /// types), then the viewer's report error event, and finally a default error view. Each
        /// stage runs only if the previous one left Handled false.
        /// </summary>
        internal void HandleError(Exception exception)
        {
            _logger.WriteError("Document Manager", exception);
            this.State = DocumentState.Error;
            var args = new ReportErrorEventArgs() { Exception = exception, Handled = false, ViewModel = null };

            var serverEventArgs = new ServerExceptionEventArgs()
                                      {
                                          Exception = exception,
                                          Handled = false
                                      };
            // For example, an ExecutionNotFoundException whose HandlingError subscriber sets
            // Handled ends here with no view change. A plain exception goes straight to the viewer
            // event.
            if (exception is ExecutionOutOfCacheException ||
                exception is NoCachedDocumentException ||
                exception is ExecutionNotFoundException ||
                exception is ServiceTypeNotFoundException)
            {
                if (this.HandlingError != null)
                    this.HandlingError(this, serverEventArgs);
            }
            if (!serverEventArgs.Handled)
            {
                ViewManager.GetService<IReportViewer>().RaiseReportError(args);
                if (!args.Handled)
                {
                    var localizedText = this.ViewManager.LocalizationManager.ServerErrorText;
                    // A view model supplied by the viewer's error handler takes precedence over
                    // the standard ErrorModel.
                    var errorModel = args.ViewModel ?? new ErrorModel(this.ViewManager, exception, this.ViewManager.GetService<IReportViewer>().DebugMode);
                    this.ViewManager.SetViewModel(errorModel, false);
                }
            }
        }

        #endregion

        #region SearchText

        /// <summary>
        /// The last search result and the position from which the next search continues. It starts
        /// as a not-found result so that a first search that is not from the beginning has a start
        /// location.
        /// </summary>
        private ExtendedSearchResult _searchResult = new ExtendedSearchResult { TextFound = false };
        /// <summary>
        /// Set to true whenever a search finishes without a match that can be shown.
        /// </summary>
        private bool _textNotFound = true;
        /// <summary>
        /// The found result and its predecessor, kept while the match waits on a page that is not
        /// loaded yet. PageContent_SizeChanged completes them.
        /// </summary>
        private ExtendedSearchResult _newSearchResult;
        private ExtendedSearchResult _oldSearchResult;

        public ExtendedSearchResult SearchResult
        {
            get { return _searchResult; }
            set { _searchResult = value; }
        }

        public bool TextNotFound
        {
            get { return _textNotFound; }
            set { _textNotFound = value; }
        }

        private bool _isSearchWathermarkVisible = true;
        public bool IsSearchWathermarkVisible
        {
            get { return _isSearchWathermarkVisible; }
            set { _isSearchWathermarkVisible = value; }
        }

        /// <summary>
        /// Starts a server-side search. From the beginning it starts at page 0, control 0, with
        /// EndPageIndex -1; otherwise it continues from the last result. The reply goes to
        /// OnSearchCompleted on the dispatcher, and StopWaiting runs before HandleError when the
        /// search fails.
        /// </summary>
        public void Search(string text, SearchDirectionEnum direction, bool fromBeginning)
        {
            this.ViewManager.GetService<IReportViewer>().StartWaiting();

            SearchResult searchResult = _searchResult;
            if (fromBeginning)
            {
                searchResult = new SearchResult { ControlIndex = 0, PageIndex = 0, EndPageIndex = -1 };
            }

            var findOptions = new FindOptions
            {
                Direction = direction,
                FindText = text,
                StartLocation = searchResult,
                FromBegining = fromBeginning
            };
            
            Client.FindAsync(GetRequestCommonInfo(), findOptions, (searchResults, exception) =>
                                                                          {
                                                                              _dispatcher.Invoke
                                                                                  (new Action
                                                                                       (()
                                                                                        =>
                                                                                            {
                                                                                                if (exception != null)
                                                                                                {
                                                                                                    ViewManager.GetService<IReportViewer>().StopWaiting();
                                                                                                    HandleError(
                                                                                                        exception);
                                                                                                    return;
                                                                                                }
                                                                                                OnSearchCompleted(
                                                                                                    searchResults);
                                                                                            }

                                                                                            ))
                                                                                  ;
                                                                          }
                );
        }

        /// <summary>
        /// True while a found match lies on a page that has not loaded yet. LoadPageInfo checks it
        /// to hook the page's size change.
        /// </summary>
        private bool _needSearchComplete = false;
        /// <summary>
        /// One-shot handler. When a deferred search is pending, it commits the stored result,
        /// records history, highlights the match on the client side, shows it, and stops waiting.
        /// It always detaches itself; the cast to Grid holds because LoadPageInfo only attaches to
        /// Grid content.
        /// </summary>
        private void PageContent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (_needSearchComplete)
            {
                _searchResult = _newSearchResult;
                RememberSearchHistory(_oldSearchResult);
                ViewManager.ViewModel.MakeClientSideSearch(_oldSearchResult, _newSearchResult); 
                ViewManager.ViewModel.ShowSearchResult(_newSearchResult.Region);
                ViewManager.GetService<IReportViewer>().StopWaiting();
                _needSearchComplete = false;
            }

            ((Grid)sender).SizeChanged -= PageContent_SizeChanged;
        }

        /// <summary>
        /// Processes a search reply. A full-text match on an unloaded page is deferred until the
        /// page loads. When the client-side highlight fails, the search moves to the next or
        /// previous page through SearchPrevNext, or else reports not found. A miss that is not from
        /// the beginning restarts the search once with needRestart.
        /// </summary>
        private void OnSearchCompleted(ExtendedSearchResult searchResult)
        {
            var oldSearchResult = _searchResult;
            _searchResult = searchResult;

            if (_searchResult != null && _searchResult.TextFound)
            {
                TextNotFound = false;
                if(_searchResult.SearchType == SearchTypeEnum.SearchTextComplete)
                {
                    // Moving the viewer to the match's page lets that page load. The result pair
                    // is kept for PageContent_SizeChanged.
                    if (!Document.Pages[_searchResult.PageIndex].IsLoaded)
                    {
                        ViewManager.ViewModel.PageNumber = _searchResult.Region.PageNumber;
                        _needSearchComplete = true;
                        _newSearchResult = _searchResult;
                        _oldSearchResult = oldSearchResult;
                    }
                    if (ViewManager.ViewModel.PageNumber != _searchResult.Region.PageNumber)
                    {
                        ViewManager.ViewModel.PageNumber = _searchResult.Region.PageNumber;
                    }
                    if (!ViewManager.ViewModel.MakeClientSideSearch(oldSearchResult, _searchResult))
                    {
                        // With a previous result, and a search that did not start from the
                        // beginning, the search continues on the adjacent page instead of
                        // reporting not found.
                        if (oldSearchResult != null && !_searchResult.FromBegining)
                        {
                            SearchPrevNext(oldSearchResult, false);

                        }
                        else if(!_needSearchComplete)
                        {
                            TextNotFound = true;
                            ViewManager.PrintNotFound();
                            ViewManager.ViewModel.ResetSearchResult();
                            ViewManager.GetService<IReportViewer>().StopWaiting();
                        }
                    }
                }

                // TextNotFound was cleared above, so this block runs unless the not-found branch
                // just set it again.
                if (!TextNotFound)
                {
                    RememberSearchHistory(oldSearchResult);
                    ViewManager.ViewModel.ShowSearchResult(_searchResult.Region);
                    ViewManager.GetService<IReportViewer>().StopWaiting();
                    return;
                }
            }
            else
            {
                // A full-text miss that did not start from the beginning is retried from the
                // wrapped position; needRestart makes a Next search go back to page 0.
                if(_searchResult != null &&_searchResult.SearchType == SearchTypeEnum.SearchTextComplete  && !_searchResult.FromBegining)
                {
                    SearchPrevNext(oldSearchResult, true);
                    return;
                }

                TextNotFound = true;
                ViewManager.PrintNotFound();
                ViewManager.ViewModel.ResetSearchResult();
                ViewManager.GetService<IReportViewer>().StopWaiting();
            }
        }

        /// <summary>
        /// Repeats the current search text, direction and from-beginning flag from a new start page
        /// computed by GetNewSearchResult. The reply re-enters OnSearchCompleted, so the search can
        /// walk page by page.
        /// </summary>
        private void SearchPrevNext(ExtendedSearchResult oldSearchResult, bool needRestart)
        {
            var findOptions = new FindOptions
            {
                Direction = _searchResult.Direction,
                FindText = _searchResult.FindText,
                StartLocation = GetNewSearchResult(oldSearchResult, needRestart),
                FromBegining = _searchResult.FromBegining
            };

            Client.FindAsync(GetRequestCommonInfo(), findOptions, (searchResults, exception) =>
                                                                        _dispatcher.Invoke(
                                                                            new Action(
                                                                                () =>
                                                                                    {
                                                                                        if (exception !=
                                                                                            null)
                                                                                        {
                                                                                            ViewManager.GetService<IReportViewer>().StopWaiting();
                                                                                            HandleError
                                                                                                (exception);
                                                                                            return;
                                                                                        }
                                                                                        OnSearchCompleted(
                                                                                            searchResults);
                                                                                    })));
        }

        /// <summary>
        /// Adds a step to the view history only when the match moves to a different control.
        /// Full-text results compare the ClientSideControl reference; in-page results compare
        /// ControlIndex. A first match, where the old result is null, always adds a step. A
        /// full-text result whose old result has no ClientSideControl adds none.
        /// </summary>
        private void RememberSearchHistory(ExtendedSearchResult oldSearchResult)
        {
            if (_searchResult.SearchType == SearchTypeEnum.SearchTextComplete)
            {
                if(oldSearchResult == null || (oldSearchResult.ClientSideControl != null && oldSearchResult.ClientSideControl != _searchResult.ClientSideControl))
                {
                    ViewManager.RememberViewModel();
                }
            }
            else if (_searchResult.SearchType == SearchTypeEnum.SearchTextInPage)
            {
                if (oldSearchResult == null || (oldSearchResult.ControlIndex != _searchResult.ControlIndex))
                {
                    ViewManager.RememberViewModel();
                }
            }
        }


        /// <summary>
        /// Computes the page where the next search attempt starts. Next goes to the following page
        /// and wraps to 0 at the last page or when needRestart is true, with EndPageIndex -1.
        /// Previous goes to the preceding page and wraps from 0 to the last page, with EndPageIndex
        /// set to that same page, and it ignores needRestart. For example, with 5 pages, Next from
        /// 4 gives 0, Next from 2 gives 3, and Previous from 0 gives 4 with EndPageIndex 4.
        /// </summary>
        private ExtendedSearchResult GetNewSearchResult(ExtendedSearchResult oldSearchResult, bool needRestart)
        {
            int pageIndex;
            if (_searchResult.Direction == SearchDirectionEnum.Next)
            {
                pageIndex = needRestart || oldSearchResult.PageIndex == Document.Pages.Count - 1 ? 0 : oldSearchResult.PageIndex + 1;
                return new ExtendedSearchResult
                                             {
                                                 SearchType = oldSearchResult.SearchType,
                                                 FindText = oldSearchResult.FindText, Direction = oldSearchResult.Direction,
                                                 PageIndex = pageIndex, EndPageIndex = -1, 
                                                 ClientSideControl = oldSearchResult.ClientSideControl
                                             };
            }
            pageIndex = oldSearchResult.PageIndex == 0 ? Document.Pages.Count - 1 : oldSearchResult.PageIndex - 1;
            return new ExtendedSearchResult
                                         {
                                             SearchType = oldSearchResult.SearchType,
                                             FindText = oldSearchResult.FindText, 
                                             Direction = oldSearchResult.Direction,
                                             PageIndex = pageIndex, EndPageIndex = pageIndex, 
                                             ClientSideControl = oldSearchResult.ClientSideControl
                                         };
        }

        #endregion 

        #region Навигация
        /// <summary>
        /// Получить данные шрифта из удаленного сервиса
        /// </summary>
        /// <param name="fontFamily">Название шрифта</param>
        /// <param name="callback">Функция возвратного вызова</param>
        private void OnGetFontSource(string fontFamily, Action<string, byte[]> callback)
        {
            // ResourceServiceUrl is read at call time. The callback fires on the HTTP completion
            // thread, and not at all if the request fails.
            FontSourceQuery.GetFontSource(fontFamily, ResourceServiceUrl, callback);
        }

        
        /// <summary>
        /// Перейти по закладке.
        /// </summary>
        /// <param name="bookmarkLabel">Название закладки.</param>
        internal void NavigateToBookmark(string bookmarkLabel)
        {
            // Labels are looked up upper-cased, and an unknown label does nothing. The stored
            // value is a zero-based page index, while the region uses 1-based pages. For example,
            // value 2 means Pages[2] and region page 3.
            if (BookmarkDictionary.ContainsKey(bookmarkLabel.ToUpper()))
            {
                int pageNumber = BookmarkDictionary[bookmarkLabel.ToUpper()];
                var reportRegion = new ReportRegion(pageNumber + 1, new Rect());
                // Scrolls to the top of the page first, so the viewer moves even before the exact
                // bookmark position is known.
                ViewManager.ViewModel.EnsureVisible(reportRegion, true);

                if (Document.Pages[pageNumber].IsLoaded)
                {
                    ViewManager.ViewModel.PageNumber = reportRegion.PageNumber;

                    // On a loaded page the bookmark is located on the client side. If it is not
                    // found, the code falls through to the size-change handler below.
                    if (ViewManager.ViewModel.MakeClientSideSearchBookmark(bookmarkLabel, ref reportRegion))
                    {
                        ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                        return;
                    }
                }

                // Declared as null first so that the lambda can refer to itself and unsubscribe
                // after its first run.
                EventHandler handler = null;
                handler = (sender, e) =>
                              {
                                  Document.Pages[pageNumber].SizeChanged -= handler;

                                  if (ViewManager.ViewModel.MakeClientSideSearchBookmark(bookmarkLabel, ref reportRegion))
                                  {
                                      ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                                  }
                              };

                Document.Pages[pageNumber].SizeChanged += handler;
                // The page is requested only when it is not loaded, because LoadPage throws for a
                // loaded page. A loaded page whose search failed simply waits for its next size
                // change.
                if (!Document.Pages[pageNumber].IsLoaded)
                    LoadPage(pageNumber);
            }
        }

        /// <summary>
        /// reportRegion.PageNumber is 1-based, so page 1 maps to Pages[0]. A loaded page records
        /// history and scrolls at once. Otherwise a one-shot Loaded handler does the same after
        /// LoadPage brings the page in.
        /// </summary>
        internal void NavigateToPageFromThumbnail(ReportRegion reportRegion)
        {
            if (Document.Pages[reportRegion.PageNumber - 1].IsLoaded)
            {
                ViewManager.RememberViewModel();
                ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                return;
            }

            EventHandler handler = null;
            handler = (sender, e) =>
            {
                Document.Pages[reportRegion.PageNumber - 1].Loaded -= handler;
                ViewManager.RememberViewModel();
                ViewManager.ViewModel.EnsureVisible(reportRegion, true);
            };

            Document.Pages[reportRegion.PageNumber - 1].Loaded += handler;
            LoadPage(reportRegion.PageNumber - 1);
        }

        /// <summary>
        /// Scrolls to the label's page, then refines the position by searching for the map element
        /// on the client side. History is recorded only when the element is found. On a loaded page
        /// where the element is missing, nothing more happens.
        /// </summary>
        internal void NavigateToDocumentMapLabel(string searchElementId, ReportRegion reportRegion)
        {
            ViewManager.ViewModel.EnsureVisible(reportRegion, true);

            if (Document.Pages[reportRegion.PageNumber - 1].IsLoaded)
            {
                if (ViewManager.ViewModel.MakeClientSearchDocumentMapLabel(searchElementId, ref reportRegion))
                {
                    ViewManager.RememberViewModel();
                    ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                    return;
                }
            }
            else
            {
                // For an unloaded page, the search waits for the page's first size change after
                // LoadPage, with the same self-removing handler pattern used for bookmarks.
                EventHandler handler = null;
                handler = (sender, e) =>
                {
                    Document.Pages[reportRegion.PageNumber - 1].SizeChanged -= handler;

                    if (ViewManager.ViewModel.MakeClientSearchDocumentMapLabel(searchElementId, ref reportRegion))
                    {
                        ViewManager.RememberViewModel();
                        ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                    }
                };

                Document.Pages[reportRegion.PageNumber - 1].SizeChanged += handler;
                LoadPage(reportRegion.PageNumber - 1);
            }
        }


        /// <summary>
        /// Hit-tests the point on the current page, then works outward one step at a time, trying
        /// the previous page before the next, until some page yields an element. For example, on
        /// page 3 of 6 it tries index 2, then 1 and 3, then 0 and 4, then 5. Only loaded pages are
        /// tested, and the same point is used for each page.
        /// </summary>
        public IEnumerable<UIElement> FindElementsInHostCoordinates(Point point)
        {
            var list = new List<UIElement>();
            var currentPageNumber = ViewManager.ViewModel.PageNumber;

            // The viewer's PageNumber is 1-based. It is turned into an index here, and a value of
            // 0 is left as 0.
            if (currentPageNumber != 0)
                currentPageNumber = currentPageNumber - 1;

            AddFindElement(point, list, currentPageNumber);

            if (list.Count == 0 && Document != null && Document.Pages != null)
            {

                var pagesCount = Document.Pages.Count;
                // The larger of the two distances to the document's ends, so the loop reaches both
                // the first and the last page.
                var length = Math.Max(currentPageNumber, (pagesCount - currentPageNumber));
                for (var index = 1; index <= length; index++)
                {
                    if (currentPageNumber - index >= 0)
                    {
                        AddFindElement(point, list, currentPageNumber - index);
                    }

                    if (list.Count == 0 && currentPageNumber + index < pagesCount)
                    {
                        AddFindElement(point, list, currentPageNumber + index);
                    }

                    if (list.Count != 0) break;
                }

            }

            return list;
        }

        /// <summary>
        /// Adds the elements under the point on one page, skipping indexes past the end and pages
        /// that are not loaded.
        /// </summary>
        private void AddFindElement(Point point, List<UIElement> list, int pageNumber)
        {
            if (Document != null && pageNumber < Document.Pages.Count &&
                Document.Pages[pageNumber].IsLoaded)
            {
                list.AddRange(VisualTreeHelperUtils.HitTestTree(Document.Pages[pageNumber].PageContent, point));
            }
        }
        
        #endregion

        #region Экспорт

        /// <summary>
        /// Asks the server to export the current execution in the given format. The result is
        /// passed to callBack on the manager's dispatcher.
        /// </summary>
        public void ExportToStream(string format, Action<ExportResult> callBack)
        {
            Client.ExportToStreamAsync(GetRequestCommonInfo(), format,
                                       result => _dispatcher.Invoke(callBack, new object[] { result }));
        }

        #endregion

        #region Утилиты

        /// <summary>
        /// Builds a fresh request description from the current state on each call. Without an
        /// execution, the id, report name and history id are empty strings. Credentials and
        /// parameters are whatever SetCredentials, SetParameters or LoadParameters last stored.
        /// </summary>
        private RequestCommonInfo GetRequestCommonInfo()
        {
            return new RequestCommonInfo()
                       {
                           ExecutionID = CurrentExecutionInfo == null ? "" : CurrentExecutionInfo.ExecutionID,
                           ReportName = CurrentExecutionInfo == null ? "" : CurrentExecutionInfo.ReportName,
                           HistoryID = CurrentExecutionInfo == null ? "" : CurrentExecutionInfo.HistoryID,
                           UserLanguage = Thread.CurrentThread.CurrentUICulture.Name,
                           Credentials = credentialsCollection,
                           Parameters = parametersCollection,
                           ParametersLanguage = this.parametersLanguage,
                           Culture = SSRSRenderingCulture,
                           XDpi = XDpi,
                           YDpi = YDpi
                       };
        }

        #endregion

        #region Печать необрабатываемых данных

        /// <summary>
        /// Fills printDocument page by page, starting at the zero-based pageNumber, which must be a
        /// valid index. Pages already loaded in the live document with the same Id are copied
        /// directly. At the first page that is not loaded, the XAML is requested, and the reply's
        /// callback continues with the next page through a recursive call. callBack receives the
        /// finished document after the last page, or null and the exception on failure.
        /// </summary>
        public void LoadPage(RequestCommonInfo info, int pageNumber, Document printDocument, Dispatcher dispatcher,
                             Action<Document, Exception> callBack)
        {
            int currentPageNumber = pageNumber;

            Document loadedDocument;
            do
            {
                loadedDocument = Document;
                // The Id check ensures that copied XAML belongs to the same execution;
                // GetPrintDocument gives the print document the live document's Id.
                if (loadedDocument != null && (loadedDocument.Id == printDocument.Id)
                    && loadedDocument.Pages[currentPageNumber].IsLoaded)
                {
                    var xamlContent = loadedDocument.Pages[currentPageNumber].XamlContent;
                    if (!string.IsNullOrWhiteSpace(xamlContent))
                    {
                        printDocument.Pages[currentPageNumber].XamlContent = xamlContent;
                        // Page content and images are built on the print dispatcher, the thread
                        // that owns the print document's elements.
                        dispatcher.Invoke(new Action(() =>
                        {
                            printDocument.Pages[currentPageNumber].LoadContent();
                            LoadImages(printDocument.Pages[currentPageNumber].PageContent);
                        }));
                        // For example, with 4 pages of which 0 and 1 are loaded live, pages 0 and
                        // 1 are copied, and page 2 is requested from the server. Its reply then
                        // calls this method again for page 3.
                        currentPageNumber++;
                        if (currentPageNumber == printDocument.Pages.Count)
                        {
                            dispatcher.Invoke(new Action(() => callBack(printDocument, null)));
                            return;
                        }
                        continue;
                    }
                }
                Client.GetPageInfoAsync(info, currentPageNumber,
                                        (pageInfo, exception) =>
                                        {
                                            if (exception != null)
                                            {
                                                // The chain stops here; no later pages are requested
                                                // after a failed one.
                                                callBack(null, exception);
                                                return;
                                            }
                                            dispatcher.Invoke(new Action(() =>
                                                                             {
                                                                                 printDocument.Pages[
                                                                                     currentPageNumber]
                                                                                     .XamlContent =
                                                                                     pageInfo.UncompressedXamlPage;
                                                                                 LoadImages(
                                                                                     printDocument.Pages[
                                                                                         currentPageNumber].
                                                                                         PageContent);
                                                                             }));
                                            // Each reply starts the next page's step, so pages
                                            // load one after another rather than in parallel.
                                            if (currentPageNumber + 1 < printDocument.Pages.Count)
                                            {
                                                LoadPage(info, currentPageNumber + 1, printDocument,
                                                         dispatcher, callBack);
                                            }
                                            else
                                            {
                                                callBack(printDocument, null);
                                            }
                                        });
                // Leaves the loop once a server request is out; the rest of the chain continues
                // from that request's callback.
                break;
            }
            while (true);
        }

        /// <summary>
        /// Builds an empty copy of the document, with the same Id and margins and zero-based page
        /// numbers, and fills it on a dedicated thread. On success callBack runs on that thread's
        /// dispatcher and also receives the dispatcher, so the caller can keep using the print
        /// elements there. Failures go to HandleError on the main dispatcher.
        /// </summary>
        public void GetPrintDocument(Action<Document, Dispatcher> callBack)
        {
            var printDocument = new Document {Id = Document.Id, MarginBottom = Document.MarginBottom, MarginTop = Document.MarginTop, MarginLeft = Document.MarginLeft, MarginRight = Document.MarginRight};
            for (int i = 0; i < Document.Pages.Count; i++)
            {
                printDocument.Pages.Add(new Page(printDocument, i, Document.Pages[i].Width, Document.Pages[i].Height, null));
            }

            // The request info is taken on the calling thread before the worker starts, so the
            // print uses the execution, parameters and culture current at this moment.
            var info = GetRequestCommonInfo();

            var thread = new Thread(() =>
                                        {
                                            // The worker thread's own dispatcher owns the print
                                            // pages. Invocations onto it made from this thread
                                            // before Dispatcher.Run execute synchronously.
                                            var currentDispatcher = Dispatcher.CurrentDispatcher;

                                            LoadPage(info, 0, printDocument, Dispatcher.CurrentDispatcher,
                                                     (document, exception) =>
                                                     {
                                                         if (exception == null)
                                                         {
                                                             currentDispatcher.Invoke(callBack, document, currentDispatcher);
                                                             return;
                                                         }

                                                         _dispatcher.Invoke(new Action(() => HandleError(exception)));
                                                     });
                                            // Run pumps this thread's queue, so the invocations
                                            // that later request callbacks make onto
                                            // currentDispatcher can execute.
                                            if (!Dispatcher.CurrentDispatcher.HasShutdownFinished)
                                                Dispatcher.Run();
                                        });
            // WPF elements need an STA thread. As a background thread it does not keep the process
            // alive, and its lower priority keeps it behind the UI.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Priority = ThreadPriority.BelowNormal;
            thread.Start();
        }

        #endregion

        #region Печать из JavaScript

        /// <summary>
        /// Asks the server for a printable image set using the given print settings. The bytes go
        /// to callBack directly from the proxy callback, without dispatcher marshalling. On failure
        /// HandleError runs on the dispatcher and callBack is not called.
        /// </summary>
        internal void GetPrintableImageSet(PrintSettings settings, Action<byte[]> callBack)
        {
            var commonInfo = GetRequestCommonInfo();
            
            Client.GetPrintableImageSetAsync(commonInfo, settings,
                                   (result, exception) =>
                                   {
                                       if (exception != null)
                                       {
                                           _dispatcher.Invoke(new Action(() => HandleError(exception)));
                                           return;
                                       }

                                       callBack(result);
                                   });
        }


        #endregion

        #region мелочи
        /// <summary>
        /// Proxy used for all server calls. The main constructor sets it, and the copying
        /// constructor takes it from another manager.
        /// </summary>
        CommunicationsProxy _client;
        /// <summary>
        /// Supplies the CustomFilters that SendLoadReportRequests asks the server to describe.
        /// </summary>
        private Viewer.WPF.Model.ISettingsProvider _settingsProvider;
        #endregion
    }
}
