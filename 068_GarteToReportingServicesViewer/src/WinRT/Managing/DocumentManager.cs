/*
 * Drives one report document through a reporting-services transport. It loads the export filters
 * and the report, then turns each execution info the server returns into the next step: prompt for
 * credentials, prompt for parameters, or render. It also forwards page, image, thumbnail, sort,
 * toggle, find and export requests. The fields reportName, historyID, credentialsCollection,
 * parametersCollection and parametersLanguage keep values from earlier load and set calls, and
 * most later requests copy them into a FullRequestParameters. CurrentExecutionInfo tracks the
 * latest server answer, while ExecutionInfo keeps the one received in the Init state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Windows.UI.Core;
using Windows.UI.Xaml.Controls;
using GarteTo.ReportingServices.Viewer.WinRT.Communications;
using GarteTo.ReportingServices.Viewer.WinRT.Model;
using GarteTo.ReportingServices.Viewer.WinRT.Model.Exceptions;
using GarteTo.WinRT.Viewer.Extenders;
using GarteTo.WinRT.Viewer.Localization;
using GarteTo.WinRT.Viewer.Managing;
using GarteTo.WinRT.Viewer.Model;
using ExceptionDetailBase = GarteTo.WinRT.Viewer.Model.ExceptionDetailBase;
using ExportResult = GarteTo.WinRT.Viewer.Model.ExportResult;
using GarteTo.WinRT.Viewer.Utils;


using System.Collections.ObjectModel;

using System.Threading.Tasks;

using Windows.UI.Xaml.Media.Imaging;

namespace GarteTo.ReportingServices.Viewer.WinRT.Managing
{
    /// <summary>
    /// Overrides the base class's protected hooks with calls on Client, and holds the request
    /// context those calls share.
    /// </summary>
    class DocumentManager : DocumentManagerBase
    {
        public DocumentManager()
        { }

        /// <summary>
        /// Sent as XamlTargetClient in each FullRequestParameters built in this class.
        /// </summary>
        private const string XamlClientName = "WinRT";
        /// <summary>
        /// Both axes default to 96 dots per inch unless the copy constructor or a setter replaces
        /// them, and both are sent as XDpi and YDpi with requests.
        /// </summary>
        private int _xDpi = 96;
        private int _yDpi = 96;
        /// <summary>
        /// Copies DPI, transport and the initial ExecutionInfo from a DocumentManager prototype.
        /// This constructor does not copy CurrentExecutionInfo, the remembered request fields,
        /// SSRSRenderingCulture or CustomAuthenticationCredential. ResourceServiceUrl is set to
        /// empty whatever the prototype is.
        /// </summary>
        public DocumentManager(DocumentManagerBase prototype) : base(prototype)
        {
            // A prototype of another DocumentManagerBase type gives null here, so only the base
            // constructor's copying applies.
            DocumentManager prototypeWin = prototype as DocumentManager;
            ResourceServiceUrl = string.Empty;
            if (prototypeWin != null)
            {
                XDpi = prototypeWin.XDpi;
                YDpi = prototypeWin.YDpi;
                Client = prototypeWin.Client;
                ExecutionInfo = prototypeWin.ExecutionInfo;
            }
        }

        /// <summary>
        /// Static, so all instances share it; GetNotSupportedCommands returns this list itself
        /// rather than a copy, so adding to the result affects every instance.
        /// </summary>
        private static List<string> _notSupportedCommands = new List<string>();

        public override List<string> GetNotSupportedCommands()
        {
            return _notSupportedCommands;
        }

        /// <summary>
        /// The options argument is not passed on. This overload exports CurrentExecutionInfo, while
        /// the single-argument overload further down exports ExecutionInfo.
        /// </summary>
        protected override async Task<ExportResult> DoExportToStream(string format,Dictionary<string,object> options)
        {
            return await Client.ExportToStream(CurrentExecutionInfo, format);
        }
        public int XDpi
        {
            get
            {
                return _xDpi;
            }
            set
            {
                _xDpi = value;
            }
        }
        public int YDpi
        {
            get
            {
                return _yDpi;
            }
            set
            {
                _yDpi = value;
            }
        }

        public IReportingServicesTransport Client
        {
            get { return _client; }
            set { _client = value; }
        }
        public string SSRSRenderingCulture { get; set; }
        internal string ResourceServiceUrl { get; set; }
        /// <summary>
        /// Replaced by drill-through, by setting credentials or parameters, and on each
        /// ReceiveExecutionInfo call.
        /// </summary>
        public ReportExecutionInfo CurrentExecutionInfo { get; private set; }
        /// <summary>
        /// Set only by the copy constructor or while State is Init, so it stays on the first loaded
        /// execution after a drill-through has replaced CurrentExecutionInfo.
        /// </summary>
        public ReportExecutionInfo ExecutionInfo { get; private set; }
        public CustomAuthenticationCredential CustomAuthenticationCredential { get; set; }
        

        /// <summary>
        /// Holds the last argument passed to DoToggleItemAsync.
        /// </summary>
        public string ToggleItemID { get; set; }

        /// <summary>
        /// Set by DoLoadReportInfoAsync and sent with later page, credential, parameter and render
        /// requests.
        /// </summary>
        private string reportName;
        private string historyID;
        private string parametersLanguage;
        /// <summary>
        /// Holds the last argument passed to LoadDrillThroughAsync, which is sent as the
        /// drill-through target id.
        /// </summary>
        private string drillThroughID;
        /// <summary>
        /// Null until DoSetCredentialsAsync runs; after that, each request sends a fresh array
        /// taken from it by ToArray.
        /// </summary>
        private ObservableCollection<ReportDataSourceCredential> credentialsCollection;
        private ObservableCollection<ReportParameterValue> parametersCollection;
        private List<Parameter> parameters;
        private IReportingServicesTransport _client;

        /// <summary>
        /// CurrentExecutionInfo must be set, because its ExecutionID is sent. UserLanguage is read
        /// from the current UI culture at each call, so a culture change applies from the next
        /// request on.
        /// </summary>
        protected override async Task<PageInfo> GetPageInfoAsync(int pageNumber)
        {
            var return_value = await Client.GetPageInfoAsync(
                CurrentExecutionInfo.ExecutionID,
                pageNumber,
                new FullRequestParameters
                {
                    ReportName = this.reportName,
                    HistoryId = this.historyID,
                    UserLanguage = CultureInfo.CurrentUICulture.Name,
                    DataSourceCredentials = credentialsCollection == null ? null : credentialsCollection.ToArray(),
                    ReportParameterValues = parametersCollection == null ? null : parametersCollection.ToArray(),
                    ParametersLanguage = this.parametersLanguage,
                    Culture = SSRSRenderingCulture,
                    XamlTargetClient = XamlClientName,
                    XDpi = XDpi,
                    YDpi = YDpi,
                });
            return return_value;
        }

        protected override void LoadImages(Panel panel, int pageNumber)
        {
            // Each collected element carries attached document and resource ids; elements missing
            // either id are skipped.
            List<Windows.UI.Xaml.UIElement> collection = PageTreeHelper.CollectImages(panel);
            foreach (var item in collection)
            {
                string documentID = ReportImageInfo.GetDocumentID(item);
                string resourceID = ReportImageInfo.GetResourceID(item);
                if (!(String.IsNullOrEmpty(documentID) || String.IsNullOrEmpty(resourceID)))
                {
                    // SetImageSource is async void, so the loop does not wait for it: all
                    // downloads start together and can finish in any order.
                    SetImageSource((Windows.UI.Xaml.UIElement)item, documentID, resourceID);
                }


            }
        }

        /// <summary>
        /// Because the method is async void, failures cannot reach the caller and are passed to
        /// HandleError. Elements that are neither an Image nor a TileCanvas are left untouched.
        /// </summary>
        private async void SetImageSource(Windows.UI.Xaml.UIElement item, string documentID, string resourceID)
        {
            try
            {
                if (item is Windows.UI.Xaml.Controls.Image)
                {
                    byte[] result = await Client.GetImageAsync(documentID, resourceID);
                    Windows.UI.Xaml.Media.Imaging.BitmapImage bitmapImage = await BytesToImageConverter.ConvertBytes(result);
                    // The source is set through the element's Dispatcher because the awaits above
                    // can resume off the UI thread, and XAML elements must be changed on their own
                    // thread.
                    await item.Dispatcher.RunAsync(CoreDispatcherPriority.Normal,
                        () => { (item as Windows.UI.Xaml.Controls.Image).Source = bitmapImage; });

                }
                else if (item is TileCanvas)
                {
                    byte[] result = await Client.GetImageAsync(documentID, resourceID);
                    Windows.UI.Xaml.Media.Imaging.BitmapImage bitmapImage = await BytesToImageConverter.ConvertBytes(result);
                    await item.Dispatcher.RunAsync(CoreDispatcherPriority.Normal,
                        () => ((TileCanvas)item).Source = bitmapImage);
                }
            }
            catch (Exception exc)
            {
                this.HandleError(exc);
            }
        }
        /// <summary>
        /// Does nothing until a report has loaded, that is, until ExecutionInfo and its ExecutionID
        /// are set. The request targets the first execution and sends ExecutionInfo.ReportName
        /// rather than the current report's name.
        /// </summary>
        protected async override void LoadDrillThroughAsync(string reportName)
        {
            if (ExecutionInfo != null && ExecutionInfo.ExecutionID != null)
            {
                drillThroughID = reportName;
                try
                {
                    var info = await Client.LoadDrillthroughTargetAsync(
                        ExecutionInfo.ExecutionID,
                        drillThroughID,
                        new FullRequestParameters
                        {
                            ReportName = ExecutionInfo.ReportName,
                            HistoryId = historyID,
                            UserLanguage = CultureInfo.CurrentUICulture.Name,
                            DataSourceCredentials = credentialsCollection == null ? null : credentialsCollection.ToArray(),
                            ReportParameterValues = parametersCollection == null ? null : parametersCollection.ToArray(),
                            ParametersLanguage = parametersLanguage,
                            Culture = SSRSRenderingCulture,
                            XamlTargetClient = XamlClientName,
                            XDpi = XDpi,
                            YDpi = YDpi,
                        });
                    // Assigned even if the document was disposed during the await; in that case
                    // only the processing below is skipped.
                    CurrentExecutionInfo = info;
                    if (State != DocumentState.Disposed)
                    {
                        this.ReceiveExecutionInfo(CurrentExecutionInfo);
                        var parameters = new List<Parameter>();

                        foreach (var item in CurrentExecutionInfo.Parameters)
                        {
                            // Each parameter's first default value becomes its remembered value.
                            // For example, a parameter Region with defaults [East, West] is
                            // remembered as Region = East.
                            parameters.Add(new Parameter { Name = item.Name, Value = item.DefaultValues[0] });
                        }

                        // Receives the drill-through report's name and history together with these
                        // default values.
                        this.RememberReportState(CurrentExecutionInfo.ReportName,
                                             CurrentExecutionInfo.HistoryID,
                                             parameters);
                    }
                }
                catch (Exception exc)
                {
                    this.HandleError(exc);
                }
            }
        }

        protected override async Task LoadReportAsync(string reportName, string historyID, List<Parameter> parameters)
        {
            // Unlike most requests, this one sends CultureInfo.CurrentUICulture.ToString(). The
            // caller's parameters are passed on so that ReceiveExecutionInfo can submit them
            // automatically when processing is needed.
            ReceiveExecutionInfo(await Client.LoadReportAsync(reportName, historyID, CultureInfo.CurrentUICulture.ToString()), parameters);
        }

        /// <summary>
        /// ExportFilters is replaced on each call, while custom filters are appended to the
        /// existing CustomFilters list, which is created on first use.
        /// </summary>
        protected override async Task LoadFiltersListAsync()
        {
            ExportFilters = await Client.ListExportsFormatsAsync();

            // Custom filters are requested for a 32 by 32 size.
            var collection = await Client.GetCustomExportFiltersAsync(new Size<double> { Height = 32, Width = 32 });

            if (CustomFilters == null) { CustomFilters = new List<ExportFilter>(); }

            if (collection != null)
            {
                foreach (var item in collection)
                {
                    CustomFilters.Add(item);
                }
            }
            // Raised once both lists are set, including when the server returns no custom filters.
            RaiseExportListLoaded();
        }

        protected override async Task DoLoadReportInfoAsync(string reportName, string historyID, List<Parameter> parameters)
        {
            // The request fields (reportName, historyID, parameters) are updated on every load,
            // and later page, render and parameter requests send those values.
            this.reportName = reportName;
            this.historyID = historyID;
            this.parameters = parameters;
            // Logs on only when a custom credential is set; otherwise the transport is used as it
            // is.
            if (CustomAuthenticationCredential != null)
            {
                await Client.LogonUserAsync(CustomAuthenticationCredential.UserName,
                                                       CustomAuthenticationCredential.Password,
                                                       CustomAuthenticationCredential.Authority);
            }
            // This method returns once filters and the report have loaded. Their errors go to
            // HandleError, not to the caller. A logon failure above does reach the caller.
            await LoadReportInfoAsync(reportName, historyID, parameters);
        }

        /// <summary>
        /// Filters load before the report. Both share one try block, so an error in the filter list
        /// also stops the report load.
        /// </summary>
        private async Task LoadReportInfoAsync(string reportName, string historyID, List<Parameter> parameters)
        {
            try
            {
                await LoadFiltersListAsync();
                await LoadReportAsync(reportName, historyID, parameters);
            }
            catch (Exception exc)
            {
                this.HandleError(exc);
            }
        }

        /// <summary>
        /// CurrentExecutionInfo must be set. Only the execution id, the page number and the UI
        /// culture name are sent.
        /// </summary>
        protected override async Task<ThumbnailInfo> RequestPageThumbnailAsync(int pageNumber)
        {
            return await Client.GetPageThumbnailAsync(
                CurrentExecutionInfo.ExecutionID,
                pageNumber,
                CultureInfo.CurrentUICulture.Name);
        }

        /// <summary>
        /// Takes the report name and history from CurrentExecutionInfo rather than from the
        /// remembered fields, so after a drill-through the request names the drill-through report.
        /// </summary>
        protected override async Task<DocumentInfo> RequestDocumentInfoAsync(string id)
        {
            return await Client.GetDocumentInfoAsync(
                    id,
                    new FullRequestParameters
                    {
                        ReportName = CurrentExecutionInfo.ReportName,
                        HistoryId = CurrentExecutionInfo.HistoryID,
                        UserLanguage = CultureInfo.CurrentUICulture.Name,
                        DataSourceCredentials = credentialsCollection == null ? null : credentialsCollection.ToArray(),
                        ReportParameterValues = parametersCollection == null ? null : parametersCollection.ToArray(),
                        ParametersLanguage = parametersLanguage,
                        Culture = SSRSRenderingCulture,
                        XamlTargetClient = XamlClientName,
                        XDpi = XDpi,
                        YDpi = YDpi,
                    });
        }

        /// <summary>
        /// The credentials are stored before the call, so later requests resend them even if this
        /// call fails. The request omits parameters and culture. The returned execution info is
        /// then processed, which can lead to a parameter prompt or to rendering.
        /// </summary>
        protected override async Task DoSetCredentialsAsync(ObservableCollection<ReportDataSourceCredential> collecition)
        {
            credentialsCollection = collecition;
            var info = await Client.SetDataSourcesCredentialsAsync(
                    CurrentExecutionInfo.ExecutionID,
                    new FullRequestParameters
                    {
                        ReportName = this.reportName,
                        HistoryId = this.historyID,
                        DataSourceCredentials = collecition == null ? null : collecition.ToArray(),
                        XamlTargetClient = XamlClientName,
                        XDpi = XDpi,
                        YDpi = YDpi,
                    });
            CurrentExecutionInfo = info;
            ReceiveExecutionInfo(CurrentExecutionInfo);
        }

        /// <summary>
        /// parametersLanguage records the UI culture at the time parameters are submitted, and
        /// later requests resend it. Culture is not sent with this request.
        /// </summary>
        protected override async Task DoSetParametersAsync(ObservableCollection<ReportParameterValue> collection)
        {
            parametersLanguage = CultureInfo.CurrentUICulture.Name;
            parametersCollection = collection;
            var info = await Client.SetParametersAsync(
                    CurrentExecutionInfo.ExecutionID,
                    new FullRequestParameters
                    {
                        ReportName = this.reportName,
                        HistoryId = this.historyID,
                        UserLanguage = CultureInfo.CurrentUICulture.Name,
                        DataSourceCredentials = credentialsCollection == null ? null : credentialsCollection.ToArray(),
                        ReportParameterValues = collection == null ? null : collection.ToArray(),
                        ParametersLanguage = parametersLanguage,
                        XamlTargetClient = XamlClientName,
                        XDpi = XDpi,
                        YDpi = YDpi,
                    });
            CurrentExecutionInfo = info;
            ReceiveExecutionInfo(CurrentExecutionInfo);
        }

        protected override async Task DoRenderAsync(string id)
        {
            // Only waits for completion; nothing from the call is kept.
            await Client.RenderAsync(
                    id,
                    new FullRequestParameters
                    {
                        ReportName = this.reportName,
                        HistoryId = this.historyID,
                        UserLanguage = CultureInfo.CurrentUICulture.Name,
                        DataSourceCredentials = credentialsCollection == null ? null : credentialsCollection.ToArray(),
                        ReportParameterValues = parametersCollection == null ? null : parametersCollection.ToArray(),
                        ParametersLanguage = parametersLanguage,
                        Culture = SSRSRenderingCulture,
                        XamlTargetClient = XamlClientName,
                        XDpi = XDpi,
                        YDpi = YDpi,
                    });
        }

        /// <summary>
        /// Expects CurrentExecutionInfo to be set, which is exactly what CanRenderCurrentReport
        /// reports.
        /// </summary>
        protected override void DoRenderCurrentReport()
        {
            Render(CurrentExecutionInfo.ExecutionID);
        }

        protected override bool CanRenderCurrentReport()
        {
            return !(CurrentExecutionInfo == null);
        }

        protected override async Task DoLogoffAsync()
        {
            // A null Client skips the logoff call instead of throwing.
            if (Client != null)
            {
                await Client.LogoffAsync();
            }


        }

        protected override async Task DoToggleItemAsync(string toggleParams)
        {
            ToggleItemID = toggleParams;
            // Uses ExecutionInfo, the first execution, not CurrentExecutionInfo.
            await Client.ToggleItemAsync(ExecutionInfo.ExecutionID, ToggleItemID);
        }

        protected override async Task DoSortAsync(string sortParams)
        {
            // sortParams is either "item;direction" or just "item". For example, "Col1;Descending"
            // sorts Col1 descending and "Col1" sends None. Any text after a second ';' is ignored.
            var sortInfo = sortParams.Split(';');
            await Client.SortAsync(ExecutionInfo.ExecutionID,
                                sortInfo[0],
                                sortInfo.Length == 1 ? SortDirectionEnum.None : GetSortDirectionEnum(sortInfo[1]));
        }
        private SortDirectionEnum GetSortDirectionEnum(string val)
        {
            // Matching is exact and case-sensitive, so "ascending" or an empty string gives None.
            switch (val)
            {
                case "Ascending":
                    return SortDirectionEnum.Ascending;
                case "Descending":
                    return SortDirectionEnum.Descending;
                default:
                    return SortDirectionEnum.None;
            }
        }

        protected override async Task<ExportResult> DoExportToStream(string format)
        {
            return await Client.ExportToStream(ExecutionInfo, format);
        }
        protected override async Task<SearchResult> DoFindAsync(FindOptions options)
        {
            // Searches within ExecutionInfo, using the current UI culture name.
            return await Client.FindAsync(this.ExecutionInfo, CultureInfo.CurrentUICulture.Name, options);
        }
        /// <summary>
        /// After the base handling, invalid marks are cleared first, then the submitted values are
        /// merged and the server's errors applied, so marks from an earlier failure do not remain.
        /// The state moves to ParameterDefining only if it is not already there. The list is raised
        /// with true, as in the ParametersRequired path of ReceiveExecutionInfo.
        /// </summary>
        public override void NotifyParametersValidationFail(List<ReportParameterValue> values, Dictionary<string, string> validationErrors)
        {
            base.NotifyParametersValidationFail(values, validationErrors);
            CurrentExecutionInfo.ResetInvalidMarkParameters();
            CurrentExecutionInfo.MergeParametersWithValues(values);
            CurrentExecutionInfo.ApplyParametersValidationErrors(validationErrors);
            if (State != DocumentState.ParameterDefining)
            {
                State = DocumentState.ParameterDefining;
                HasReportToDisplay = false;
                RaiseDocumentStateChanged();
            }
            var collection = new ObservableCollection<ReportParameter>(CurrentExecutionInfo.Parameters);
            RaiseParameterListPrepared(new List<ReportParameter>(collection), true);
        }

        /// <summary>
        /// Ignored once the document is disposed; otherwise the call is forwarded with no
        /// parameters.
        /// </summary>
        private void ReceiveExecutionInfo(ReportExecutionInfo exectionInfo, ExceptionDetailBase exceptionDetailBase)
        {
            if (State != DocumentState.Disposed)
            {
                ReceiveExecutionInfo(exectionInfo, exceptionDetailBase, null);
            }
        }

        /// <summary>
        /// A non-null error detail takes priority: it goes to HandleError and the execution info is
        /// not stored at all.
        /// </summary>
        private void ReceiveExecutionInfo(ReportExecutionInfo exectionInfo, ExceptionDetailBase exceptionDetailBase, List<Parameter> parameters)
        {
            if (exceptionDetailBase != null)
            {
                HandleError(exceptionDetailBase);
            }
            else
            {
                ReceiveExecutionInfo(exectionInfo, parameters);
            }
        }
        /// <summary>
        /// Chooses the next step from the execution info. When processing is needed and the caller
        /// gave parameters, they are submitted. Otherwise credentials are prompted for before
        /// parameters, and when neither is required the report renders. When no processing is
        /// needed, rendering starts at once.
        /// </summary>
        private void ReceiveExecutionInfo(ReportExecutionInfo exectionInfo, List<Parameter> parameters)
        {
            CurrentExecutionInfo = exectionInfo;
            // Only the info received while State is Init becomes ExecutionInfo; later calls change
            // just CurrentExecutionInfo.
            if (State == DocumentState.Init)
            {
                ExecutionInfo = CurrentExecutionInfo;
            }

            if (CurrentExecutionInfo.NeedProcessing)
            {
                if (parameters != null && parameters.Count > 0)
                {
                    var parametersCollection = new List<ReportParameterValue>();
                    foreach (var reportParameter in CurrentExecutionInfo.Parameters)
                    {
                        // For example, if the report declares Year and Region and the caller
                        // passes Year=5, Region=null and Extra=1, only Year="5" is submitted.
                        // Several entries with the same name are all kept, in the caller's order.
                        var items = parameters.Where(p => p.Name == reportParameter.Name)
                                .Where(p => p.Value != null)
                                .Select(p => new ReportParameterValue { Name = p.Name, Value = p.Value.ToString() })
                                .ToList();

                        parametersCollection.AddRange(items);
                    }
                    // Submits the matched values without prompting, even when no values matched.
                    SetParameters(parametersCollection, DocumentState.Init);
                }
                else
                {
                    // Credentials come first when both credentials and parameters are required.
                    if (CurrentExecutionInfo.CredentialsRequired)
                    {
                        if (State != DocumentState.ParameterDefining)
                        {
                            State = DocumentState.ParameterDefining;
                            HasReportToDisplay = false;
                            RaiseDocumentStateChanged();
                        }
                        var dataSourcePrompts = new ObservableCollection<ReportDataSource>(CurrentExecutionInfo.DataSourcePrompts);
                        bool credentialsRequired = false;
                        foreach (var item in dataSourcePrompts)
                        {
                            // The flag is true if at least one data source has no credential
                            // stored in CredentialsManager. For example, two prompts with one
                            // stored credential give true, and two with both stored give false.
                            if (CredentialsManager.Instance.GetCredential(item.Name) == null)
                            {
                                credentialsRequired = true;
                                break;
                            }
                        }
                        RaiseCredentialsListPrapared(new List<ReportDataSource>(dataSourcePrompts), credentialsRequired);
                    }
                    else if (CurrentExecutionInfo.ParametersRequired)
                    {
                        if (State != DocumentState.ParameterDefining)
                        {
                            State = DocumentState.ParameterDefining;
                            HasReportToDisplay = false;
                            RaiseDocumentStateChanged();
                        }
                        var collection = new ObservableCollection<ReportParameter>(CurrentExecutionInfo.Parameters);
                        RaiseParameterListPrepared(new List<ReportParameter>(collection), true);
                    }
                    else
                    {
                        // Nothing is done here while the state is Rendering.
                        if (State != DocumentState.Rendering)
                        {
                            var collection = new ObservableCollection<ReportParameter>(CurrentExecutionInfo.Parameters);
                            RaiseParameterListPrepared(new List<ReportParameter>(collection), false);
                            // The list has already been raised with false; rendering starts only
                            // from states other than Loaded, Rendering and ParameterDefining.
                            if (State != DocumentState.Loaded && State != DocumentState.Rendering && State != DocumentState.Rendering && State != DocumentState.ParameterDefining)
                            {
                                State = DocumentState.Rendering;
                                RaiseDocumentStateChanged();
                                Render(CurrentExecutionInfo.ExecutionID);
                            }
                        }
                    }
                }
            }
            else
            {
                // Without NeedProcessing, the state is set to Rendering and Render runs whatever
                // the current state is.
                var collection = new ObservableCollection<ReportParameter>(CurrentExecutionInfo.Parameters);
                RaiseParameterListPrepared(new List<ReportParameter>(collection), false);
                State = DocumentState.Rendering;
                RaiseDocumentStateChanged();
                Render(CurrentExecutionInfo.ExecutionID);
            }
        }

        /// <summary>
        /// Passes no error detail and no parameters, so nothing is submitted automatically.
        /// </summary>
        private void ReceiveExecutionInfo(ReportExecutionInfo exectionInfo)
        {
            ReceiveExecutionInfo(exectionInfo, null, null);
        }

        protected override ExceptionDetailBase ConvertExceptionToExceptionDetailBase(Exception exception)
        {
            // A server-side exception carries its own detail object, which is returned as it is;
            // other exceptions use the base conversion.
            ServerSideException ssre = exception as ServerSideException;
            if (ssre != null)
            {
                return ssre.Details;
            }
            return base.ConvertExceptionToExceptionDetailBase(exception);
        }

        protected override bool CheckNeedRaiseHandlingError(ExceptionDetailBase exc)
        {
            // Only these four detail types make the result true.
            return exc is ExecutionOutOfCacheExceptionDetail ||
                   exc is NoCachedDocumentExceptionDetail ||
                   exc is ExecutionNotFoundExceptionDetail ||
                   exc is ServiceTypeNotFoundExceptionDetail;
        }

        protected override string GetExceptionMessage(ExceptionDetailBase exception, DebugModeEnum debugMode)
        {
            // In Simple mode, an expired execution gets a localized text with an English fallback,
            // and processing errors show the server's own message. All other cases and modes use
            // the base message.
            if (debugMode == DebugModeEnum.Simple)
            {
                if (exception is ExecutionNotFoundExceptionDetail) { return LocalizationManager.GetLocalizedString("Commom.DocumentIsExpiredText", "The document is expired. Please refresh your document."); }
                if (exception is ProcessingExceptionDetail) { return exception.Message; }
            }
            return base.GetExceptionMessage(exception, debugMode);
        }
    }
}
