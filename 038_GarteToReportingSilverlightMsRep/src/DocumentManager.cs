/*
 * Drives one report from the report service through loading, prompting, rendering and paging, and
 * runs text search and font downloads against the same service. A load method builds a
 * ReportServiceClient, wires its completion handlers and starts the request. Each execution reply
 * comes back through ReceiveExecutionInfo, which either asks for credentials or parameters or
 * starts rendering. The State property tracks the sequence Init, ParameterDefining, Rendering,
 * Loading and Loaded: the render and document-info handlers throw if a reply arrives in an
 * unexpected state and drop it once Dispose has set Disposed. Pages are fetched one at a time on
 * demand, with a second client filling the print copy of the document, and failures go through
 * HandleError, which lets the viewer handle them before an error view is shown.
 */
namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Resources;
    using System.ServiceModel;
    using System.Windows;
    using System.ServiceModel.Channels;
    using Fonts;
    using MsReporting.Client.Utils;
    using MsReporting.Client.ReportService;

    internal class DocumentManager
    {
        /// <summary>
        /// Used when there is no parent execution; ExecutionInfo then stays null until the first
        /// execution reply arrives while State is Init.
        /// </summary>
        internal DocumentManager(ViewManager viewManager): this(viewManager, null){}
        /// <summary>
        /// Last position returned by the service's find. It starts as not found, so a first Search
        /// without fromBeginning sends this not-found location as its start point.
        /// </summary>
        private SearchResult _searchResult = new SearchResult { TextFound = false };
        /// <summary>
        /// Starts true, so nothing counts as found before the first search reply.
        /// </summary>
        private bool _textNotFound = true;
        /// <summary>
        /// Passing executionInfo matters for drillthrough, because LoadDrillthroughTargetDocument
        /// reads its ExecutionID as the parent execution. The font manager is handed
        /// OnGetFontSource, which uses whichever Client a load method has created.
        /// </summary>
        internal DocumentManager(ViewManager viewManager, ReportExecutionInfo executionInfo)
        {
            this.viewManager = viewManager;
            this.State = DocumentState.Init;
            this.ExecutionInfo = executionInfo;
            this.ViewManager.SetViewModel(new DocumentInitializerModel(this.ViewManager));
            this.fontsManager = FontsManager.GetInstance(this.OnGetFontSource);
        }
        #region Properties

        public ViewManager ViewManager
        {
            get { return this.viewManager; }
            private set { this.viewManager = value; }
        }

        /// <summary>
        /// Screen copy of the rendered report; each successful render replaces it with a new, empty
        /// Document before the pages are added.
        /// </summary>
        public Document Document { get; private set; }

        /// <summary>
        /// Print copy built alongside Document with the same page sizes and title; its page XAML is
        /// filled only through PrintClient.
        /// </summary>
        public _PrintDocument PrintDocument { get; private set; }

        /// <summary>
        /// Execution from the latest service reply. It changes on parameter, credential and
        /// drillthrough replies, and render, page, export and print requests use its ID.
        /// </summary>
        public ReportExecutionInfo CurrentExecutionInfo { get; private set; }

        /// <summary>
        /// Root execution of this document, set by the constructor or by any execution reply
        /// received while State is Init. Sort, Search and drillthrough use its ID rather than the
        /// current one.
        /// </summary>
        public ReportExecutionInfo ExecutionInfo { get; private set; }

        public FontsManager FontsManager
        {
            get { return this.fontsManager; }
        }

        /// <summary>
        /// Handlers compare this to decide whether a reply is expected (Rendering before a render
        /// completes, Loading before document info arrives) or should be dropped (Disposed).
        /// </summary>
        public DocumentState State { get; set; }

        private ReportServiceClient Client { get; set; }

        /// <summary>
        /// Separate client used only for print page requests, so its completions fill PrintDocument
        /// and never Document.
        /// </summary>
        private ReportServiceClient PrintClient
        {
            get; set;
        }

        /// <summary>
        /// Created on first access and then reused. Every timeout is ten minutes, and the
        /// received-message limit is raised to Int32.MaxValue so that large responses are not
        /// rejected by the binding's much smaller default.
        /// </summary>
        private ReportServiceResourcesClient ResourcesClient
        {
            get
            {
                if (this.resourcesClient == null)
                {
                    var binding = new BasicHttpBinding();
                    binding.ReceiveTimeout = new TimeSpan(0,10,0);
                    binding.SendTimeout = new TimeSpan(0, 10, 0);
                    binding.OpenTimeout = new TimeSpan(0, 10, 0);
                    binding.CloseTimeout = new TimeSpan(0, 10, 0);
                    binding.MaxReceivedMessageSize = 2147483647;
                    var url = this.ViewManager.GetService<IReportViewer>().ServiceUrl;
                    var endpoint = new EndpointAddress(url);
                    this.resourcesClient = new ReportServiceResourcesClient(binding, endpoint);
                }

                return this.resourcesClient;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts a fresh report load and is only valid in Init. The export formats request and the
        /// report load are sent back to back, so their replies may arrive in either order. For an
        /// https service URL a BasicHttpBinding is switched to transport security before any client
        /// is built, and the same binding object is shared by Client and PrintClient.
        /// </summary>
        public void LoadDocument(string reportName, List<Parameter> parameters, Binding binding)
        {
            if (this.State != DocumentState.Init)
                throw new InvalidOperationException();
            
            var endpoint = new EndpointAddress(this.ViewManager.GetService<IReportViewer>().ServiceUrl);
            if (ViewManager.GetService<IReportViewer>().ServiceUrl.StartsWith("https://") && binding is BasicHttpBinding)
                ((BasicHttpBinding) binding).Security.Mode = BasicHttpSecurityMode.Transport;
            this.Client = new ReportServiceClient(binding, endpoint);
            // All completion handlers are attached before the first async call, so every reply has
            // a handler when it arrives.
            this.Client.ListExportsFormatsCompleted += this.Client_ListExportsFormatsCompleted;
            this.Client.SortCompleted += this.Client_SortCompleted;
            this.Client.LoadReportCompleted += this.Client_LoadReportCompleted;
            this.Client.RenderCompleted += this.Client_RenderCompleted;
            this.Client.SetDataSourcesCredentialsCompleted += this.Client_SetDataSourcesCredentialsCompleted;
            this.Client.SetParametersCompleted += this.Client_SetParametersCompleted;
            this.Client.GetDocumentInfoCompleted += this.Client_GetDocumentInfoCompleted;
            this.Client.GetPageInfoCompleted += this.Client_GetPageInfoCompleted;
            this.Client.FindCompleted += this.Client_FindCompleted;
            this.Client.LoadDrillthroughTargetCompleted += this.Client_LoadDrillthroughTargetCompleted;
            this.Client.ListExportsFormatsAsync();
            this.Client.LoadReportAsync(reportName, parameters);
            // Only page info completions are wired on the print client, because it is used for
            // nothing else.
            this.PrintClient = new ReportServiceClient(binding, endpoint);
            this.PrintClient.GetPageInfoCompleted += PrintClient_GetPageInfoCompleted;
        }

        /// <summary>
        /// Same setup as LoadDocument, but the execution comes from the service's drillthrough call
        /// against the parent execution passed to the constructor, so ExecutionInfo must be
        /// non-null. Export formats are not requested on this path.
        /// </summary>
        public void LoadDrillthroughTargetDocument(string reportName, Binding binding)
        {
            if (this.State != DocumentState.Init)
                throw new InvalidOperationException();

            if (ViewManager.GetService<IReportViewer>().ServiceUrl.StartsWith("https://") && binding is BasicHttpBinding)
                ((BasicHttpBinding)binding).Security.Mode = BasicHttpSecurityMode.Transport;
            var endpoint = new EndpointAddress(this.ViewManager.GetService<IReportViewer>().ServiceUrl);
            this.Client = new ReportServiceClient(binding, endpoint);
            this.Client.ListExportsFormatsCompleted += this.Client_ListExportsFormatsCompleted;
            this.Client.SortCompleted += this.Client_SortCompleted;
            this.Client.LoadReportCompleted += this.Client_LoadReportCompleted;
            this.Client.RenderCompleted += this.Client_RenderCompleted;
            this.Client.SetDataSourcesCredentialsCompleted += this.Client_SetDataSourcesCredentialsCompleted;
            this.Client.SetParametersCompleted += this.Client_SetParametersCompleted;
            this.Client.GetDocumentInfoCompleted += this.Client_GetDocumentInfoCompleted;
            this.Client.GetPageInfoCompleted += this.Client_GetPageInfoCompleted;
            this.Client.FindCompleted += this.Client_FindCompleted;
            this.Client.LoadDrillthroughTargetCompleted += this.Client_LoadDrillthroughTargetCompleted;
            this.Client.LoadDrillthroughTargetAsync(this.ExecutionInfo.ExecutionID, reportName);
            this.PrintClient = new ReportServiceClient(binding, endpoint);
            this.PrintClient.GetPageInfoCompleted += PrintClient_GetPageInfoCompleted;
        }

        /// <summary>
        /// sortParams is an item ID, optionally followed by ';' and a direction. For example,
        /// "col1;Descending" sorts col1 descending, while "col1" alone sends None. After a
        /// server-side result, the waiting indicator is stopped by Client_SortCompleted.
        /// </summary>
        public void Sort(string sortParams)
        {
            this.ViewManager.GetService<IReportViewer>().StartWaiting();
            var splittedSortParams = sortParams.Split(';');
            this.Client.SortAsync(ExecutionInfo.ExecutionID, splittedSortParams[0], splittedSortParams.Length == 1 ? SortDirectionEnum.None : this.GetSortDirectionEnum(splittedSortParams[1]));
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so any other text, such as "ascending", maps to
        /// None.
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
        /// A successful sort is shown by re-rendering the current execution, which rebuilds
        /// Document and its pages from scratch.
        /// </summary>
        private void Client_SortCompleted(object sender, SortCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.ToString() });
                return;
            }

            if (e.reportError != null)
            {
                HandleError(e.reportError);
            }
            else
            {
                this.RenderCurrentReport();
            }
            this.ViewManager.GetService<IReportViewer>().StopWaiting();
        }

        /// <summary>
        /// Parameter and credential replies return an updated execution and re-enter the same
        /// decision path as the initial load.
        /// </summary>
        private void Client_SetParametersCompleted(object sender, SetParametersCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.ToString() });
                return;
            }
            this.ReceiveExecutionInfo(e.Result, e.ReportError);
        }

        private void Client_SetDataSourcesCredentialsCompleted(object sender, SetDataSourcesCredentialsCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.ToString() });
                return;
            }
            this.ReceiveExecutionInfo(e.Result, e.ReportError);
        }

        /// <summary>
        /// A transport failure here is dropped without an error view, so the viewer's export list
        /// is never set.
        /// </summary>
        private void Client_ListExportsFormatsCompleted(object sender, ListExportsFormatsCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                return;
            }
            var res = e.Result;
            this.ViewManager.GetService<IReportViewer>().SetExportsList(new List<ExportsEnum>(res));
        }

        private void Client_LoadDrillthroughTargetCompleted(object sender, LoadDrillthroughTargetCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.ToString() });
                return;
            }
            this.ReceiveExecutionInfo(e.Result, e.ReportError);
        }

        /// <summary>
        /// e.UserState is passed on as client-supplied parameters. When it is not a
        /// List&lt;Parameter&gt;, the cast yields null and the parameter auto-submit step is
        /// skipped.
        /// </summary>
        private void Client_LoadReportCompleted(object sender, LoadReportCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase {Message = e.Error.ToString()});
                return;
            }
            this.ReceiveExecutionInfo(e.Result, e.ReportError, e.UserState as List<Parameter>);
        }


        /// <summary>
        /// The overloads chain downward: a server-reported error goes straight to HandleError;
        /// otherwise the execution is processed with or without client parameters.
        /// </summary>
        private void ReceiveExecutionInfo(ReportExecutionInfo exectionInfo, ExceptionDetailBase exceptionDetailBase)
        {
            this.ReceiveExecutionInfo(exectionInfo, exceptionDetailBase, null);
        }

        private void ReceiveExecutionInfo(ReportExecutionInfo exectionInfo, ExceptionDetailBase exceptionDetailBase, List<Parameter> parameters)
        {
            if (exceptionDetailBase != null)
            {
                this.HandleError(exceptionDetailBase);
                return;
            }
            this.ReceiveExecutionInfo(exectionInfo, parameters);
        }

        /// <summary>
        /// Decides the next step for a returned execution. When processing is needed, the order is:
        /// auto-submit client parameters, then ask for credentials, then ask for required
        /// parameters, else show the optional parameters and render. On that last branch rendering
        /// is skipped while the parameter panel is open (ParameterDefining), so the user's own
        /// submit drives it.
        /// </summary>
        internal void ReceiveExecutionInfo(ReportExecutionInfo exectionInfo, List<Parameter> parameters)
        {
            this.CurrentExecutionInfo = exectionInfo;
            // While State is Init, each reply also replaces the root execution. Once prompting or
            // rendering has begun, only CurrentExecutionInfo changes.
            if (this.State == DocumentState.Init)
                this.ExecutionInfo = this.CurrentExecutionInfo;
            if (this.CurrentExecutionInfo.NeedProcessing)
            {
                // Client parameters are matched to the server's list by exact name, in the
                // server's order. Names the server does not list are dropped, and repeated names
                // all pass through. For example, server parameters A and B with client values A=1,
                // C=3, A=2 send A="1" and A="2". The reply re-enters without client parameters, so
                // this branch runs once per load.
                if (this.CurrentExecutionInfo.ParametersRequired && parameters != null && parameters.Count > 0)
                {
                    var reportParameterValues = new List<ReportParameterValue>();

                    foreach (var reportParameter in this.CurrentExecutionInfo.Parameters)
                    {
                        // Copied to a local so that the query's lambda compares against this
                        // iteration's parameter.
                        var reportParameter1 = reportParameter;
                        var values = parameters.Where(p => p.Name == reportParameter1.Name).
                            Select(p => new ReportParameterValue { Name = p.Name, Value = p.Value.ToString() }).ToList();
                        reportParameterValues.AddRange(values);
                    }

                    this.SetParameters(reportParameterValues, DocumentState.Init);
                    return;
                }
                // Credentials are asked for before parameters. The switch to ParameterDefining and
                // the empty view happen only on the first prompt, so repeated prompts do not
                // rebuild the view.
                if (this.CurrentExecutionInfo.CredentialsRequired)
                {
                    if (this.State != DocumentState.ParameterDefining)
                    {
                        this.State = DocumentState.ParameterDefining;
                        this.ViewManager.SetViewModel(new EmptyModel(this.ViewManager));
                    }
                    var dataSources = this.CurrentExecutionInfo.DataSourcePrompts;
                    // need becomes true as soon as one prompted data source has no credential
                    // stored in CredentialsManager. For example, with sources X and Y where only X
                    // is stored, need is true. The viewer receives the full list either way.
                    var need = false;
                    foreach (var src in dataSources)
                    {
                        if (CredentialsManager.Instance.GetCredential(src.Name) == null)
                        {
                            need = true;
                            break;
                        }
                    }
                    this.ViewManager.GetService<IReportViewer>().SetCredentials(new List<ReportDataSource>(dataSources),need);
                }
                else if (this.CurrentExecutionInfo.ParametersRequired)
                {
                    if (this.State != DocumentState.ParameterDefining)
                    {
                        this.State = DocumentState.ParameterDefining;
                        this.ViewManager.SetViewModel(new EmptyModel(this.ViewManager));
                    }
                    var reportParameters = this.CurrentExecutionInfo.Parameters;
                    this.ViewManager.GetService<IReportViewer>().SetParameters(new List<ReportParameter>(reportParameters), true);
                }
                else
                {
                    // Parameters exist but none is required. They are shown as optional, and
                    // rendering starts unless the user is already editing them.
                    var reportParameters = this.CurrentExecutionInfo.Parameters;
                    this.ViewManager.GetService<IReportViewer>().SetParameters(new List<ReportParameter>(reportParameters), false);
                    if (this.State != DocumentState.ParameterDefining)
                    {
                        this.State = DocumentState.Rendering;
                        this.ViewManager.SetViewModel(new DocumentRenderModel(this.ViewManager));
                        this.Client.RenderAsync(this.CurrentExecutionInfo.ExecutionID);
                    }
                }
            }
            else
            {
                // No processing is needed, so the execution renders immediately whatever the
                // current state, after the parameter list is shown as optional.
                var reportParameters = this.CurrentExecutionInfo.Parameters;
                this.ViewManager.GetService<IReportViewer>().SetParameters(new List<ReportParameter>(reportParameters), false);
                this.State = DocumentState.Rendering;
                this.ViewManager.SetViewModel(new DocumentRenderModel(this.ViewManager));
                this.Client.RenderAsync(this.CurrentExecutionInfo.ExecutionID);
            }
        }

        /// <summary>
        /// Re-renders the current execution. Nothing happens until an execution has been received.
        /// </summary>
        public void RenderCurrentReport()
        {
            if (this.CurrentExecutionInfo != null)
            {
                this.State = DocumentState.Rendering;
                this.ViewManager.SetViewModel(new DocumentRenderModel(this.ViewManager));
                this.Client.RenderAsync(this.CurrentExecutionInfo.ExecutionID);
            }
        }

        /// <summary>
        /// Returns to Init, so the credential reply is processed like a first load, including
        /// replacing the root execution.
        /// </summary>
        public void SetCredentials(List<ReportDataSourceCredential> credentialValues)
        {
            var l = new ObservableCollection<ReportDataSourceCredential>();
            l.AddRange(credentialValues);
            this.State = DocumentState.Init;
            this.ViewManager.SetViewModel(new DocumentInitializerModel(this.ViewManager));
            this.Client.SetDataSourcesCredentialsAsync(this.CurrentExecutionInfo.ExecutionID, l);
        }

        /// <summary>
        /// The given state is stored before the request is sent. Only Init swaps in the initializer
        /// view, so other states keep the current view while the reply is pending. The name of the
        /// current UI culture, such as "en-US", is sent with the values.
        /// </summary>
        public void SetParameters(List<ReportParameterValue> parameterValues, DocumentState state)
        {
            var l = new ObservableCollection<ReportParameterValue>();
            l.AddRange(parameterValues);
            this.State = state;
            if (state == DocumentState.Init)
            {
                this.ViewManager.SetViewModel(new DocumentInitializerModel(ViewManager));    
            }
            
            this.Client.SetParametersAsync(CurrentExecutionInfo.ExecutionID, l, CultureInfo.CurrentCulture.Name);
        }

        /// <summary>
        /// pageNumber is both the index into Document.Pages and the number sent to the service, and
        /// the reply writes its XAML into Pages[e.Result.PageNumber]. Requesting a loaded page
        /// throws, while a page already in flight is ignored, so repeated calls send one request.
        /// </summary>
        public void LoadPage(int pageNumber)
        {
            if (this.Document.Pages[pageNumber].IsLoaded)
                throw new InvalidOperationException();
            if (!this.Document.Pages[pageNumber].IsLoading)
            {
                this.Document.Pages[pageNumber].IsLoading = true;
                this.Client.GetPageInfoAsync(this.CurrentExecutionInfo.ExecutionID, pageNumber);
            }
        }

        /// <summary>
        /// Print counterpart of LoadPage against PrintDocument and PrintClient. Only IsLoading is
        /// checked here, not IsLoaded.
        /// </summary>
        internal void PrintLoadPage(int pageNumber)
        {
            if (!PrintDocument.Pages[pageNumber].IsLoading)
            {
                PrintDocument.Pages[pageNumber].IsLoading = true;
                PrintClient.GetPageInfoAsync(CurrentExecutionInfo.ExecutionID, pageNumber);
            }
        }


        /// <summary>
        /// Only marks the state. The render and document-info handlers check for Disposed and drop
        /// late replies, while clients and their subscriptions are left as they are.
        /// </summary>
        public void Dispose()
        {
            this.State = DocumentState.Disposed;
        }

        /// <summary>
        /// The page arrives as a zip package. Application.GetResourceStream extracts its "Data"
        /// entry, and that entry's text becomes the page's XAML.
        /// </summary>
        private void Client_GetPageInfoCompleted(object sender, GetPageInfoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase {Message = e.Error.ToString()});
                return;
            }
            if (e.ReportError == null)
            {
                using (Stream newPageStreamToLoad = new MemoryStream(e.Result.CompresedXamlPage))
                {
                    var streamInfo = new StreamResourceInfo(newPageStreamToLoad, null);
                    var myResourceStream = Application.GetResourceStream(streamInfo, new Uri("Data", UriKind.Relative));
                    using (var reader = new StreamReader(myResourceStream.Stream))
                    {
                        this.Document.Pages[e.Result.PageNumber].XamlContent = reader.ReadToEnd();
                    }
                }
                // If a search is waiting, a size handler is hooked onto the content of the search
                // result's page, which need not be the page just loaded, so the search finishes
                // after layout has sized that content. Only Grid content is hooked, because
                // PageContent_SizeChanged casts its sender to Grid.
                if (_needSearchComplete && Document.Pages[_searchResult.PageIndex].PageContent != null && 
                    Document.Pages[_searchResult.PageIndex].PageContent is Grid)
                {
                    Document.Pages[_searchResult.PageIndex].PageContent.SizeChanged += PageContent_SizeChanged;
                }
                this.ViewManager.GetService<IReportViewer>().RaisePageLoaded(new PageLoadedEventArgs { Document = this.Document, PageNumber = e.Result.PageNumber });
            }
        else
            {
                this.HandleError(e.ReportError);
            }
        }

        /// <summary>
        /// Fills only PrintDocument. Unlike the screen handler, it raises no page-loaded event and
        /// leaves search state alone.
        /// </summary>
        private void PrintClient_GetPageInfoCompleted(object sender, GetPageInfoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.ToString() });
                return;
            }
            if (e.ReportError == null)
            {
                using (Stream newPageStreamToLoad = new MemoryStream(e.Result.CompresedXamlPage))
                {
                    var streamInfo = new StreamResourceInfo(newPageStreamToLoad, null);
                    var myResourceStream = Application.GetResourceStream(streamInfo, new Uri("Data", UriKind.Relative));
                    using (var reader = new StreamReader(myResourceStream.Stream))
                    {
                        PrintDocument.Pages[e.Result.PageNumber].XamlContent = reader.ReadToEnd();
                    }
                }
            }
            else
            {
                this.HandleError(e.ReportError);
            }
        }

        /// <summary>
        /// Builds the page lists once the server reports page sizes. Pages are numbered from 1 but
        /// stored at list index i, so three sizes give pages 1, 2 and 3 at indexes 0, 1 and 2. Both
        /// documents get the same sizes and title, and DocumentLoaded fires before the viewer's own
        /// document-loaded notification.
        /// </summary>
        private void Client_GetDocumentInfoCompleted(object sender, GetDocumentInfoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.ToString() });
                return;
            }
            // A reply that arrives after Dispose is dropped. Any state other than Loading means
            // the call sequence was broken, so it throws.
            if (this.State != DocumentState.Disposed)
            {
                if (this.State != DocumentState.Loading)
                    throw new InvalidOperationException();
                if (e.ReportError == null)
                {
                    this.State = DocumentState.Loaded;
                    for (var i = 0; i < e.Result.PagesSizes.Count; i++)
                    {
                        this.Document.Pages.Add(new Page(this.Document, i + 1, e.Result.PagesSizes[i].width,
                                                         e.Result.PagesSizes[i].height, this.ViewManager));
                        PrintDocument.Pages.Add(new PrintPage(this.Document, i + 1, e.Result.PagesSizes[i].width,
                                                         e.Result.PagesSizes[i].height, this.ViewManager));
                    }
                    this.Document.Title = e.Result.Title;
                    this.PrintDocument.Title = e.Result.Title;
                    this.DocumentLoaded.Raise(this, EventArgs.Empty);
                    this.ViewManager.GetService<IReportViewer>().RaiseDocumentLoaded(new DocumentLoadedEventArgs { Document = this.Document });
                }
                else
                {
                    this.HandleError(e.ReportError);                    
                }
            }
        }

        /// <summary>
        /// A successful render moves to Loading and replaces both documents with empty ones before
        /// asking for document info with the render result. Pages from an earlier render are
        /// therefore never reused.
        /// </summary>
        private void Client_RenderCompleted(object sender, RenderCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.ToString() });
                return;
            }
            if (this.State != DocumentState.Disposed)
            {
                if (this.State != DocumentState.Rendering)
                    throw new InvalidOperationException();
                if (e.ReportError == null)
                {
                    this.State = DocumentState.Loading;
                    this.Document = new Document();
                    this.PrintDocument = new _PrintDocument();
                    this.ViewManager.SetViewModel(new DocumentLoaderModel(this.ViewManager));
                    this.Client.GetDocumentInfoAsync(e.Result);
                }
                else
                {
                    this.HandleError(e.ReportError);
                }

            }
        }

        /// <summary>
        /// Moves to Error and gives the viewer the first chance through RaiseReportError. If no
        /// handler sets Handled, the user sees the localized generic server error text, except for
        /// execution-not-found and processing details, which show the server's own message. The
        /// original detail is kept as InnerException. A handler may also supply its own view
        /// through ViewModel without setting Handled.
        /// </summary>
        internal void HandleError(ExceptionDetailBase exc)
        {
            this.State = DocumentState.Error;
            var e = new ReportErrorEventArgs {Exception = exc, Handled=false, ViewModel=null};
            this.ViewManager.GetService<IReportViewer>().RaiseReportError(e);
            if (!e.Handled)
            {
                var msg = this.ViewManager.LocalizationManager.ServerErrorText;
                if (exc is ExecutionNotFoundExceptionDetail)
                {
                    msg = exc.Message;
                }
                else if (exc is ProcessingExceptionDetail)
                {
                    msg = exc.Message;
                }
                var newExc = new ExceptionDetailBase { InnerException = exc, Message = msg };
                this.ViewManager.SetViewModel(e.ViewModel ?? new ErrorModel(this.ViewManager, newExc));
            }
        }

        /// <summary>
        /// Export bypasses the service client: the browser navigates to a REST address under the
        /// client's endpoint, keyed by the current execution ID and report name, with the format
        /// appended as the last query value.
        /// </summary>
        public void Export(string format)
        {
            var url = string.Format(
                this.Client.Endpoint.Address.ToString() + "/Rest/Export?id={0}&documentName={1}&format={2}", this.CurrentExecutionInfo.ExecutionID, this.CurrentExecutionInfo.ReportName, format);
            NavigationHelper.Navigate(new Uri(url));
        }

        /// <summary>
        /// Same address scheme as Export, pointed at Rest/Print and without a format value.
        /// </summary>
        public void Print()
        {
            var url = string.Format(this.Client.Endpoint.Address.ToString() + "/Rest/Print?id={0}&documentName={1}", this.CurrentExecutionInfo.ExecutionID, this.CurrentExecutionInfo.ReportName);
            NavigationHelper.Navigate(new Uri(url), true);
        }

        /// <summary>
        /// Last server find result. Search starts from it unless fromBeginning is set, and
        /// Client_FindCompleted replaces it on every successful reply.
        /// </summary>
        public SearchResult SearchResult
        {
            get
            {
                return _searchResult;
            }
            set
            {
                _searchResult = value;
            }
        }
        
        /// <summary>
        /// These three flags are set and cleared together by Client_FindCompleted. TextNotFound
        /// also decides whether a hit is shown.
        /// </summary>
        public bool TextNotFound { get { return _textNotFound; } set { _textNotFound = value; } } 
        public bool TextNotFoundMessage { get; set; }
        public bool TextNotFoundMessageSet { get; set; }

        /// <summary>
        /// Starts a server-side find with the root execution's ID. fromBeginning replaces the saved
        /// position with control 0 on page 0 and EndPageIndex -1. Otherwise the previous hit is the
        /// starting point, so repeated calls step through the matches. The waiting indicator is
        /// stopped on the find completion path.
        /// </summary>
        public void Search(string text, SearchDirectionEnum direction, bool fromBeginning)
        {
            ViewManager.GetService<IReportViewer>().StartWaiting();
            var startLocation = _searchResult;
            if (fromBeginning)
            {
                startLocation = new SearchResult { ControlIndex = 0, PageIndex = 0, EndPageIndex = -1 };
            }
            var findOptions = new FindOptions
                {
                    Direction = direction,
                    FindText = text,
                    StartLocation = startLocation,
                    FromBegining = fromBeginning
                };
            Client.FindAsync(ExecutionInfo.ExecutionID, findOptions);
        }

        /// <summary>
        /// Finishes a search that had to wait for its page. Once the hooked Grid reports a size,
        /// the pending result becomes current, history is recorded, the client-side search runs
        /// between the saved old and new results, and the hit is shown. The handler unsubscribes
        /// itself on its first call, so later resizes do nothing.
        /// </summary>
        void PageContent_SizeChanged(object sender, SizeChangedEventArgs e)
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
        /// Handles each find reply. A hit on a rendered object (RendObject) still needs a
        /// client-side search in the page content; if its page is not loaded, the view jumps there
        /// and completion is deferred to PageContent_SizeChanged. Other hit types skip the
        /// client-side step and show the server's region directly.
        /// </summary>
        private void Client_FindCompleted(object sender, FindCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.HandleError(new ExceptionDetailBase { Message = e.Error.ToString() });
                ViewManager.GetService<IReportViewer>().StopWaiting();
                return;
            }
            if (e.ReportError == null)
            {
                var oldSearchResult = _searchResult;
                _searchResult = e.Result;
                if (_searchResult != null && _searchResult.TextFound)
                {                    
                    TextNotFound = false;
                    TextNotFoundMessage = false;
                    TextNotFoundMessageSet = false;
                    if (_searchResult.SearchType == SearchTypeEnum.RendObject)
                    {
                        if (!Document.Pages[_searchResult.PageIndex].IsLoaded)
                        {
                            ViewManager.ViewModel.PageNumber = _searchResult.Region.PageNumber;
                            _needSearchComplete = true;
                            _newSearchResult = _searchResult;
                            _oldSearchResult = oldSearchResult;
                            return;
                        }
                        if (ViewManager.ViewModel.PageNumber != _searchResult.Region.PageNumber)
                        {
                            ViewManager.ViewModel.PageNumber = _searchResult.Region.PageNumber;
                        }
                        // If the client-side match fails and there is an earlier result and the
                        // search did not start from the beginning, the find continues on the
                        // neighbouring page without restarting. Otherwise not found is reported.
                        if (!ViewManager.ViewModel.MakeClientSideSearch(oldSearchResult, _searchResult))
                        {
                            if (oldSearchResult != null && !_searchResult.FromBegining)
                            {
                                SearchPrevNext(oldSearchResult, false);
                            }
                            else
                            {
                                TextNotFound = true;
                                TextNotFoundMessage = true;
                                TextNotFoundMessageSet = true;
                                ViewManager.PrintNotFound();
                                ViewManager.ViewModel.ResetSearchResult();
                                ViewManager.GetService<IReportViewer>().StopWaiting();
                            }
                        }
                    }
                    // History is recorded against the previous result before the new region is
                    // shown and waiting stops.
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
                    // A server miss on a RendObject search that did not start from the beginning
                    // asks again from a neighbouring page, restarting at index 0 when searching
                    // forward. Any other miss reports not found and clears the view's search
                    // result.
                    if (_searchResult != null && _searchResult.SearchType == SearchTypeEnum.RendObject && !_searchResult.FromBegining)
                    {
                        SearchPrevNext(oldSearchResult, true);
                        return;
                    }
                    TextNotFound = true;
                    TextNotFoundMessage = true;
                    TextNotFoundMessageSet = true;
                    ViewManager.PrintNotFound();
                    ViewManager.ViewModel.ResetSearchResult();
                    ViewManager.GetService<IReportViewer>().StopWaiting();                
                }
            }
            else
            {
                HandleError(e.ReportError);
            }
        }

        /// <summary>
        /// Sends the follow-up find for a page-by-page walk. It keeps the current result's text,
        /// direction and FromBegining flag and takes the start page from GetNewSearchResult.
        /// </summary>
        private void SearchPrevNext(SearchResult oldSearchResult, bool needRestart)
        {
            var findOptions = new FindOptions
                                  {
                                      Direction = _searchResult.Direction,
                                      FindText = _searchResult.FindText,
                                      StartLocation = GetNewSearchResult(oldSearchResult, needRestart), 
                                      FromBegining = _searchResult.FromBegining
                                  };
            Client.FindAsync(ExecutionInfo.ExecutionID, findOptions);
        }

        /// <summary>
        /// Records the view model only when the hit moves to a different control. For RendObject
        /// hits, that means the client-side control changed, and a null previous control counts as
        /// no change. For Shooter hits, it means the control index changed. With no previous
        /// result, both types record; other search types never do.
        /// </summary>
        private void RememberSearchHistory(SearchResult oldSearchResult)
        {
            if (_searchResult.SearchType == SearchTypeEnum.RendObject)
            {
                if (oldSearchResult == null || (oldSearchResult.ClientSideControl != null &&
                                                oldSearchResult.ClientSideControl != _searchResult.ClientSideControl))
                {
                    ViewManager.RememberViewModel();
                }
            }
            else if (_searchResult.SearchType == SearchTypeEnum.Shooter)
            {
                if (oldSearchResult == null || oldSearchResult.ControlIndex != _searchResult.ControlIndex)
                {
                    ViewManager.RememberViewModel();
                }
            }
        }

        /// <summary>
        /// Computes the next page to search, with wrap-around; the direction comes from the current
        /// result and the other fields come from the old one. Forward moves to the next page, or to
        /// index 0 after the last page or when needRestart is set, and leaves EndPageIndex at -1:
        /// with 5 pages, index 2 gives 3 and index 4 gives 0. Backward moves to the previous page,
        /// wraps index 0 to the last page, sets EndPageIndex to that same page and ignores
        /// needRestart: with 5 pages, index 0 gives 4.
        /// </summary>
        private SearchResult GetNewSearchResult(SearchResult oldSearchResult, bool needRestart)
        {
            int pageIndex;
            if (_searchResult.Direction == SearchDirectionEnum.Forward)
            {
                pageIndex = needRestart || oldSearchResult.PageIndex == Document.Pages.Count - 1 ? 0 : oldSearchResult.PageIndex + 1;
                return new SearchResult
                           {
                               SearchType = oldSearchResult.SearchType, 
                               FindText = oldSearchResult.FindText,
                               Direction =  oldSearchResult.Direction,
                               PageIndex = pageIndex,
                               EndPageIndex = -1, 
                               ClientSideControl = oldSearchResult.ClientSideControl};
            }
            pageIndex = oldSearchResult.PageIndex == 0 ? Document.Pages.Count - 1 : oldSearchResult.PageIndex - 1;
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
        #endregion
        
        /// <summary>
        /// Raised in Client_GetDocumentInfoCompleted after the page lists and titles are filled.
        /// </summary>
        internal event EventHandler<EventArgs> DocumentLoaded;
        
        #region Private members

        private FontsManager fontsManager;

        private ReportServiceResourcesClient resourcesClient;

        private ViewManager viewManager;

        #endregion


        /// <summary>
        /// Pending-search state: set when a RendObject hit lands on an unloaded page, then consumed
        /// and cleared by PageContent_SizeChanged.
        /// </summary>
        private bool _needSearchComplete;
        private SearchResult _newSearchResult;
        private SearchResult _oldSearchResult;


        #region FontSourceQuery

        /// <summary>
        /// Font requests go through whichever Client the last load method created. FontSourceQuery
        /// sends nothing when callback is null.
        /// </summary>
        private void OnGetFontSource(string fontFamily, Action<string, byte[]> callback)
        {
            FontSourceQuery.GetFontSource(fontFamily, this.Client, callback);            
        }

        /// <summary>
        /// Each instance performs one HTTP GET for one font. The constructor itself starts the
        /// request, and the response callback is bound to the instance, so callers never need to
        /// hold a reference.
        /// </summary>
        private class FontSourceQuery
        {
            FontSourceQuery(string fontFamily, ReportServiceClient client, Action<string, byte[]> callback)
            {
                this.fontFamily = fontFamily;
                this.callback = callback;
                // The font family becomes the resourceKey query value under the client's endpoint
                // address.
                var s = new Uri(string.Format(client.Endpoint.Address.ToString() + "/Rest/GetFont?resourceKey={0}", fontFamily));

                var request = (HttpWebRequest)HttpWebRequest.Create(s);
                request.Method = "GET";
                request.BeginGetResponse(this.ResponseProceed, request);
            }

            public static void GetFontSource(string fontFamily, ReportServiceClient client, Action<string, byte[]> callback)
            {
                if (callback != null)
                {
                    new FontSourceQuery(fontFamily, client, callback);
                }
            }

            /// <summary>
            /// Any failure to obtain the response returns silently, so the callback is never
            /// invoked for that font. On success, the whole body is read into a byte array sized
            /// from the stream length, the response is closed, and the callback receives the family
            /// name and the bytes.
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
                var s = response.GetResponseStream();
                
                    var reader = new BinaryReader(s);
                    var data = reader.ReadBytes((int)s.Length);
                    response.Close();
                    callback.Invoke(fontFamily, data);
                
            }

            private Action<string, byte[]> callback;
            private string fontFamily;
        }
        #endregion
    }
}
