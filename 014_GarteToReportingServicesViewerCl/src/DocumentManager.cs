/*
 * Drives one report's whole life against the report web service. LoadDocument or
 * LoadDrillthroughTargetDocument creates the service clients and subscribes their completion
 * handlers. It then resolves the resource service URL, which is cached per service URL across all
 * instances, and then logs on, loads the report or loads the drill-through target. Each
 * execution-info reply goes to ReceiveExecutionInfo, which either prompts for credentials or
 * parameters or starts a render. A finished render requests document info, which builds the pages,
 * print pages and thumbnails; page content is then fetched on demand. The State field orders these
 * steps, and Disposed makes late replies be dropped. When the server reports that an execution has
 * left its cache, the request is repeated as a full request built from the stored report name,
 * credentials, parameter values and culture settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.ServiceModel;
using System.Net;
using System.Windows;
using System.Windows.Resources;
using System.ServiceModel.Channels;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;
using System.Threading;
using System.Collections;
using System.Windows.Media;
using GarteTo.ReportingServices.Viewer.Client.ReportService;
using GarteTo.ReportingServices.Viewer.Client.Fonts;
using GarteTo.ReportingServices.Viewer.Client.Utils;
using GarteTo.ReportingServices.Viewer.Client.Model;

namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>
    /// Менеджер документов.
    /// Именно он отвечает за взаимодейтсвие с сервером.
    /// </summary>
    internal class DocumentManager
    {
        /// <summary>
        /// Sent as the XAML target client name with every render call and with most full requests,
        /// so each rebuilt execution asks for the same kind of output as the first one.
        /// </summary>
        const string XamlClientName = "Silverlight";
        /// <summary>
        /// Shared by every DocumentManager: maps a service URL to the resource service URL learned
        /// from InitializeRenderingOptions. A later load against the same service reads it and
        /// skips that round trip. Writes happen under locker.
        /// </summary>
        private static Dictionary<string, string> _resourceUrlByServiceUrl = new Dictionary<string, string>();
        /// <summary>
        /// Lock object for writes to _resourceUrlByServiceUrl; it is static because the map is
        /// static.
        /// </summary>
        private static object locker = new object();

        /// <summary>
        /// Obtained in the constructor with OnGetFontSource as its callback, so font downloads go
        /// through this instance's current ResourceServiceUrl.
        /// </summary>
        private FontsManager fontsManager;
  
        /// <summary>
        /// Менеджер представлений
        /// </summary>
        private ViewManager viewManager;
        /// <summary>
        /// Имя отчета
        /// </summary>
        private string reportName;
        /// <summary>
        /// ИД сансшота
        /// </summary>
        private string historyID;
        /// <summary>
        /// язык параметров отчета
        /// </summary>
        private string parametersLanguage;
        /// <summary>
        /// Идентификатор отчета, по ссылке на который был совершен переход.
        /// </summary>
        private string drillThroughID;
        /// <summary>
        /// Коллекция пар логинов и паролей к источникам даннных.
        /// </summary>
        private ObservableCollection<ReportDataSourceCredential> credentialsCollection;
        /// <summary>
        /// Список параметров отчета.
        /// </summary>
        private List<Parameter> parameters;
        /// <summary>
        /// Список сохраненных значений параметров.
        /// </summary>
        private List<StoredReportParameterValue> parametersCollection = new List<StoredReportParameterValue>();

        /// <summary>
        /// Main service client. Each LoadDocument or LoadDrillthroughTargetDocument call replaces
        /// it with a new one, and every request except print page loads goes through it.
        /// </summary>
        private GarteTo.ReportingServices.Viewer.Client.ReportService.ReportServiceClient _client;

        /// <summary>
        /// For a top-level report there is no parent execution. ExecutionInfo then stays null until
        /// the first execution info arrives while State is Init.
        /// </summary>
        internal DocumentManager(ViewManager viewManager)
            : this(viewManager, null)
        {
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="viewManager">Менеджер представлений.</param>
        internal DocumentManager(ViewManager viewManager, GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo executionInfo)
        {
            // Stored before SetViewModel below, which reads it back through the ViewManager
            // property.
            this.viewManager = viewManager;
            // Init is the only state in which LoadDocument and LoadDrillthroughTargetDocument
            // accept a call.
            State = DocumentState.Init;
            // For drill-through this is the parent report's execution. LoadDrillThroughAsync sends
            // its ExecutionID and does nothing when it is null.
            ExecutionInfo = executionInfo;
            // Shows the initializer view until the first server reply moves the document on to a
            // prompt, the renderer or an error.
            this.ViewManager.SetViewModel(new DocumentInitializerModel(this.ViewManager), false);
            ThumbnailCollection = new ThumbnailImageCollection();
            // The fonts manager calls OnGetFontSource back when it needs a font file, so fonts
            // load from the resource service.
            fontsManager = FontsManager.GetInstance(OnGetFontSource);
            // Empty until the cache or InitializeRenderingOptions fills it. Export, Print and font
            // requests build their URLs by appending a path to this value.
            ResourceServiceUrl = string.Empty;
        }

        /// <summary>
        /// Service url for resources.
        /// </summary>
        internal string ResourceServiceUrl { get; set; }

        #region public properties

        /// <summary>
        /// Менеджер представлений
        /// </summary>
        public ViewManager ViewManager { get { return viewManager; } }
        /// <summary>
        /// Коллекция миниатюр страниц
        /// </summary>
        public ThumbnailImageCollection ThumbnailCollection { get; private set; }
        /// <summary>
        /// Кастомные фильтры
        /// </summary>
        public List<ExportFilter> CustomFilters { get; private set; }
        /// <summary>
        /// Документ.
        /// </summary>
        public Document Document { get; private set; }
        /// <summary>
        /// Документ для печати.
        /// </summary>
        public _PrintDocument PrintDocument { get; private set; }
        /// <summary>
        /// Информация о рендеринге.
        /// </summary>
        public ReportExecutionInfo CurrentExecutionInfo { get; private set; }
        /// <summary>
        /// Информация о рендеринге.
        /// </summary>
        public ReportExecutionInfo ExecutionInfo { get; private set; }
        /// <summary>
        /// Менеджер шрифтов.
        /// </summary>
        public FontsManager FontsManager { get { return fontsManager; } }
        /// <summary>
        /// Состояние документа.
        /// </summary>
        public DocumentState State { get; set; }
        
        /// <summary>
        /// Set only by the two load methods. Handlers subscribed here receive every completion
        /// except print page loads.
        /// </summary>
        private GarteTo.ReportingServices.Viewer.Client.ReportService.ReportServiceClient Client
        {
            get{ return _client; } 
            set{ _client = value; }
        }

        /// <summary>
        /// Second client used only for print page loads. Its page-info completions land in the
        /// PrintClient_ handlers and fill PrintDocument instead of Document, so printing never
        /// races with the on-screen pages.
        /// </summary>
        private GarteTo.ReportingServices.Viewer.Client.ReportService.ReportServiceClient PrintClient
        {
            get;
            set;
        }

        /// <summary>
        /// Set from DocumentInfo.Tree each time document info is received.
        /// </summary>
        internal string DocumentXMLTree { get; set; }
        /// <summary>
        /// Taken from DocumentInfo and given to every ThumbnailImage placeholder created for the
        /// pages.
        /// </summary>
        internal Size ThumbnailSize { get; set; }
        /// <summary>
        /// Passed as the rendering culture to every render call and to the full requests that carry
        /// a culture.
        /// </summary>
        public string SSRSRenderingCulture { get; set; }
        /// <summary>
        /// When not null, loading first calls LogonUser with these values and only loads the report
        /// once logon succeeds.
        /// </summary>
        public CustomAuthenticationCredential CustomAuthenticationCredential { get; set; }
        /// <summary>
        /// Keys are upper-case bookmark labels (NavigateToBookmark looks them up with ToUpper).
        /// Values are zero-based page indexes: NavigateToBookmark reads Pages[value] and builds a
        /// region on page value + 1.
        /// </summary>
        public Dictionary<string, int> BookmarkDictionary { get; set; }

        /// <summary>
        /// Horizontal DPI sent with render calls and most full requests; it defaults to 96.
        /// </summary>
        private int _xDpi = 96;
        internal int XDpi
        {
            get { return _xDpi; }
            set { _xDpi = value; }
        }
        /// <summary>
        /// Vertical DPI sent alongside XDpi, also 96 by default.
        /// </summary>
        private int _yDpi = 96;
        internal int YDpi
        {
            get { return _yDpi; }
            set { _yDpi = value; }
        }
       

        #endregion

        #region events

        /// <summary>
        /// Raised from ReceiveDocumentInfo only when the received document is not empty.
        /// </summary>
        internal event EventHandler<EventArgs> DocumentLoaded;
        /// <summary>
        /// Raised after the custom export filters are appended to CustomFilters. It is invoked
        /// directly rather than through Raise.
        /// </summary>
        internal event EventHandler<EventArgs> ExportFormatsLoaded;
        /// <summary>
        /// Вызывается, когда был загружен миниатюра страницы.
        /// </summary>
        internal event EventHandler<ThumbnailLoadedEventArgs> ThumbnailLoaded;
        internal event EventHandler<ReportHyperlinkEventArgs> GetHyperLinkInfoCompleted;
        /// <summary>
        /// Raised by HandleError only for out-of-cache, no-cached-document, execution-not-found and
        /// service-type-not-found errors. A handler that sets Handled stops the viewer's own error
        /// display.
        /// </summary>
        internal event EventHandler<ServerExceptionEventArgs> HandlingError;

        #endregion

        #region public methods

        /// <summary>
        /// Начать получение информации о DrillThgoughe репорте.
        /// </summary>
        /// <param name="drillThoughId">Идентификатор DrillThgoughe репорта.</param>
        public void StartGetDrillThroughInfo(string drillThoughId)
        {
            // The current UI culture name (for example "en-US") is sent as the accept language,
            // and the same name is used to convert the stored parameter values.
            string acceptLanguage = Thread.CurrentThread.CurrentUICulture.Name;
            // Sends the current execution together with the credentials, stored parameter values,
            // parameter language and rendering culture. Client_GetDrillThroughInfoCompleted hands
            // the result to the viewer's HandleCustomHyperlinkClick. CurrentExecutionInfo must
            // already be set.
            this.Client.GetDrillThroughInfoAsync(
                        CurrentExecutionInfo.ExecutionID,
                        CurrentExecutionInfo.ReportName,
                        CurrentExecutionInfo.HistoryID, acceptLanguage,
                        credentialsCollection,
                        GetSSRSParameters(parametersCollection, acceptLanguage),
                        parametersLanguage, SSRSRenderingCulture, drillThoughId);
        }

        /// <summary>
        /// Загружает документ.
        /// </summary>
        /// <param name="reportName">Имя отчета.</param>
        /// <param name="historyID">Идентификатор снимка.</param>
        /// <param name="parameters">Параметры отчета.</param>
        /// <param name="binding">Привязка для подключения к сервису.</param>
        public void LoadDocument(string reportName, string historyID, List<Parameter> parameters, Binding binding)
        {
            // A manager loads exactly once: after the first load State has left Init, so a second
            // call throws.
            if (this.State != DocumentState.Init)
            {
                throw new InvalidOperationException();
            }
            // Both the main client and the print client connect to the viewer's ServiceUrl.
            EndpointAddress address = new EndpointAddress(this.ViewManager.GetService<IReportViewer>().ServiceUrl);
            string url = this.ViewManager.GetService<IReportViewer>().ServiceUrl;
            
            // For an https service URL a BasicHttpBinding is switched to transport security. The
            // caller's binding object itself is changed, and other binding types are left as they
            // are.
            if (url.StartsWith("https://"))
            {
                if (binding is BasicHttpBinding)
                {
                    BasicHttpBinding httpsBinding = (BasicHttpBinding)binding;
                    httpsBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                }
            }

            // Every handler is subscribed on the new client before the first request is sent
            // below, so no completion can arrive unhandled.
            Client = new ReportServiceClient(binding, address);
            Client.InitializeRenderingOptionsCompleted += Client_InitializeRenderingOptionsCompleted;
            Client.ExportToStreamCompleted += Client_ExportStreamCompleted;
            Client.ListExportsFormatsCompleted += Client_ListExportsFormatsCompleted;
            Client.GetCustomExportFiltersCompleted += Client_GetCustomExportFiltersCompleted;
            Client.SortCompleted += Client_SortCompleted;
            Client.ToggleItemCompleted += Client_ToogleItemCompleted;
            Client.ToggleItemPageNumberCompleted += Client_ToogleItemPageNumberCompleted;
            Client.LoadReportCompleted += Client_LoadReportCompleted;
            Client.RenderCompleted += Client_RenderCompleted;
            Client.SetDataSourcesCredentialsCompleted += Client_SetDataSourcesCredentialsCompleted;
            Client.SetDataSourcesCredentialsFullRequestCompleted += Client_SetDataSourcesCredentialsFullRequestCompleted;
            Client.SetParametersCompleted += Client_SetParametersCompleted;
            Client.SetParametersFullRequestCompleted += Client_SetParametersFullRequestCompleted;
            Client.GetDocumentInfoCompleted += Client_GetDocumentInfoCompleted;
            Client.GetPageInfoCompleted += Client_GetPageInfoCompleted;
            Client.GetPageInfoFullRequestCompleted += Client_GetPageInfoFullRequestCompleted;
            Client.GetDocumentInfoFullRequestCompleted += Client_GetDocumentInfoFullRequestCompleted;
            Client.FindCompleted += Client_FindCompleted;
            Client.FindFullRequestCompleted += Client_FindFullRequestCompleted;
            Client.LoadDrillthroughTargetCompleted += Client_LoadDrillthroughTargetCompleted;
            Client.LoadDrillthroughTargetFullRequestCompleted += Client_LoadDrillthroughTargetFullRequestCompleted;
            Client.GetDrillThroughInfoCompleted += Client_GetDrillThroughInfoCompleted;

            // On a cache hit the resource URL is reused and loading starts at once. On a miss
            // InitializeRenderingOptions runs first, and its completion carries the
            // LoadReportParameters (drill-through flag false) so it can carry on with the same
            // report, snapshot and parameters.
            if (_resourceUrlByServiceUrl.ContainsKey(url))
            {
                ResourceServiceUrl = _resourceUrlByServiceUrl[url];
                LoadReportAsyncReqwests(reportName, historyID, parameters);
            }
            else
            {
                Client.InitializeRenderingOptionsAsync(new LoadReportParameters(reportName,
                    historyID, parameters, url, false));
            }

            // These completions only follow later requests (logoff, or a render started after
            // execution info arrives), so subscribing them after the load request has been sent
            // still catches them.
            Client.LogoffCompleted += Client_LogoffCompleted;
            Client.RenderWithCultureInfoCompleted += Client_RenderWithCultureInfoCompleted;
            Client.RenderWithCultureInfoFullRequestCompleted += Client_RenderWithCultureInfoFullRequestCompleted;

            // Built with the same binding and address as the main client. Only its page-info
            // completions are subscribed, because PrintLoadPage is the only thing that uses it.
            PrintClient = new ReportServiceClient(binding, address);
            PrintClient.GetPageInfoCompleted += PrintClient_GetPageInfoCompleted;
            PrintClient.GetPageInfoFullRequestCompleted += PrintClient_GetPageInfoFullRequestCompleted;
            // Thumbnail replies arrive on the main client, which is also where GetPageThumbnail
            // sends its requests.
            Client.GetPageThumbnailCompleted += Client_GetPageThumbnailCompleted;
        }

        /// <summary>
        /// Загружает данные для отчета
        /// </summary>
        /// <param name="reportName">Имя отчета</param>
        /// <param name="historyID">ИД сансшота</param>
        /// <param name="parameters">параметры отчета</param>
        private void LoadReportAsyncReqwests(string reportName, string historyID, List<Parameter> parameters)
        {
            // Without custom credentials three independent requests go out together: export
            // formats, custom export filters with 32x32 icons, and the report load. Their
            // completions can arrive in any order.
            if (this.CustomAuthenticationCredential == null)
            {
                Client.ListExportsFormatsAsync();
                Client.GetCustomExportFiltersAsync(new GarteTo.ReportingServices.Viewer.Client.ReportService.ThumbnailSize()
                {
                    Height = 32,
                    Width = 32
                });
                // Client_LoadReportCompleted reads e.UserState as the List<Parameter>;
                // ReceiveExecutionInfo uses it to pre-fill report parameters.
                Client.LoadReportAsync(reportName, historyID, Thread.CurrentThread.CurrentUICulture.ToString(), parameters);
            }
            else
            {
                // The report name, snapshot and parameters are kept in fields because the logon
                // completion must replay the same three requests once logon succeeds.
                this.reportName = reportName;
                this.historyID = historyID;
                this.parameters = parameters;
                // The logon completion handler is subscribed here, so it is attached only when
                // custom credentials are in use.
                Client.LogonUserCompleted += Client_LogonUserCompleted;
                Client.LogonUserAsync(
                    this.CustomAuthenticationCredential.UserName,
                    this.CustomAuthenticationCredential.Password,
                    this.CustomAuthenticationCredential.Authority);
            }
        }

        /// <summary>
        /// Continues a load once the server has reported its rendering options; it is reached only
        /// on a resource-URL cache miss.
        /// </summary>
        private void Client_InitializeRenderingOptionsCompleted(object sender, InitializeRenderingOptionsCompletedEventArgs e)
        {
            string acceptLanguage = Thread.CurrentThread.CurrentUICulture.Name;
            // The user state is the LoadReportParameters passed by one of the two load methods. It
            // tells this handler which report to continue with and whether it is a drill-through.
            LoadReportParameters loadReportParameters = (LoadReportParameters)e.UserState;
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }

            string serviceUrl = loadReportParameters.ServiceUrl;

            // проверка на null и на пустую строку
            if (!string.IsNullOrEmpty(e.Result.ResourceServiceURL))
            {
                this.ResourceServiceUrl = e.Result.ResourceServiceURL;
            }
            else
            {
                this.ResourceServiceUrl = loadReportParameters.ServiceUrl;
            }

            // Adds the entry or overwrites it, so the last reply for a service URL wins and later
            // loads against that URL skip this request.
            lock (locker)
            {
                if (!_resourceUrlByServiceUrl.ContainsKey(serviceUrl))
                    _resourceUrlByServiceUrl.Add(serviceUrl, this.ResourceServiceUrl);
                else
                    _resourceUrlByServiceUrl[serviceUrl] = this.ResourceServiceUrl;
            }

            // A drill-through continues with LoadDrillthroughTarget against the parent execution;
            // otherwise the normal report load path runs.
            if (loadReportParameters.IsDrillThroug)
            {
                LoadDrillThroughAsync(loadReportParameters.ReportName, acceptLanguage);
                return;
            }
            LoadReportAsyncReqwests(loadReportParameters.ReportName, loadReportParameters.HistoryID, loadReportParameters.Parameters);
        }

        /// <summary>
        /// The server's drill-through description is passed straight to the viewer, which decides
        /// how to open it.
        /// </summary>
        private void Client_GetDrillThroughInfoCompleted(object sender, GetDrillThroughInfoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            ViewManager.GetService<IReportViewer>().HandleCustomHyperlinkClick(e.Result);
        }

        /// <summary>
        /// Completes a retried print page load. The page XAML goes into PrintDocument.PrintPages;
        /// there is no State check here.
        /// </summary>
        private void PrintClient_GetPageInfoFullRequestCompleted(object sender, GetPageInfoFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }

            if (e.ReportError == null)
            {
                ReceivePageInfo(e.Result, this.PrintDocument);
            }
            else
            {
                HandleError(e.ReportError);
            }
        }

        /// <summary>
        /// Completes a drill-through retried as a full request. A manager disposed in the meantime
        /// drops the result.
        /// </summary>
        private void Client_LoadDrillthroughTargetFullRequestCompleted(object sender, LoadDrillthroughTargetFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }

            if (this.State == DocumentState.Disposed)
                return;

            ReceiveExecutionInfo(e.Result, e.ReportError);
        }

        /// <summary>
        /// Full-request twin of Client_GetPageInfoCompleted, reached after a page load found the
        /// execution out of cache.
        /// </summary>
        private void Client_GetPageInfoFullRequestCompleted(object sender, GetPageInfoFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }

            if (this.State == DocumentState.Disposed)
                return;

            if (e.ReportError == null)
            {
                ReceivePageInfo(e.Result, this.Document);
                // When a search hit is waiting for its page, the page's Grid SizeChanged event is
                // hooked. PageContent_SizeChanged then finishes the search once the page has a
                // laid-out size.
                if (_needSearchComplete)
                {
                    if (this.Document.Pages[_searchResult.PageIndex].IsLoaded
                        && this.Document.Pages[_searchResult.PageIndex].PageContent != null
                        && this.Document.Pages[_searchResult.PageIndex].PageContent is Grid)
                    {
                        ((Grid)this.Document.Pages[_searchResult.PageIndex].PageContent).SizeChanged += PageContent_SizeChanged;
                    }
                }
                // The viewer gets PageLoaded with the page number the server reported, after the
                // XAML has been stored.
                this.ViewManager.GetService<IReportViewer>().RaisePageLoaded(new PageLoadedEventArgs()
                {
                    Document = this.Document,
                    PageNumber = e.Result.PageNumber
                });
            }
            else
            {
                HandleError(e.ReportError);
            }
        }

        /// <summary>
        /// Full-request twin of Client_GetDocumentInfoCompleted. It checks e.reportError itself
        /// because this path has no further retry.
        /// </summary>
        private void Client_GetDocumentInfoFullRequestCompleted(object sender, GetDocumentInfoFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase { Message = e.Error.Message });
                return;
            }

            // A reply that arrives after Dispose is ignored before the state check, so it cannot
            // throw.
            if (this.State == DocumentState.Disposed)
                return;

            // Document info is only expected after a render completion has moved State to Loading
            // and created fresh Document and PrintDocument objects.
            if (this.State != DocumentState.Loading)
            {
                throw new InvalidOperationException();
            }
            if (e.reportError != null)
            {
                HandleError(e.reportError);
                return;
            }
            // State becomes Loaded before pages are built, so handlers of the events raised in
            // ReceiveDocumentInfo already see a loaded document.
            State = DocumentState.Loaded;
            ReceiveDocumentInfo(e.Result);
        }

        /// <summary>
        /// Full-request twin of Client_RenderWithCultureInfoCompleted. It moves from Rendering to
        /// Loading and asks for document info the same way.
        /// </summary>
        private void Client_RenderWithCultureInfoFullRequestCompleted(object sender, RenderWithCultureInfoFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.Message });
                return;
            }

            if (this.State == DocumentState.Disposed)
                return;

            if (this.State != DocumentState.Rendering)
            {
                throw new InvalidOperationException();
            }
            if (e.ReportError == null)
            {
                this.State = DocumentState.Loading;

                this.Document = new Document();
                this.PrintDocument = new _PrintDocument();

                this.ViewManager.SetViewModel(new DocumentLoaderModel(this.ViewManager), false);

                Client.GetDocumentInfoAsync(e.Result, Thread.CurrentThread.CurrentUICulture.Name);
            }
            else
            {
                HandleError(e.ReportError);
            }
        }

        /// <summary>
        /// A non-null Result is a server-side error detail returned by logoff and is shown like any
        /// other error.
        /// </summary>
        private void Client_LogoffCompleted(object sender, LogoffCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
            }
            else if (e.Result != null)
            {
                HandleError(e.Result);
            }
        }

        /// <summary>
        /// LogonUser reports success by returning no error detail. Only then are the three requests
        /// stored by LoadReportAsyncReqwests sent, using the fields it saved.
        /// </summary>
        private void Client_LogonUserCompleted(object sender, LogonUserCompletedEventArgs e)
        {
            // если ошибок не на сервере произошло не было...
            if ((e.Error == null) &&
                (e.Result == null))
            {
                Client.ListExportsFormatsAsync();
                Client.GetCustomExportFiltersAsync(new GarteTo.ReportingServices.Viewer.Client.ReportService.ThumbnailSize()
                {
                    Height = 32,
                    Width = 32
                });
                Client.LoadReportAsync(reportName, historyID, Thread.CurrentThread.CurrentUICulture.ToString(), parameters);
            }
            else if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
            }
            else
            {
                HandleError(e.Result);
            }
        }

        /// <summary>
        /// Завершает работу сервера, и освобождает связанные ссылки
        /// </summary>
        public void Logoff()
        {
            // Does nothing if no load has created a client yet.
            if (Client != null)
            {
                Client.LogoffAsync();
            }
        }

        private void Client_RenderWithCultureInfoCompleted(object sender, RenderWithCultureInfoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.Message });
                return;
            }
            // Out-of-cache means the server has dropped the execution. It is checked after e.Error
            // because ReportError throws while Error is set.
            // The full request sends report name, snapshot, credentials, parameters, culture and
            // DPI again so the server can rebuild it. This only works if the stored fields still
            // describe the current report.
            if (e.ReportError != null && e.ReportError is ExecutionOutOfCacheExceptionDetail)
            {
                string acceptLanguage = Thread.CurrentThread.CurrentUICulture.Name;
                Client.RenderWithCultureInfoFullRequestAsync(new FullRequestParameters()
                {
                    ReportName = this.CurrentExecutionInfo.ReportName,
                    HistoryId = this.CurrentExecutionInfo.HistoryID,
                    UserLanguage = acceptLanguage,
                    DataSourceCredentials = credentialsCollection,
                    ReportParameterValues = GetSSRSParameters(parametersCollection, acceptLanguage),
                    ParametersLanguage = this.parametersLanguage,
                    Culture = SSRSRenderingCulture,
                    XamlTargetClient = XamlClientName,
                    XDpi = this.XDpi,
                    YDpi = this.YDpi
                });
                return;
            }

            // Checked after the retry branch, so a disposed manager ignores ordinary render
            // results.
            if (this.State == DocumentState.Disposed)
                return;

            // Render results are only accepted while a render this manager started is pending; any
            // other state throws.
            if (this.State != DocumentState.Rendering)
            {
                throw new InvalidOperationException();
            }
            if (e.ReportError == null)
            {
                // A new Document and PrintDocument replace the old ones, so pages from a previous
                // render are discarded before document info rebuilds them.
                this.State = DocumentState.Loading;

                this.Document = new Document();
                this.PrintDocument = new _PrintDocument();

                this.ViewManager.SetViewModel(new DocumentLoaderModel(this.ViewManager), false);

                // The render result is passed to GetDocumentInfo, whose completion builds the page
                // lists.
                Client.GetDocumentInfoAsync(e.Result, Thread.CurrentThread.CurrentUICulture.Name);
            }
            else
            {
                HandleError(e.ReportError);
            }
        }

        /// <summary>
        /// Запрашивает на сервере миниатюру страницы.
        /// </summary>
        /// <param name="pageNumber">Номер страницы.</param>
        public void GetPageThumbnail(int pageNumber)
        {
            // Needs CurrentExecutionInfo, so it can only be used after the first execution info
            // has arrived.
            Client.GetPageThumbnailAsync(pageNumber, Thread.CurrentThread.CurrentUICulture.Name, CurrentExecutionInfo.ExecutionID);
        }

        private void Client_GetPageThumbnailCompleted(object sender, GetPageThumbnailCompletedEventArgs e)
        {
            // Failed or empty thumbnail replies are dropped silently; the placeholder keeps
            // showing as not loaded.
            if (e.Error == null && e.Result != null)
            {
                byte[] img = e.Result.ThumbnailImage;
                var ms = new MemoryStream();
                ms.Write(img, 0, img.Length);
                // The stream is rewound after writing; otherwise BitmapImage would start reading
                // at the end and get no data.
                ms.Position = 0;

                var bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.StreamSource = ms;
                bmp.EndInit();
                var args = new ThumbnailLoadedEventArgs();
                args.ImageSource = bmp;
                args.PageNumber = e.Result.PageNumber;

                // The reply's page number is used as a zero-based index into the thumbnails, which
                // ReceiveDocumentInfo creates as 0 to count-1. An out-of-range reply is dropped
                // instead of throwing.
                if (e.Result.PageNumber < this.ThumbnailCollection.Count)
                {
                    this.ThumbnailCollection[e.Result.PageNumber]._Source = bmp;
                    this.ThumbnailCollection[e.Result.PageNumber].Loaded = true;
                }
            }
        }

        /// <summary>
        /// загружает DrillthroughTarget
        /// </summary>
        /// <param name="reportName"></param>
        /// <param name="binding"></param>
        public void LoadDrillthroughTargetDocument(string reportName,
            Binding binding)
        {
            // Loads a drill-through target report into this fresh manager, reusing the parent
            // execution passed to the constructor.
            string acceptLanguage = Thread.CurrentThread.CurrentUICulture.Name;
            // Like LoadDocument, this is valid only on a manager still in Init.
            if (this.State != DocumentState.Init)
            {
                throw new InvalidOperationException();
            }
            string url = this.ViewManager.GetService<IReportViewer>().ServiceUrl;

            // Same https handling as LoadDocument: a BasicHttpBinding gets transport security.
            if (url.StartsWith("https://"))
            {
                if (binding is BasicHttpBinding)
                {
                    BasicHttpBinding httpsBinding = (BasicHttpBinding)binding;
                    httpsBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                }
            }

            EndpointAddress address = new EndpointAddress(this.ViewManager.GetService<IReportViewer>().ServiceUrl);
            // Subscribes the same completions as LoadDocument except custom export filters and
            // logon, because the drill-through path does not issue those requests.
            this.Client = new ReportServiceClient(binding, address);
            Client.ExportToStreamCompleted += Client_ExportStreamCompleted;
            Client.InitializeRenderingOptionsCompleted += Client_InitializeRenderingOptionsCompleted;
            Client.ListExportsFormatsCompleted += Client_ListExportsFormatsCompleted;
            Client.SortCompleted += Client_SortCompleted;
            Client.ToggleItemCompleted += Client_ToogleItemCompleted;
            Client.ToggleItemPageNumberCompleted += Client_ToogleItemPageNumberCompleted;
            Client.LoadReportCompleted += Client_LoadReportCompleted;
            Client.RenderCompleted += Client_RenderCompleted;
            Client.SetDataSourcesCredentialsCompleted += Client_SetDataSourcesCredentialsCompleted;
            Client.SetDataSourcesCredentialsFullRequestCompleted += Client_SetDataSourcesCredentialsFullRequestCompleted;
            Client.SetParametersCompleted += Client_SetParametersCompleted;
            Client.SetParametersFullRequestCompleted += Client_SetParametersFullRequestCompleted;
            Client.GetDocumentInfoCompleted += Client_GetDocumentInfoCompleted;
            Client.GetDocumentInfoFullRequestCompleted += Client_GetDocumentInfoFullRequestCompleted;
            Client.GetPageInfoCompleted += Client_GetPageInfoCompleted;
            Client.GetPageInfoFullRequestCompleted += Client_GetPageInfoFullRequestCompleted;
            Client.FindCompleted += Client_FindCompleted;
            Client.FindFullRequestCompleted += Client_FindFullRequestCompleted;
            Client.LoadDrillthroughTargetCompleted += Client_LoadDrillthroughTargetCompleted;
            Client.LoadDrillthroughTargetFullRequestCompleted += Client_LoadDrillthroughTargetFullRequestCompleted;
            Client.GetDrillThroughInfoCompleted += Client_GetDrillThroughInfoCompleted;
            Client.RenderWithCultureInfoCompleted += Client_RenderWithCultureInfoCompleted;
            Client.RenderWithCultureInfoFullRequestCompleted += Client_RenderWithCultureInfoFullRequestCompleted;

            // On a cache hit the drill-through loads straight away. On a miss
            // InitializeRenderingOptions runs with the drill-through flag set, and its completion
            // calls LoadDrillThroughAsync. The historyID and parameters fields are passed as this
            // instance holds them.
            lock (locker)
            {
                if (_resourceUrlByServiceUrl.ContainsKey(url))
                {
                    //то пересохраняем урл серверов ресурсов, т.к. он для драй трог отчетов должен может быть и другим
                    ResourceServiceUrl = _resourceUrlByServiceUrl[url];
                    LoadDrillThroughAsync(reportName, acceptLanguage);
                }
                else
                {
                    Client.InitializeRenderingOptionsAsync(new LoadReportParameters(reportName,
                        historyID, parameters, url, true));
                }
            }

            // As in LoadDocument, a separate print client is created. Logoff and thumbnail
            // completions are subscribed on the main client after the load request has been sent.
            PrintClient = new ReportServiceClient(binding, address);
            PrintClient.GetPageInfoCompleted += PrintClient_GetPageInfoCompleted;
            PrintClient.GetPageInfoFullRequestCompleted += PrintClient_GetPageInfoFullRequestCompleted;
            Client.LogoffCompleted += Client_LogoffCompleted;
            Client.GetPageThumbnailCompleted += Client_GetPageThumbnailCompleted;
        }

        /// <summary>
        /// запускает обработку DrillthroughTarget
        /// </summary>
        private void LoadDrillThroughAsync(string reportName, string acceptLanguage)
        {
            // Without a parent execution ID there is nothing to drill from, so nothing is
            // requested and the manager stays in Init.
            if (ExecutionInfo == null || ExecutionInfo.ExecutionID == null)
                return;
            // The target name is remembered so an out-of-cache retry in
            // Client_LoadDrillthroughTargetCompleted can resend it.
            this.drillThroughID = reportName;
            Client.LoadDrillthroughTargetAsync(ExecutionInfo.ExecutionID, reportName, acceptLanguage);
        }

        /// <summary>
        /// Credentials retried as a full request return a new execution, which goes through the
        /// same decision path as a normal reply.
        /// </summary>
        private void Client_SetDataSourcesCredentialsFullRequestCompleted(object sender, SetDataSourcesCredentialsFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }

            ReceiveExecutionInfo(e.Result, e.ReportError);
        }

        /// <summary>
        /// Parameters retried as a full request also return a new execution and continue through
        /// ReceiveExecutionInfo.
        /// </summary>
        private void Client_SetParametersFullRequestCompleted(object sender, SetParametersFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }

            ReceiveExecutionInfo(e.Result, e.ReportError);
        }

        /// <summary>
        /// Toggle id from the last ToggleItem call. The client-side search uses it after the server
        /// reports which page the item is on.
        /// </summary>
        internal string ToggleItemID { get; set; }
        /// <summary>
        /// Page region remembered for a pending toggle. After each handling it is reset to page -1,
        /// which means nothing is pending.
        /// </summary>
        internal ReportRegion ToggleItemReportRegion { get; set; }

        /// <summary>
        /// Разворачивает или сворачивает элемент отчета.
        /// </summary>
        /// <param name="toggleParams">Идентификатор элемента.</param>
        public void ToggleItem(string toggleParams)
        {
            // StartWaiting here is balanced by StopWaiting in Client_ToogleItemCompleted after a
            // report error or a re-render request.
            ToggleItemID = toggleParams;
            this.ViewManager.GetService<IReportViewer>().StartWaiting();
            Client.ToggleItemAsync(ExecutionInfo.ExecutionID, toggleParams);
        }

        /// <summary>
        /// Сортирует отчет.
        /// </summary>
        /// <param name="sortParams">Идентификатор сортировки и направление через ';'.</param>
        public void Sort(string sortParams)
        {
            this.ViewManager.GetService<IReportViewer>().StartWaiting();
            // The format is "id;direction". For example "s1;Descending" sorts s1 descending, a
            // bare "s1" sends None, and any unknown direction text also sends None.
            string[] sortParts = sortParams.Split(';');
            Client.SortAsync(ExecutionInfo.ExecutionID, sortParts[0],
                sortParts.Length == 1 ? SortDirectionEnum.None : GetSortDirectionEnum(sortParts[1]));
        }

        /// <summary>
        /// Matches the exact, case-sensitive names "Ascending" and "Descending"; anything else maps
        /// to None.
        /// </summary>
        private SortDirectionEnum GetSortDirectionEnum(string val)
        {
            if (val == "Ascending")
            {
                return SortDirectionEnum.Ascending;
            }
            if (val == "Descending")
            {
                return SortDirectionEnum.Descending;
            }
            return SortDirectionEnum.None;
        }

        /// <summary>
        /// A successful toggle changes the report server-side, so the whole report is rendered
        /// again.
        /// </summary>
        private void Client_ToogleItemCompleted(object sender, ToggleItemCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (e.reportError != null)
            {
                HandleError(e.reportError);
            }
            else
            {
                RenderCurrentReport();
            }
            this.ViewManager.GetService<IReportViewer>().StopWaiting();
        }

        /// <summary>
        /// Asks the server which page the toggled item is now on; the reply is handled in
        /// Client_ToogleItemPageNumberCompleted.
        /// </summary>
        internal void ToogleItemPageNumber(string toggleItem)
        {
            Client.ToggleItemPageNumberAsync(CurrentExecutionInfo.ExecutionID, Thread.CurrentThread.CurrentUICulture.Name, toggleItem);
        }

        private void Client_ToogleItemPageNumberCompleted(object sender, ToggleItemPageNumberCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (e.reportError != null)
            {
                HandleError(e.reportError);
                return;
            }
            // A result of -1 means the server found no page, so the handler only clears the
            // pending region.
            if (e.Result != -1)
            {
                // The result is a one-based page number (it indexes Pages[e.Result - 1]). A page
                // different from the remembered one, or a remembered page past the page count,
                // moves the view to the new page.
                if (e.Result != ToggleItemReportRegion.PageNumber || this.Document.Pages.Count < ToggleItemReportRegion.PageNumber)
                {
                    ToggleItemReportRegion = new ReportRegion(e.Result, new Rect(0, 0, 0, 0));
                    this.ViewManager.ViewModel.PageNumber = e.Result;
                    // A loaded page is searched on the client side at once. An unloaded page is
                    // searched when its size changes, so the method returns early to keep
                    // ToggleItemReportRegion for Page_ExtendedSizeChanged.
                    if (this.Document.Pages[e.Result - 1].IsLoaded)
                    {
                        ToggleItemReportRegion = this.ViewManager.ViewModel.MakeClientSideToggleItemSearch(ToggleItemID, ToggleItemReportRegion);
                        if (ToggleItemReportRegion.PageNumber != -1 && this.Document.Pages.Count >= ToggleItemReportRegion.PageNumber)
                        {
                            this.ViewManager.ViewModel.EnsureVisible(ToggleItemReportRegion, false);
                        }
                    }
                    else
                    {
                        this.Document.Pages[e.Result - 1].ExtendedSizeChanged += Page_ExtendedSizeChanged;
                        return;
                    }
                }
                else
                {
                    // If the item stays on the same page, the view returns to the remembered
                    // rectangle's top-left corner instead of jumping.
                    if (ToggleItemReportRegion.PageNumber != -1 && this.Document.Pages.Count >= ToggleItemReportRegion.PageNumber)
                    {
                        this.ViewManager.ViewModel.RestorePosition(
                            new Point(ToggleItemReportRegion.Rectangle.X, ToggleItemReportRegion.Rectangle.Y),
                            ToggleItemReportRegion.PageNumber);
                    }
                }
            }
            ToggleItemReportRegion = new ReportRegion(-1, new Rect(0, 0, 0, 0));
        }

        /// <summary>
        /// One-shot continuation of a toggle whose page was not loaded. It unsubscribes first, so
        /// later size changes do not repeat the scroll.
        /// </summary>
        private void Page_ExtendedSizeChanged(object sender, EventArgs e)
        {
            Page page = sender as Page;
            if (page != null)
            {
                page.ExtendedSizeChanged -= Page_ExtendedSizeChanged;
            }
            ToggleItemReportRegion = this.ViewManager.ViewModel.MakeClientSideToggleItemSearch(ToggleItemID, ToggleItemReportRegion);
            if (ToggleItemReportRegion.PageNumber != -1 && this.Document.Pages.Count >= ToggleItemReportRegion.PageNumber)
            {
                this.ViewManager.ViewModel.EnsureVisible(ToggleItemReportRegion, false);
            }
            ToggleItemReportRegion = new ReportRegion(-1, new Rect(0, 0, 0, 0));
        }

        /// <summary>
        /// Same flow as a toggle: re-render on success, then stop waiting.
        /// </summary>
        private void Client_SortCompleted(object sender, SortCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (e.reportError != null)
            {
                HandleError(e.reportError);
            }
            else
            {
                RenderCurrentReport();
            }
            this.ViewManager.GetService<IReportViewer>().StopWaiting();
        }

        /// <summary>
        /// Parameter replies whose execution left the cache are resent as a full request carrying
        /// all stored state.
        /// </summary>
        private void Client_SetParametersCompleted(object sender, SetParametersCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (e.ReportError != null && e.ReportError is ExecutionOutOfCacheExceptionDetail)
            {
                string acceptLanguage = Thread.CurrentThread.CurrentUICulture.Name;
                Client.SetParametersFullRequestAsync(new FullRequestParameters()
                {
                    ReportName = this.CurrentExecutionInfo.ReportName,
                    HistoryId = this.CurrentExecutionInfo.HistoryID,
                    UserLanguage = acceptLanguage,
                    DataSourceCredentials = credentialsCollection,
                    ReportParameterValues = GetSSRSParameters(parametersCollection, acceptLanguage),
                    ParametersLanguage = this.parametersLanguage,
                    Culture = SSRSRenderingCulture,
                    XamlTargetClient = XamlClientName,
                    XDpi = this.XDpi,
                    YDpi = this.YDpi
                });
                return;
            }

            ReceiveExecutionInfo(e.Result, e.ReportError);
        }

        /// <summary>
        /// This full request carries only the report name, snapshot, credentials, client name and
        /// DPI; no parameter values or languages are sent.
        /// </summary>
        private void Client_SetDataSourcesCredentialsCompleted(object sender, SetDataSourcesCredentialsCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (e.ReportError != null && e.ReportError is ExecutionOutOfCacheExceptionDetail)
            {
                Client.SetDataSourcesCredentialsFullRequestAsync(new FullRequestParameters()
                {
                    ReportName = this.CurrentExecutionInfo.ReportName,
                    HistoryId = this.CurrentExecutionInfo.HistoryID,
                    DataSourceCredentials = credentialsCollection,
                    XamlTargetClient = XamlClientName,
                    XDpi = this.XDpi,
                    YDpi = this.YDpi
                });
                return;
            }

            ReceiveExecutionInfo(e.Result, e.ReportError);
        }

        /// <summary>
        /// Hands a copy of the server's export format list to the viewer.
        /// </summary>
        private void Client_ListExportsFormatsCompleted(object sender, ListExportsFormatsCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }

            if (e.ReportError != null)
            {
                HandleError(e.ReportError);
                return;
            }
            ObservableCollection<ExportsEnum> exports = e.Result;
            this.ViewManager.GetService<IReportViewer>().SetExportsList(new List<ExportsEnum>(exports));
        }

        private void Client_GetCustomExportFiltersCompleted(object sender, GetCustomExportFiltersCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }

            if (e.ReportError != null)
            {
                HandleError(e.ReportError);
                return;
            }
            // Created lazily and only appended to, so filters from every reply accumulate in the
            // list.
            if (this.CustomFilters == null)
            {
                this.CustomFilters = new List<ExportFilter>();
            }
            foreach (ExportFilter filter in e.Result)
            {
                this.CustomFilters.Add(filter);
            }
            this.ExportFormatsLoaded(this, EventArgs.Empty);
        }

        /// <summary>
        /// Completes LoadDrillthroughTargetAsync. An out-of-cache retry rebuilds from the parent
        /// ExecutionInfo rather than CurrentExecutionInfo and sends drillThroughID again.
        /// </summary>
        private void Client_LoadDrillthroughTargetCompleted(object sender, LoadDrillthroughTargetCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (e.ReportError != null
                && e.ReportError is ExecutionOutOfCacheExceptionDetail)
            {
                string acceptLanguage = Thread.CurrentThread.CurrentUICulture.Name;
                Client.LoadDrillthroughTargetFullRequestAsync(new FullRequestParameters()
                {
                    ReportName = this.ExecutionInfo.ReportName,
                    HistoryId = this.ExecutionInfo.HistoryID,
                    UserLanguage = acceptLanguage,
                    DataSourceCredentials = this.credentialsCollection,
                    ReportParameterValues = GetSSRSParameters(parametersCollection, acceptLanguage),
                    ParametersLanguage = this.parametersLanguage,
                    Culture = this.SSRSRenderingCulture,
                    XamlTargetClient = XamlClientName,
                    XDpi = this.XDpi,
                    YDpi = this.YDpi
                }, this.drillThroughID);
                return;
            }

            if (this.State == DocumentState.Disposed)
                return;

            ReceiveExecutionInfo(e.Result, e.ReportError);
        }

        /// <summary>
        /// Report errors are handled here, so ReceiveExecutionInfo always gets a null error detail
        /// from this path, plus the parameter list taken from the user state.
        /// </summary>
        private void Client_LoadReportCompleted(object sender, LoadReportCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase
                {
                    Message = e.Error.ToString()
                });
                return;
            }

            if (e.ReportError != null)
            {
                HandleError(e.ReportError);
                return;
            }

            if (this.State != DocumentState.Disposed)
            {
                ReceiveExecutionInfo(e.Result,
                        e.ReportError,
                        e.UserState as List<Parameter>);
            }
        }

        /// <summary>
        /// Chain used by completion handlers: drop the reply if disposed, then hand errors to
        /// HandleError, then run the decision logic with no initial parameters.
        /// </summary>
        private void ReceiveExecutionInfo(ReportExecutionInfo exectionInfo, ExceptionDetailBase exceptionDetailBase)
        {
            if (this.State != DocumentState.Disposed)
            {
                ReceiveExecutionInfo(exectionInfo, exceptionDetailBase, null);
            }
        }

        /// <summary>
        /// An error detail short-circuits to HandleError; otherwise the execution and any initial
        /// parameters go on to the main overload.
        /// </summary>
        private void ReceiveExecutionInfo(ReportExecutionInfo exectionInfo, ExceptionDetailBase exceptionDetailBase, List<Parameter> parameters)
        {
            if (exceptionDetailBase != null)
            {
                HandleError(exceptionDetailBase);
                return;
            }
            ReceiveExecutionInfo(exectionInfo, parameters);
        }

        /// <summary>
        /// Обрабатывает информацию о выполнении отчета.
        /// </summary>
        /// <param name="exectionInfo">Информация о выполнении отчета.</param>
        /// <param name="parameters">Параметры отчета.</param>
        internal void ReceiveExecutionInfo(ReportExecutionInfo exectionInfo, List<Parameter> parameters)
        {
            // CurrentExecutionInfo always follows the latest reply, while ExecutionInfo is
            // replaced only while State is Init, i.e. by the first execution this manager
            // receives. That first execution also replaces any parent passed to the constructor.
            CurrentExecutionInfo = exectionInfo;
            if (this.State == DocumentState.Init)
            {
                ExecutionInfo = CurrentExecutionInfo;
            }
            // Decision order for an execution that still needs processing: initial parameter
            // values first, then missing credentials, then missing parameters, and only then a
            // render.
            if (CurrentExecutionInfo.NeedProcessing)
            {
                // Keeps only supplied values whose name matches a server parameter and whose value
                // is non-null, in the server's parameter order. Example: server A, B and supplied
                // A=1, C=2, B=null send only A=1. The SetParameters completion comes back here
                // with no parameters, so this branch runs once.
                if (parameters != null && parameters.Count > 0)
                {
                    List<StoredReportParameterValue> values = new List<StoredReportParameterValue>();
                    foreach (ReportParameter reportParameter in CurrentExecutionInfo.Parameters)
                    {
                        values.AddRange(parameters
                            .Where(p => p.Name == reportParameter.Name)
                            .Where(p => p.Value != null)
                            .Select(p => new StoredReportParameterValue() { Name = p.Name, Value = p.Value })
                            .ToList());
                    }
                    SetParameters(values, DocumentState.Init);
                    return;
                }
                // The credential prompt view is set up once. credentialMissing becomes true as
                // soon as one prompted data source has no credential stored in CredentialsManager,
                // and the viewer decides from it whether to ask the user.
                if (CurrentExecutionInfo.CredentialsRequired)
                {
                    if (this.State != DocumentState.ParameterDefining)
                    {
                        this.State = DocumentState.ParameterDefining;
                        this.ViewManager.SetViewModel(new EmptyModel(this.ViewManager), false);
                    }
                    ObservableCollection<ReportDataSource> dataSources = CurrentExecutionInfo.DataSourcePrompts;
                    bool credentialMissing = false;
                    foreach (ReportDataSource dataSource in dataSources)
                    {
                        if (CredentialsManager.Instance.GetCredential(dataSource.Name) == null)
                        {
                            credentialMissing = true;
                            break;
                        }
                    }
                    this.ViewManager.GetService<IReportViewer>().SetCredentials(new List<ReportDataSource>(dataSources), credentialMissing);
                    return;
                }
                // Required parameters make the viewer show its parameter panel with the flag true;
                // the render waits for SetParameters.
                if (CurrentExecutionInfo.ParametersRequired)
                {
                    if (this.State != DocumentState.ParameterDefining)
                    {
                        this.State = DocumentState.ParameterDefining;
                        this.ViewManager.SetViewModel(new EmptyModel(this.ViewManager), false);
                    }
                    this.ViewManager.GetService<IReportViewer>().SetParameters(
                        GetStoredReportParametersList(CurrentExecutionInfo.Parameters, exectionInfo.AcceptLanguage), true);
                    return;
                }
                // With nothing left to prompt, the parameter panel is refreshed with the flag
                // false. A render starts only from states such as Init or Error, so a reply while
                // the user edits parameters or views a loaded document does not re-render.
                if (this.State != DocumentState.Rendering)
                {
                    this.ViewManager.GetService<IReportViewer>().SetParameters(
                        GetStoredReportParametersList(CurrentExecutionInfo.Parameters, exectionInfo.AcceptLanguage), false);
                    if (this.State != DocumentState.ParameterDefining
                        && this.State != DocumentState.Loaded
                        && this.State != DocumentState.Loading
                        && this.State != DocumentState.Rendering)
                    {
                        this.State = DocumentState.Rendering;
                        this.ViewManager.SetViewModel(new DocumentRenderModel(this.ViewManager), false);
                        Client.RenderWithCultureInfoAsync(CurrentExecutionInfo.ExecutionID, SSRSRenderingCulture,
                            Thread.CurrentThread.CurrentUICulture.Name, XamlClientName, XDpi, YDpi);
                    }
                }
            }
            else
            {
                // An execution that needs no processing is rendered immediately, whatever the
                // current state.
                this.ViewManager.GetService<IReportViewer>().SetParameters(
                    GetStoredReportParametersList(CurrentExecutionInfo.Parameters, exectionInfo.AcceptLanguage), false);
                this.State = DocumentState.Rendering;
                this.ViewManager.SetViewModel(new DocumentRenderModel(this.ViewManager), false);
                Client.RenderWithCultureInfoAsync(CurrentExecutionInfo.ExecutionID, SSRSRenderingCulture,
                    Thread.CurrentThread.CurrentUICulture.Name, XamlClientName, XDpi, YDpi);
            }
        }

        /// <summary>
        /// Wraps each server parameter with the culture used to read its values. Calls in this
        /// class that pass an ObservableCollection bind to this more specific static overload.
        /// </summary>
        private static List<StoredReportParameter> GetStoredReportParametersList(ObservableCollection<ReportParameter> collection, string culture)
        {
            return collection.Select(x => new StoredReportParameter(x, culture)).ToList();
        }

        /// <summary>
        /// Перерисовывает текущий отчет.
        /// </summary>
        public void RenderCurrentReport()
        {
            // Before any execution info has arrived this does nothing; afterwards it re-enters
            // Rendering, whose completion rebuilds the document.
            if (CurrentExecutionInfo != null)
            {
                this.State = DocumentState.Rendering;
                this.ViewManager.SetViewModel(new DocumentRenderModel(this.ViewManager), false);
                Client.RenderWithCultureInfoAsync(CurrentExecutionInfo.ExecutionID, SSRSRenderingCulture,
                    Thread.CurrentThread.CurrentUICulture.Name, XamlClientName, XDpi, YDpi);
            }
        }

        /// <summary>
        /// Устанавлививает учетные даннные для доступа к источникам данных.
        /// </summary>
        /// <param name="credentialValues">Учетные данные для доступа к источникам данных.</param>
        public void SetCredentials(List<ReportDataSourceCredential> credentialValues)
        {
            // The new collection replaces the old one and is also sent in later full requests.
            credentialsCollection = new ObservableCollection<ReportDataSourceCredential>();
            credentialsCollection.AddRange(credentialValues);
            // Back to Init so the reply in ReceiveExecutionInfo can start a render once the
            // credentials are accepted.
            this.State = DocumentState.Init;
            this.ViewManager.SetViewModel(new DocumentInitializerModel(this.ViewManager), false);
            Client.SetDataSourcesCredentialsAsync(CurrentExecutionInfo.ExecutionID, credentialsCollection);
        }

        /// <summary>
        /// Устанавливает значения для параметров.
        /// </summary>
        /// <param name="parameterValues">Список значений для параметров.</param>
        /// <param name="state">Состояние.</param>
        public void SetParameters(List<StoredReportParameterValue> parameterValues, DocumentState state)
        {
            // Values and language are kept so out-of-cache full requests can resend exactly what
            // the user chose.
            parametersCollection = parameterValues;
            parametersLanguage = Thread.CurrentThread.CurrentUICulture.Name;
            this.State = state;
            // Only the Init state switches to the initializer view; any other state keeps the
            // current view while the server applies the values.
            if (state == DocumentState.Init)
            {
                this.ViewManager.SetViewModel(new DocumentInitializerModel(this.ViewManager), false);
            }
            string acceptLanguage = Thread.CurrentThread.CurrentUICulture.Name;
            // The UI culture name is used both as the accept language and to convert the values.
            Client.SetParametersAsync(CurrentExecutionInfo.ExecutionID, acceptLanguage,
                GetSSRSParameters(parameterValues, acceptLanguage), acceptLanguage);
        }

        /// <summary>
        /// Возвращает коллекцию параметров, которые необходимо передать на сервер.
        /// </summary>
        /// <param name="collection">Список сохраненных параметров.</param>
        /// <param name="culture">Текущая культура.</param>
        /// <returns>Коллекция параметров, которые необходимо передать на сервер.</returns>
        private ObservableCollection<ReportParameterValue> GetSSRSParameters(List<StoredReportParameterValue> collection, string culture)
        {
            // Converts each stored value with the given culture; an empty list yields an empty
            // collection.
            return new ObservableCollection<ReportParameterValue>(
                collection.Select(x => x.ConvertToReportParameterValue(culture)).ToList());
        }

        /// <summary>
        /// Загружает страницу.
        /// </summary>
        /// <param name="pageNumber">Номер страницы.</param>
        public void LoadPage(int pageNumber)
        {
            // pageNumber is a zero-based index into Pages. Calling it for a loaded page throws, so
            // callers check IsLoaded first; a page already loading is skipped, so duplicate
            // requests are avoided.
            if (this.Document.Pages[pageNumber].IsLoaded)
            {
                throw new InvalidOperationException();
            }
            if (this.Document.Pages[pageNumber].IsLoading)
            {
                return;
            }
            this.Document.Pages[pageNumber].IsLoading = true;
            // The reply's PageNumber is used directly as the index when ReceivePageInfo stores the
            // XAML.
            Client.GetPageInfoAsync(CurrentExecutionInfo.ExecutionID, Thread.CurrentThread.CurrentUICulture.Name, pageNumber);
        }

        /// <summary>
        /// Загружает страницу для печати.
        /// </summary>
        /// <param name="pageNumber">Номер страницы.</param>
        internal void PrintLoadPage(int pageNumber)
        {
            // Print pages are requested through PrintClient and de-duplicated by IsLoading; unlike
            // LoadPage there is no IsLoaded check.
            if (this.PrintDocument.PrintPages[pageNumber].IsLoading)
            {
                return;
            }
            this.PrintDocument.PrintPages[pageNumber].IsLoading = true;
            PrintClient.GetPageInfoAsync(CurrentExecutionInfo.ExecutionID, Thread.CurrentThread.CurrentUICulture.Name, pageNumber);
        }

        /// <summary>
        /// Освобождает ресурсы, выделенные на сервере.
        /// </summary>
        public void Dispose()
        {
            // Only marks the manager as Disposed; completion handlers check this state and drop
            // later replies.
            this.State = DocumentState.Disposed;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Handles on-screen page loads. An out-of-cache reply is retried as a full request for the
        /// page number read from e.Result.
        /// </summary>
        private void Client_GetPageInfoCompleted(object sender, GetPageInfoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (e.ReportError != null
                && e.ReportError is ExecutionOutOfCacheExceptionDetail)
            {
                string acceptLanguage = Thread.CurrentThread.CurrentUICulture.Name;

                Client.GetPageInfoFullRequestAsync(new FullRequestParameters()
                {
                    ReportName = this.CurrentExecutionInfo.ReportName,
                    HistoryId = this.CurrentExecutionInfo.HistoryID,
                    UserLanguage = acceptLanguage,
                    DataSourceCredentials = credentialsCollection,
                    ReportParameterValues = GetSSRSParameters(parametersCollection, acceptLanguage),
                    ParametersLanguage = this.parametersLanguage,
                    Culture = SSRSRenderingCulture,
                    XamlTargetClient = XamlClientName,
                    XDpi = this.XDpi,
                    YDpi = this.YDpi
                }, e.Result.PageNumber);
                return;
            }

            // Ordinary results for a disposed manager are dropped.
            if (this.State == DocumentState.Disposed)
                return;

            if (e.ReportError == null)
            {
                ReceivePageInfo(e.Result, this.Document);
                // Same deferred-search hook as in the full-request handler, for a search hit whose
                // page was not yet loaded.
                if (_needSearchComplete)
                {
                    if (this.Document.Pages[_searchResult.PageIndex].IsLoaded
                        && this.Document.Pages[_searchResult.PageIndex].PageContent != null
                        && this.Document.Pages[_searchResult.PageIndex].PageContent is Grid)
                    {
                        ((Grid)this.Document.Pages[_searchResult.PageIndex].PageContent).SizeChanged += PageContent_SizeChanged;
                    }
                }
                this.ViewManager.GetService<IReportViewer>().RaisePageLoaded(new PageLoadedEventArgs()
                        {
                            Document = this.Document,
                            PageNumber = e.Result.PageNumber
                        });
            }
            else
            {
                HandleError(e.ReportError);
            }
        }

        /// <summary>
        /// Загружает информацию о метриках страницы.
        /// </summary>
        /// <param name="pageInfo">Информация о метриках страницы.</param>
        private void ReceivePageInfo(PageInfo pageInfo, Document targetDocument)
        {
            // CompresedXamlPage must be a zip package. WPF's packaging pulls the part named "Data"
            // out of it, and that part's text becomes the page XAML.
            using (var reader = new MemoryStream(pageInfo.CompresedXamlPage))
            using (var package = System.IO.Packaging.Package.Open(reader))
            {
                using (StreamReader readerP = new StreamReader(package.GetPart(new Uri("/Data", UriKind.Relative)).GetStream()))
                {
                    // Print documents keep their pages in PrintPages, so a _PrintDocument target
                    // must be written there rather than to Pages.
                    if (targetDocument is _PrintDocument)
                    {
                        _PrintDocument pr = (_PrintDocument)targetDocument;
                        pr.PrintPages[pageInfo.PageNumber].XamlContent = readerP.ReadToEnd();
                    }
                    else
                    {
                        targetDocument.Pages[pageInfo.PageNumber].XamlContent = readerP.ReadToEnd();
                    }
                }
            }
        }

        /// <summary>
        /// Print page completion. A retry goes through PrintClient again so the result returns to
        /// the print handlers.
        /// </summary>
        private void PrintClient_GetPageInfoCompleted(object sender, GetPageInfoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (e.ReportError != null
                && e.ReportError is ExecutionOutOfCacheExceptionDetail)
            {
                string acceptLanguage = Thread.CurrentThread.CurrentUICulture.Name;

                PrintClient.GetPageInfoFullRequestAsync(new FullRequestParameters()
                {
                    ReportName = this.CurrentExecutionInfo.ReportName,
                    HistoryId = this.CurrentExecutionInfo.HistoryID,
                    UserLanguage = acceptLanguage,
                    DataSourceCredentials = credentialsCollection,
                    ReportParameterValues = GetSSRSParameters(parametersCollection, acceptLanguage),
                    ParametersLanguage = this.parametersLanguage,
                    Culture = SSRSRenderingCulture,
                    XamlTargetClient = XamlClientName,
                    XDpi = this.XDpi,
                    YDpi = this.YDpi
                }, e.Result.PageNumber);
                return;
            }

            if (e.ReportError == null)
            {
                ReceivePageInfo(e.Result, this.PrintDocument);
            }
            else
            {
                HandleError(e.ReportError);
            }
        }

        /// <summary>
        /// Completes document info. An out-of-cache reply is retried as a full request before the
        /// state checks.
        /// </summary>
        private void Client_GetDocumentInfoCompleted(object sender, GetDocumentInfoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.Message });
                return;
            }
            if (e.ReportError != null
                && e.ReportError is ExecutionOutOfCacheExceptionDetail)
            {
                string acceptLanguage = Thread.CurrentThread.CurrentUICulture.Name;
                Client.GetDocumentInfoFullRequestAsync(new FullRequestParameters()
                {
                    ReportName = this.CurrentExecutionInfo.ReportName,
                    HistoryId = this.CurrentExecutionInfo.HistoryID,
                    UserLanguage = acceptLanguage,
                    DataSourceCredentials = credentialsCollection,
                    ReportParameterValues = GetSSRSParameters(parametersCollection, acceptLanguage),
                    ParametersLanguage = this.parametersLanguage,
                    Culture = SSRSRenderingCulture,
                    XamlTargetClient = XamlClientName,
                    XDpi = this.XDpi,
                    YDpi = this.YDpi
                });
                return;
            }

            if (this.State == DocumentState.Disposed)
                return;

            // As in the full-request twin, document info is valid only while Loading.
            if (this.State != DocumentState.Loading)
            {
                throw new InvalidOperationException();
            }
            if (e.ReportError == null)
            {
                this.State = DocumentState.Loaded;
                ReceiveDocumentInfo(e.Result);
            }
            else
            {
                HandleError(e.ReportError);
            }
        }

        /// <summary>
        /// Загружает информацию о документе.
        /// </summary>
        /// <param name="documentInfo">Информация о документе.</param>
        private void ReceiveDocumentInfo(DocumentInfo documentInfo)
        {
            // Thumbnail size is stored first because every placeholder created below uses it.
            this.ThumbnailSize = new Size(documentInfo.ThumbnailSize.Width, documentInfo.ThumbnailSize.Height);

            // Only thumbnails need clearing, because Document and PrintDocument were recreated by
            // the render completion. Pages are numbered from 1 and thumbnails indexed from 0:
            // three page sizes give pages 1, 2, 3 and thumbnails 0, 1, 2.
            this.ThumbnailCollection.Clear();
            for (int i = 0; i < documentInfo.PagesSizes.Count; i++)
            {
                this.Document.Pages.Add(new Page(this.Document, i + 1, documentInfo.PagesSizes[i].width, documentInfo.PagesSizes[i].height, this.ViewManager));
                this.PrintDocument.PrintPages.Add(new PrintPage(this.Document, i + 1, documentInfo.PagesSizes[i].width, documentInfo.PagesSizes[i].height, this.ViewManager));
                this.ThumbnailCollection.Add(new ThumbnailImage(i, this.ThumbnailSize));
            }
            DocumentXMLTree = documentInfo.Tree;
            this.Document.Title = documentInfo.Title;
            this.Document.MarginBottom = documentInfo.MarginBottom;
            this.Document.MarginTop = documentInfo.MarginTop;
            this.Document.MarginLeft = documentInfo.MarginLeft;
            this.Document.MarginRight = documentInfo.MarginRight;
            this.BookmarkDictionary = documentInfo.Bookmark;
            this.PrintDocument.Title = documentInfo.Title;
            // An empty document gets the empty-report view and raises neither load event.
            if (!this.Document.IsEmpty)
            {
                this.DocumentLoaded.Raise(this, EventArgs.Empty);
                this.ViewManager.GetService<IReportViewer>().RaiseDocumentLoaded(new DocumentLoadedEventArgs()
                {
                    Document = this.Document
                });
            }
            else
            {
                this.ViewManager.SetViewModel(new EmptyReportModel(this.ViewManager), false);
            }
        }

        /// <summary>
        /// Plain render completion. It has no out-of-cache retry, but otherwise makes the same
        /// Rendering to Loading move as the culture variant.
        /// </summary>
        private void Client_RenderCompleted(object sender, RenderCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(new ExceptionDetailBase() { Message = e.Error.Message });
                return;
            }

            if (this.State == DocumentState.Disposed)
                return;

            if (this.State != DocumentState.Rendering)
            {
                throw new InvalidOperationException();
            }
            if (e.ReportError == null)
            {
                this.State = DocumentState.Loading;

                this.Document = new Document();
                this.PrintDocument = new _PrintDocument();

                this.ViewManager.SetViewModel(new DocumentLoaderModel(this.ViewManager), false);

                Client.GetDocumentInfoAsync(e.Result, Thread.CurrentThread.CurrentUICulture.Name);
            }
            else
            {
                HandleError(e.ReportError);
            }
        }

        /// <summary>
        /// Обрабатывает ошибку, полученную от сервера.
        /// </summary>
        /// <param name="exc">Описание ошибки.</param>
        internal void HandleError(ExceptionDetailBase exc)
        {
            // Any error moves State to Error, which lets a later ReceiveExecutionInfo start a
            // render again.
            this.State = DocumentState.Error;
            var eventArgs = new ReportErrorEventArgs()
                {
                    Exception = exc,
                    Handled = false,
                    ViewModel = null
                };
            var args = new ServerExceptionEventArgs()
                {
                    Exception = exc,
                    Handled = false
                };
            // These four kinds mean the server execution is gone or unusable. The HandlingError
            // subscriber sees them first and may mark them handled to suppress the viewer's error
            // display.
            if (exc is ExecutionOutOfCacheExceptionDetail
                || exc is NoCachedDocumentExceptionDetail
                || exc is ExecutionNotFoundExceptionDetail
                || exc is ServiceTypeNotFoundExceptionDetail)
            {
                if (this.HandlingError != null)
                    this.HandlingError(this, args);
            }
            if (!args.Handled)
            {
                // The viewer's ReportError event comes second; a handler can set Handled or supply
                // its own ViewModel.
                this.ViewManager.GetService<IReportViewer>().RaiseReportError(eventArgs);
                if (!eventArgs.Handled)
                {
                    string message = this.ViewManager.LocalizationManager.ServerErrorText;
                    // Simple mode shows the generic text, the expired text for a missing
                    // execution, or the server's own message for processing errors. Full mode
                    // shows the whole message chain. Any other mode keeps the generic text.
                    switch (this.ViewManager.GetService<IReportViewer>().DebugMode)
                    {
                        case Utils.DebugModeEnum.Simple:
                            if (exc is ExecutionNotFoundExceptionDetail)
                            {
                                message = this.ViewManager.LocalizationManager.DocumentIsExpiredErrorText;
                            }
                            else if (exc is ProcessingExceptionDetail)
                            {
                                message = exc.Message;
                            }
                            break;
                        case Utils.DebugModeEnum.Full:
                            message = this.AssemblyMessage(exc);
                            break;
                        default:
                            break;
                    }
                    ExceptionDetailBase newExc = new ExceptionDetailBase
                    {
                        InnerException = exc,
                        Message = message
                    };
                    // The original error is kept as InnerException of the displayed one. A
                    // ViewModel supplied by a ReportError handler takes precedence over the
                    // default error view.
                    this.ViewManager.SetViewModel(eventArgs.ViewModel ?? new ErrorModel(this.ViewManager, newExc), false);
                }
            }
        }

        private string AssemblyMessage(ExceptionDetailBase exc)
        {
            // The top message is followed by a blank line and each inner message by one line
            // break. Example: A with inner B with inner C gives A, blank line, B, C.
            StringBuilder message_builder = new StringBuilder(exc.Message + "\r\n\r\n");
            if (exc.InnerException != null)
            {
                AssemblyMessage(exc.InnerException, message_builder);
            }
            return message_builder.ToString();
        }

        /// <summary>
        /// Recursive step that appends one message per inner exception until the chain ends.
        /// </summary>
        private void AssemblyMessage(ExceptionDetailBase exc, StringBuilder message_builder)
        {
            message_builder.AppendLine(exc.Message);
            if (exc.InnerException != null)
            {
                AssemblyMessage(exc.InnerException, message_builder);
            }
        }
        #endregion

        #region implemention

        /// <summary>
        /// Открывает экспорт отчета в указанный формат.
        /// </summary>
        /// <param name="exportName">Формат экспорта.</param>
        /// <param name="navigateSettings">Настройки навигации.</param>
        public void Export(string exportName, NavigateToSettings navigateSettings)
        {
            // Builds ResourceServiceUrl + "/Rest/Export" with the execution id, report name and
            // format as query values, then navigates there with the given settings. Needs a loaded
            // execution.
            string url = String.Format(ResourceServiceUrl + "/Rest/Export?id={0}&documentName={1}&format={2}",
                CurrentExecutionInfo.ExecutionID, CurrentExecutionInfo.ReportName, exportName);
            NavigationHelper.Navigate(new Uri(url), navigateSettings);
        }

        /// <summary>
        /// Открывает отчет для печати.
        /// </summary>
        /// <param name="navigateToSettings">Настройки навигации.</param>
        public void Print(NavigateToSettings navigateToSettings)
        {
            // Same scheme as Export, using the Print endpoint and no format.
            string url = String.Format(ResourceServiceUrl + "/Rest/Print?id={0}&documentName={1}",
                CurrentExecutionInfo.ExecutionID, CurrentExecutionInfo.ReportName);
            NavigationHelper.Navigate(new Uri(url), navigateToSettings);
        }

        /// <summary>
        /// One instance per font download. The constructor starts the request, and the instance
        /// keeps the family name and callback until the response arrives.
        /// </summary>
        class FontSourceQuery
        {
            Action<string, byte[]> callback;
            string fontFamily;

            private FontSourceQuery(string fontFamily, string resourceServiceUrl, Action<string, byte[]> callback)
            {
                this.fontFamily = fontFamily;
                this.callback = callback;
                // The font family is placed in the resourceKey query value of the GetFont
                // endpoint.
                Uri currentUrl = new Uri(String.Format(resourceServiceUrl + "/Rest/GetFont?resourceKey={0}", fontFamily));
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(currentUrl);
                req.Method = "GET";
                req.BeginGetResponse(new AsyncCallback(ResponseProceed), req);
            }

            /// <summary>
            /// A null callback means nobody would receive the data, so no request is made.
            /// </summary>
            public static void GetFontSource(string fontFamily, string resourceServiceUrl, Action<string, byte[]> callback)
            {
                if (callback != null)
                {
                    new FontSourceQuery(fontFamily, resourceServiceUrl, callback);
                }
            }

            /// <summary>
            /// A failed response is swallowed and the callback is never called, so the requester
            /// gets no data for that font.
            /// </summary>
            private void ResponseProceed(IAsyncResult result)
            {
                var request = (HttpWebRequest)result.AsyncState;
                HttpWebResponse response = null;
                try
                {
                    response = (HttpWebResponse)request.EndGetResponse(result);
                }
                catch
                {
                    return;
                }
                Stream responseStream = response.GetResponseStream();
                BinaryReader br = new BinaryReader(responseStream);
                // Reads as many bytes as the response stream reports, then closes the response
                // before handing the bytes over.
                byte[] fontData = br.ReadBytes((int)responseStream.Length);
                response.Close();
                // Runs on whatever thread completes the asynchronous request.
                callback(fontFamily, fontData);
            }

        }

        /// <summary>
        /// Reads ResourceServiceUrl at the moment of each request, so it uses whatever value the
        /// load sequence has set by then.
        /// </summary>
        private void OnGetFontSource(string fontFamily, Action<string, byte[]> callback)
        {
            FontSourceQuery.GetFontSource(fontFamily, ResourceServiceUrl, callback);
        }

        #region Search And Bookmarks Navigate

        /// <summary>
        /// Last search result, used as the starting point of the next search unless fromBeginning
        /// is set.
        /// </summary>
        private SearchResult _searchResult = new SearchResult() { TextFound = false };
        public SearchResult SearchResult 
        { 
            get { return _searchResult; }
            set { _searchResult = value; }
        }

        /// <summary>
        /// Set true when a search ends without a hit and false when one is found.
        /// </summary>
        private bool _textNotFound = true;
        public bool TextNotFound
        {
            get
            {
                return _textNotFound;
            }
            set
            {
                _textNotFound = value;
            }
        }
        
        private bool _isSearchWathermarkVisible = true;
        public bool IsSearchWathermarkVisible 
        {
            get { return _isSearchWathermarkVisible; }
            set { _isSearchWathermarkVisible = value; }
        }

        /// <summary>
        /// Starting from the beginning means page 0, control 0 and no end page. The options are
        /// also passed as user state so an out-of-cache retry in Client_FindCompleted can resend
        /// them unchanged.
        /// </summary>
        public void Search(string text, SearchDirectionEnum direction, bool fromBeginning)
        {
            this.ViewManager.GetService<IReportViewer>().StartWaiting();
            SearchResult start = _searchResult;
            if (fromBeginning)
            {
                start = new SearchResult() { ControlIndex = 0, PageIndex = 0, EndPageIndex = -1 };
            }
            FindOptions options = new FindOptions() { Direction = direction, FindText = text, StartLocation = start, FromBegining = fromBeginning };
            Client.FindAsync(ExecutionInfo.ExecutionID, Thread.CurrentThread.CurrentUICulture.Name, options, options);
        }

        /// <summary>
        /// True while a found hit waits for its page to load and lay out; PageContent_SizeChanged
        /// completes it and clears the flag.
        /// </summary>
        private bool _needSearchComplete = false;
        /// <summary>
        /// Deferred end of a search whose page was not loaded. It replays the saved old and new
        /// results, then unhooks itself from the Grid.
        /// </summary>
        private void PageContent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (_needSearchComplete)
            {
                _searchResult = _newSearchResult;
                RememberSearchHistory(_oldSearchResult);
                this.ViewManager.ViewModel.MakeClientSideSearch(_oldSearchResult, _newSearchResult);
                this.ViewManager.ViewModel.ShowSearchResult(_newSearchResult.Region);
                this.ViewManager.GetService<IReportViewer>().StopWaiting();
                _needSearchComplete = false;
            }
            ((Grid)sender).SizeChanged -= PageContent_SizeChanged;
        }

        /// <summary>
        /// On a transport error waiting stops before the error view is shown. The out-of-cache full
        /// request here does not carry DPI values.
        /// </summary>
        private void Client_FindCompleted(object sender, FindCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.ViewManager.GetService<IReportViewer>().StopWaiting();
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (e.ReportError != null
                && e.ReportError is ExecutionOutOfCacheExceptionDetail)
            {
                string acceptLanguage = Thread.CurrentThread.CurrentUICulture.Name;

                Client.FindFullRequestAsync(new FullRequestParameters()
                {
                    ReportName = this.CurrentExecutionInfo.ReportName,
                    HistoryId = this.CurrentExecutionInfo.HistoryID,
                    UserLanguage = acceptLanguage,
                    DataSourceCredentials = credentialsCollection,
                    ReportParameterValues = GetSSRSParameters(parametersCollection, acceptLanguage),
                    ParametersLanguage = this.parametersLanguage,
                    Culture = SSRSRenderingCulture,
                    XamlTargetClient = XamlClientName
                }, (FindOptions)e.UserState);
                return;
            }
            if (e.ReportError == null)
            {
                this.OnSearchCompleted(e.Result);
            }
            else
            {
                HandleError(e.ReportError);
            }
        }

        /// <summary>
        /// Full-request search completion, handled the same way as the plain one.
        /// </summary>
        private void Client_FindFullRequestCompleted(object sender, FindFullRequestCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.ViewManager.GetService<IReportViewer>().StopWaiting();
                HandleError(new ExceptionDetailBase() { Message = e.Error.ToString() });
                return;
            }
            if (e.ReportError == null)
            {
                this.OnSearchCompleted(e.Result);
            }
            else
            {
                HandleError(e.ReportError);
            }
        }

        /// <summary>
        /// Snapshots of the new and previous hit for the deferred completion in
        /// PageContent_SizeChanged.
        /// </summary>
        private SearchResult _newSearchResult = null;
        private SearchResult _oldSearchResult = null;

        /// <summary>
        /// The previous hit is kept because client-side matching and history need both the old and
        /// the new result.
        /// </summary>
        private void OnSearchCompleted(SearchResult searchResult)
        {
            SearchResult oldSearchResult = _searchResult;
            _searchResult = searchResult;

            if (_searchResult == null || !_searchResult.TextFound)
            {
                // A client-side search that found nothing and was not started from the beginning
                // moves on to the neighbouring page, restarting from the first page when going
                // down.
                if (_searchResult != null && _searchResult.SearchType == SearchTypeEnum.ClientSideNoChecking
                    && !_searchResult.FromBegining)
                {
                    SearchPrevNext(oldSearchResult, true);
                    return;
                }
                TextNotFound = true;
                this.ViewManager.PrintNotFound();
                this.ViewManager.ViewModel.ResetSearchResult();
                this.ViewManager.GetService<IReportViewer>().StopWaiting();
                return;
            }
            
            TextNotFound = false;
            if (_searchResult.SearchType == SearchTypeEnum.ClientSideNoChecking)
            {
                // The hit's page is not loaded: navigate to it and save both results so the
                // SizeChanged hook can finish the search once it is laid out.
                if (!this.Document.Pages[_searchResult.PageIndex].IsLoaded)
                {
                    this.ViewManager.ViewModel.PageNumber = _searchResult.Region.PageNumber;
                    _needSearchComplete = true;
                    _newSearchResult = _searchResult;
                    _oldSearchResult = oldSearchResult;
                }
                if (this.ViewManager.ViewModel.PageNumber != _searchResult.Region.PageNumber)
                {
                    this.ViewManager.ViewModel.PageNumber = _searchResult.Region.PageNumber;
                }

                // When the client-side search cannot place the hit, the next page is tried if
                // there is a previous result and the search is not from the beginning; otherwise
                // it ends as not found.
                if (!this.ViewManager.ViewModel.MakeClientSideSearch(oldSearchResult, _searchResult))
                {
                    if (oldSearchResult != null && !_searchResult.FromBegining)
                    {
                        SearchPrevNext(oldSearchResult, false);
                    }
                    else
                    {
                        TextNotFound = true;
                        this.ViewManager.PrintNotFound();
                        this.ViewManager.ViewModel.ResetSearchResult();
                        this.ViewManager.GetService<IReportViewer>().StopWaiting();
                        return;
                    }
                }
            }
            // History is recorded before showing the hit so the view before the jump can be
            // restored.
            RememberSearchHistory(oldSearchResult);
            this.ViewManager.ViewModel.ShowSearchResult(_searchResult.Region);
            this.ViewManager.GetService<IReportViewer>().StopWaiting();
        }

        /// <summary>
        /// Repeats the last search with the same text, direction and from-beginning flag, starting
        /// on the page chosen by GetNewSearchResult.
        /// </summary>
        private void SearchPrevNext(SearchResult oldSearchResult, bool needRestart)
        {
            FindOptions options = new FindOptions() { Direction = _searchResult.Direction, FindText = _searchResult.FindText, StartLocation = GetNewSearchResult(oldSearchResult, needRestart), FromBegining = _searchResult.FromBegining };
            Client.FindAsync(ExecutionInfo.ExecutionID, Thread.CurrentThread.CurrentUICulture.Name, options, options);
        }

        /// <summary>
        /// A view is pushed onto history only when the hit moves to another control (client-side
        /// type) or another ControlIndex (Shooter type), so repeated hits in one control add no
        /// entries.
        /// </summary>
        private void RememberSearchHistory(SearchResult oldSearchResult)
        {
            if (_searchResult.SearchType == SearchTypeEnum.ClientSideNoChecking)
            {
                if (oldSearchResult == null || oldSearchResult.ClientSideControl != null && oldSearchResult.ClientSideControl != _searchResult.ClientSideControl)
                {
                    this.ViewManager.RememberViewModel();
                }
            }
            else if (_searchResult.SearchType == SearchTypeEnum.Shooter)
            {
                if (oldSearchResult == null || oldSearchResult.ControlIndex != _searchResult.ControlIndex)
                {
                    this.ViewManager.RememberViewModel();
                }
            }
        }

        /// <summary>
        /// Down: next page, wrapping to 0 after the last page or on restart, with no end page. Up:
        /// previous page, wrapping to the last, with EndPageIndex on that same page. Example with 5
        /// pages: Down from 4 gives 0, Up from 0 gives 4.
        /// </summary>
        private SearchResult GetNewSearchResult(SearchResult oldSearchResult, bool needRestart)
        {
            int newPageNumber;
            if (_searchResult.Direction == SearchDirectionEnum.Down)
            {
                newPageNumber = (needRestart || oldSearchResult.PageIndex == this.Document.Pages.Count - 1)
                    ? 0 : oldSearchResult.PageIndex + 1;
                return new SearchResult() { SearchType = oldSearchResult.SearchType, FindText = oldSearchResult.FindText, Direction = oldSearchResult.Direction, PageIndex = newPageNumber, EndPageIndex = -1, ClientSideControl = oldSearchResult.ClientSideControl };
            }
            newPageNumber = oldSearchResult.PageIndex == 0 ? this.Document.Pages.Count - 1 : oldSearchResult.PageIndex - 1;
            return new SearchResult() { SearchType = oldSearchResult.SearchType, FindText = oldSearchResult.FindText, Direction = oldSearchResult.Direction, PageIndex = newPageNumber, EndPageIndex = newPageNumber, ClientSideControl = oldSearchResult.ClientSideControl };
        }

        /// <summary>
        /// An unknown label does nothing. The stored page index is zero-based, and the region built
        /// from it is one-based.
        /// </summary>
        internal void NavigateToBookmark(string bookmarkLabel)
        {
            if (BookmarkDictionary.ContainsKey(bookmarkLabel.ToUpper()))
            {
                int pageNumber = BookmarkDictionary[bookmarkLabel.ToUpper()];
                ReportRegion reportRegion = new ReportRegion(pageNumber + 1, new Rect());
                this.ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                // A loaded page is searched now. If the label is not found yet, the search is
                // repeated once on the page's next size change.
                if (this.Document.Pages[pageNumber].IsLoaded)
                {
                    this.ViewManager.ViewModel.PageNumber = reportRegion.PageNumber;
                    if (this.ViewManager.ViewModel.MakeClientSideSearchBookmark(bookmarkLabel, ref reportRegion))
                    {
                        this.ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                    }
                    else
                    {
                        EventHandler handler = null;
                        handler = (sender, e) =>
                        {
                            this.Document.Pages[pageNumber].SizeChanged -= handler;
                            if (this.ViewManager.ViewModel.MakeClientSideSearchBookmark(bookmarkLabel, ref reportRegion))
                            {
                                this.ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                            }
                        };
                        this.Document.Pages[pageNumber].SizeChanged += handler;
                    }
                }
                else
                {
                    // For an unloaded page the handler is attached before LoadPage, so the size
                    // change caused by the load cannot be missed.
                    EventHandler handler = null;
                    handler = (sender, e) =>
                    {
                        this.Document.Pages[pageNumber].SizeChanged -= handler;
                        if (this.ViewManager.ViewModel.MakeClientSideSearchBookmark(bookmarkLabel, ref reportRegion))
                        {
                            this.ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                        }
                    };
                    this.Document.Pages[pageNumber].SizeChanged += handler;

                    this.LoadPage(pageNumber);
                }
            }
        }

        /// <summary>
        /// The region's page number is one-based. A loaded page scrolls at once; otherwise the
        /// scroll waits for the page's Loaded event, which the handler then leaves.
        /// </summary>
        internal void NavigateToPageFromThumbnail(ReportRegion reportRegion)
        {
            if (this.Document.Pages[reportRegion.PageNumber - 1].IsLoaded)
            {
                this.ViewManager.RememberViewModel();
                this.ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                return;
            }
            EventHandler handler = null;
            handler = (sender, e) =>
            {
                this.Document.Pages[reportRegion.PageNumber - 1].Loaded -= handler;
                this.ViewManager.RememberViewModel();
                this.ViewManager.ViewModel.EnsureVisible(reportRegion, true);
            };
            this.Document.Pages[reportRegion.PageNumber - 1].Loaded += handler;
            this.LoadPage(reportRegion.PageNumber - 1);
        }


        /// <summary>
        /// Scrolls to the page first, then refines the position to the label once the page is
        /// searched, recording history only when the label is found.
        /// </summary>
        internal void NavigateToDocumentMapLabel(string searchElementId, ReportRegion reportRegion)
        {
            this.ViewManager.ViewModel.EnsureVisible(reportRegion, true);
            if (this.Document.Pages[reportRegion.PageNumber - 1].IsLoaded)
            {
                if (this.ViewManager.ViewModel.MakeClientSearchDocumentMapLabel(searchElementId, ref reportRegion))
                {
                    this.ViewManager.RememberViewModel();
                    this.ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                }
            }
            else
            {
                // The label search for an unloaded page waits for the page's first size change,
                // and the handler removes itself.
                EventHandler handler = null;
                handler = (sender, e) =>
                {
                    this.Document.Pages[reportRegion.PageNumber - 1].SizeChanged -= handler;
                    if (this.ViewManager.ViewModel.MakeClientSearchDocumentMapLabel(searchElementId, ref reportRegion))
                    {
                        this.ViewManager.RememberViewModel();

                        this.ViewManager.ViewModel.EnsureVisible(reportRegion, true);
                    }
                };
                this.Document.Pages[reportRegion.PageNumber - 1].SizeChanged += handler;
                this.LoadPage(reportRegion.PageNumber - 1);
            }
        }
        #endregion

        /// <summary>
        /// Hit-tests the current page first, then pages further out, alternating before and after.
        /// Example: page 3 of 5 gives index 2, then 1 and 3, then 0. It stops at the first page
        /// that yields any element.
        /// </summary>
        public IEnumerable<UIElement> FindElementsInHostCoordinates(Point point)
        {
            List<UIElement> resultList = new List<UIElement>();
            var pageIndex = this.ViewManager.ViewModel.PageNumber;
            // The view model's page number is one-based; 0 is left as index 0.
            if (pageIndex != 0)
            {
                pageIndex--;
            }
            AddFindElement(point, resultList, pageIndex);
            if (resultList.Count == 0 && this.Document != null && this.Document.Pages != null)
            {
                int maxCount = this.Document.Pages.Count;
                int maxDelta = Math.Max(pageIndex, maxCount - pageIndex);
                for (int delta = 1; delta <= maxDelta; delta++)
                {
                    if ((pageIndex - delta) >= 0)
                        AddFindElement(point, resultList, pageIndex - delta);
                    if ((resultList.Count == 0) && ((pageIndex + delta) < maxCount))
                        AddFindElement(point, resultList, pageIndex + delta);
                    if (resultList.Count != 0)
                        break;
                }
            }
            return resultList;
        }

        /// <summary>
        /// Only loaded pages inside the page list are hit-tested; pageNumber here is a zero-based
        /// index.
        /// </summary>
        private void AddFindElement(Point point, List<UIElement> list, int pageNumber)
        {
            if (this.Document != null && pageNumber < this.Document.Pages.Count && this.Document.Pages[pageNumber].IsLoaded)
            {
                list.AddRange(
                    VisualTreeHelperUtils.FindElementsInHostCoordinates(
                        point,
                        this.Document.Pages[pageNumber].PageContent));
            }
        }
        #endregion

        /// <summary>
        /// The callback travels as user state, so each export reply reaches the caller that asked
        /// for it.
        /// </summary>
        public void ExportToStream(string format, NavigateToSettings navigateToSettings, Action<ExportResult> callBack)
        {
            Client.ExportToStreamAsync(CurrentExecutionInfo.ExecutionID, CurrentExecutionInfo.ReportName, format, callBack);
        }

        /// <summary>
        /// The callback gets the data, error, file name and MIME type together, so the caller must
        /// check the error itself.
        /// </summary>
        private void Client_ExportStreamCompleted(object sender, ExportToStreamCompletedEventArgs e)
        {
            (e.UserState as Action<ExportResult>).Invoke(new ExportResult(e.Result, e.Error, e.FileName, e.MimeType));
        }


        /// <summary>
        /// Wraps the current execution's parameters using the language that execution was created
        /// with.
        /// </summary>
        internal List<StoredReportParameter> GetParameters()
        {
            return CurrentExecutionInfo.Parameters.Select(
                x => new StoredReportParameter(x, CurrentExecutionInfo.AcceptLanguage)).ToList();
        }

        /// <summary>
        /// An execution's parameters with their values parsed in the given culture.
        /// </summary>
        internal List<StoredReportParameter> GetStoredReportParametersList(IEnumerable<ReportParameter> parameters, string culture)
        {
            // Calls that pass an ObservableCollection bind to the static overload; this one takes
            // any other sequence of parameters.
            return parameters.Select(x => new StoredReportParameter(x, culture)).ToList();
        }
    }
}
