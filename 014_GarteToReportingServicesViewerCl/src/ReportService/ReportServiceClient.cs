namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ReportServiceClient : System.ServiceModel.ClientBase<IReportService>, IReportService {
        
        private BeginOperationDelegate onBeginLoadReportDelegate;
        
        private EndOperationDelegate onEndLoadReportDelegate;
        
        private System.Threading.SendOrPostCallback onLoadReportCompletedDelegate;
        
        private BeginOperationDelegate onBeginLoadDrillthroughTargetDelegate;
        
        private EndOperationDelegate onEndLoadDrillthroughTargetDelegate;
        
        private System.Threading.SendOrPostCallback onLoadDrillthroughTargetCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetDataSourcesCredentialsDelegate;
        
        private EndOperationDelegate onEndSetDataSourcesCredentialsDelegate;
        
        private System.Threading.SendOrPostCallback onSetDataSourcesCredentialsCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetParametersDelegate;
        
        private EndOperationDelegate onEndSetParametersDelegate;
        
        private System.Threading.SendOrPostCallback onSetParametersCompletedDelegate;
        
        private BeginOperationDelegate onBeginListExportsFormatsDelegate;
        
        private EndOperationDelegate onEndListExportsFormatsDelegate;
        
        private System.Threading.SendOrPostCallback onListExportsFormatsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDrillThroughInfoDelegate;
        
        private EndOperationDelegate onEndGetDrillThroughInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetDrillThroughInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCustomExportFiltersDelegate;
        
        private EndOperationDelegate onEndGetCustomExportFiltersDelegate;
        
        private System.Threading.SendOrPostCallback onGetCustomExportFiltersCompletedDelegate;
        
        private BeginOperationDelegate onBeginExportToStreamDelegate;
        
        private EndOperationDelegate onEndExportToStreamDelegate;
        
        private System.Threading.SendOrPostCallback onExportToStreamCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDocumentInfoDelegate;
        
        private EndOperationDelegate onEndGetDocumentInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetDocumentInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetDataSourcesCredentialsFullRequestDelegate;
        
        private EndOperationDelegate onEndSetDataSourcesCredentialsFullRequestDelegate;
        
        private System.Threading.SendOrPostCallback onSetDataSourcesCredentialsFullRequestCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetParametersFullRequestDelegate;
        
        private EndOperationDelegate onEndSetParametersFullRequestDelegate;
        
        private System.Threading.SendOrPostCallback onSetParametersFullRequestCompletedDelegate;
        
        private BeginOperationDelegate onBeginRenderWithCultureInfoFullRequestDelegate;
        
        private EndOperationDelegate onEndRenderWithCultureInfoFullRequestDelegate;
        
        private System.Threading.SendOrPostCallback onRenderWithCultureInfoFullRequestCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDocumentInfoFullRequestDelegate;
        
        private EndOperationDelegate onEndGetDocumentInfoFullRequestDelegate;
        
        private System.Threading.SendOrPostCallback onGetDocumentInfoFullRequestCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetPageInfoFullRequestDelegate;
        
        private EndOperationDelegate onEndGetPageInfoFullRequestDelegate;
        
        private System.Threading.SendOrPostCallback onGetPageInfoFullRequestCompletedDelegate;
        
        private BeginOperationDelegate onBeginLoadDrillthroughTargetFullRequestDelegate;
        
        private EndOperationDelegate onEndLoadDrillthroughTargetFullRequestDelegate;
        
        private System.Threading.SendOrPostCallback onLoadDrillthroughTargetFullRequestCompletedDelegate;
        
        private BeginOperationDelegate onBeginRenderDelegate;
        
        private EndOperationDelegate onEndRenderDelegate;
        
        private System.Threading.SendOrPostCallback onRenderCompletedDelegate;
        
        private BeginOperationDelegate onBeginRenderWithCultureInfoDelegate;
        
        private EndOperationDelegate onEndRenderWithCultureInfoDelegate;
        
        private System.Threading.SendOrPostCallback onRenderWithCultureInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetPageInfoDelegate;
        
        private EndOperationDelegate onEndGetPageInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetPageInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginInitDelegate;
        
        private EndOperationDelegate onEndInitDelegate;
        
        private System.Threading.SendOrPostCallback onInitCompletedDelegate;
        
        private BeginOperationDelegate onBeginInitializeRenderingOptionsDelegate;
        
        private EndOperationDelegate onEndInitializeRenderingOptionsDelegate;
        
        private System.Threading.SendOrPostCallback onInitializeRenderingOptionsCompletedDelegate;
        
        private BeginOperationDelegate onBeginFindDelegate;
        
        private EndOperationDelegate onEndFindDelegate;
        
        private System.Threading.SendOrPostCallback onFindCompletedDelegate;
        
        private BeginOperationDelegate onBeginFindFullRequestDelegate;
        
        private EndOperationDelegate onEndFindFullRequestDelegate;
        
        private System.Threading.SendOrPostCallback onFindFullRequestCompletedDelegate;
        
        private BeginOperationDelegate onBeginSortDelegate;
        
        private EndOperationDelegate onEndSortDelegate;
        
        private System.Threading.SendOrPostCallback onSortCompletedDelegate;
        
        private BeginOperationDelegate onBeginToggleItemDelegate;
        
        private EndOperationDelegate onEndToggleItemDelegate;
        
        private System.Threading.SendOrPostCallback onToggleItemCompletedDelegate;
        
        private BeginOperationDelegate onBeginToggleItemPageNumberDelegate;
        
        private EndOperationDelegate onEndToggleItemPageNumberDelegate;
        
        private System.Threading.SendOrPostCallback onToggleItemPageNumberCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetPageThumbnailDelegate;
        
        private EndOperationDelegate onEndGetPageThumbnailDelegate;
        
        private System.Threading.SendOrPostCallback onGetPageThumbnailCompletedDelegate;
        
        private BeginOperationDelegate onBeginRequestImageStreamDelegate;
        
        private EndOperationDelegate onEndRequestImageStreamDelegate;
        
        private System.Threading.SendOrPostCallback onRequestImageStreamCompletedDelegate;
        
        private BeginOperationDelegate onBeginLogonUserDelegate;
        
        private EndOperationDelegate onEndLogonUserDelegate;
        
        private System.Threading.SendOrPostCallback onLogonUserCompletedDelegate;
        
        private BeginOperationDelegate onBeginLogoffDelegate;
        
        private EndOperationDelegate onEndLogoffDelegate;
        
        private System.Threading.SendOrPostCallback onLogoffCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public ReportServiceClient() {
        }
        
        public ReportServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ReportServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReportServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReportServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                                "ookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<LoadReportCompletedEventArgs> LoadReportCompleted;
        
        public event System.EventHandler<LoadDrillthroughTargetCompletedEventArgs> LoadDrillthroughTargetCompleted;
        
        public event System.EventHandler<SetDataSourcesCredentialsCompletedEventArgs> SetDataSourcesCredentialsCompleted;
        
        public event System.EventHandler<SetParametersCompletedEventArgs> SetParametersCompleted;
        
        public event System.EventHandler<ListExportsFormatsCompletedEventArgs> ListExportsFormatsCompleted;
        
        public event System.EventHandler<GetDrillThroughInfoCompletedEventArgs> GetDrillThroughInfoCompleted;
        
        public event System.EventHandler<GetCustomExportFiltersCompletedEventArgs> GetCustomExportFiltersCompleted;
        
        public event System.EventHandler<ExportToStreamCompletedEventArgs> ExportToStreamCompleted;
        
        public event System.EventHandler<GetDocumentInfoCompletedEventArgs> GetDocumentInfoCompleted;
        
        public event System.EventHandler<SetDataSourcesCredentialsFullRequestCompletedEventArgs> SetDataSourcesCredentialsFullRequestCompleted;
        
        public event System.EventHandler<SetParametersFullRequestCompletedEventArgs> SetParametersFullRequestCompleted;
        
        public event System.EventHandler<RenderWithCultureInfoFullRequestCompletedEventArgs> RenderWithCultureInfoFullRequestCompleted;
        
        public event System.EventHandler<GetDocumentInfoFullRequestCompletedEventArgs> GetDocumentInfoFullRequestCompleted;
        
        public event System.EventHandler<GetPageInfoFullRequestCompletedEventArgs> GetPageInfoFullRequestCompleted;
        
        public event System.EventHandler<LoadDrillthroughTargetFullRequestCompletedEventArgs> LoadDrillthroughTargetFullRequestCompleted;
        
        public event System.EventHandler<RenderCompletedEventArgs> RenderCompleted;
        
        public event System.EventHandler<RenderWithCultureInfoCompletedEventArgs> RenderWithCultureInfoCompleted;
        
        public event System.EventHandler<GetPageInfoCompletedEventArgs> GetPageInfoCompleted;
        
        public event System.EventHandler<InitCompletedEventArgs> InitCompleted;
        
        public event System.EventHandler<InitializeRenderingOptionsCompletedEventArgs> InitializeRenderingOptionsCompleted;
        
        public event System.EventHandler<FindCompletedEventArgs> FindCompleted;
        
        public event System.EventHandler<FindFullRequestCompletedEventArgs> FindFullRequestCompleted;
        
        public event System.EventHandler<SortCompletedEventArgs> SortCompleted;
        
        public event System.EventHandler<ToggleItemCompletedEventArgs> ToggleItemCompleted;
        
        public event System.EventHandler<ToggleItemPageNumberCompletedEventArgs> ToggleItemPageNumberCompleted;
        
        public event System.EventHandler<GetPageThumbnailCompletedEventArgs> GetPageThumbnailCompleted;
        
        public event System.EventHandler<RequestImageStreamCompletedEventArgs> RequestImageStreamCompleted;
        
        public event System.EventHandler<LogonUserCompletedEventArgs> LogonUserCompleted;
        
        public event System.EventHandler<LogoffCompletedEventArgs> LogoffCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginLoadReport(string report, string historyID, string userLanguage, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoadReport(report, historyID, userLanguage, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo IReportService.EndLoadReport(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndLoadReport(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginLoadReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string report = ((string)(inValues[0]));
            string historyID = ((string)(inValues[1]));
            string userLanguage = ((string)(inValues[2]));
            return ((IReportService)(this)).BeginLoadReport(report, historyID, userLanguage, callback, asyncState);
        }
        
        private object[] OnEndLoadReport(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo retVal = ((IReportService)(this)).EndLoadReport(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnLoadReportCompleted(object state) {
            if ((this.LoadReportCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoadReportCompleted(this, new LoadReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoadReportAsync(string report, string historyID, string userLanguage) {
            this.LoadReportAsync(report, historyID, userLanguage, null);
        }
        
        public void LoadReportAsync(string report, string historyID, string userLanguage, object userState) {
            if ((this.onBeginLoadReportDelegate == null)) {
                this.onBeginLoadReportDelegate = new BeginOperationDelegate(this.OnBeginLoadReport);
            }
            if ((this.onEndLoadReportDelegate == null)) {
                this.onEndLoadReportDelegate = new EndOperationDelegate(this.OnEndLoadReport);
            }
            if ((this.onLoadReportCompletedDelegate == null)) {
                this.onLoadReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadReportCompleted);
            }
            base.InvokeAsync(this.onBeginLoadReportDelegate, new object[] {
                        report,
                        historyID,
                        userLanguage}, this.onEndLoadReportDelegate, this.onLoadReportCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginLoadDrillthroughTarget(string id, string DrillthroughID, string acceptLanuage, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoadDrillthroughTarget(id, DrillthroughID, acceptLanuage, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo IReportService.EndLoadDrillthroughTarget(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndLoadDrillthroughTarget(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginLoadDrillthroughTarget(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string DrillthroughID = ((string)(inValues[1]));
            string acceptLanuage = ((string)(inValues[2]));
            return ((IReportService)(this)).BeginLoadDrillthroughTarget(id, DrillthroughID, acceptLanuage, callback, asyncState);
        }
        
        private object[] OnEndLoadDrillthroughTarget(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo retVal = ((IReportService)(this)).EndLoadDrillthroughTarget(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnLoadDrillthroughTargetCompleted(object state) {
            if ((this.LoadDrillthroughTargetCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoadDrillthroughTargetCompleted(this, new LoadDrillthroughTargetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoadDrillthroughTargetAsync(string id, string DrillthroughID, string acceptLanuage) {
            this.LoadDrillthroughTargetAsync(id, DrillthroughID, acceptLanuage, null);
        }
        
        public void LoadDrillthroughTargetAsync(string id, string DrillthroughID, string acceptLanuage, object userState) {
            if ((this.onBeginLoadDrillthroughTargetDelegate == null)) {
                this.onBeginLoadDrillthroughTargetDelegate = new BeginOperationDelegate(this.OnBeginLoadDrillthroughTarget);
            }
            if ((this.onEndLoadDrillthroughTargetDelegate == null)) {
                this.onEndLoadDrillthroughTargetDelegate = new EndOperationDelegate(this.OnEndLoadDrillthroughTarget);
            }
            if ((this.onLoadDrillthroughTargetCompletedDelegate == null)) {
                this.onLoadDrillthroughTargetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadDrillthroughTargetCompleted);
            }
            base.InvokeAsync(this.onBeginLoadDrillthroughTargetDelegate, new object[] {
                        id,
                        DrillthroughID,
                        acceptLanuage}, this.onEndLoadDrillthroughTargetDelegate, this.onLoadDrillthroughTargetCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginSetDataSourcesCredentials(string id, System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportDataSourceCredential> credentials, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetDataSourcesCredentials(id, credentials, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo IReportService.EndSetDataSourcesCredentials(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndSetDataSourcesCredentials(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginSetDataSourcesCredentials(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportDataSourceCredential> credentials = ((System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportDataSourceCredential>)(inValues[1]));
            return ((IReportService)(this)).BeginSetDataSourcesCredentials(id, credentials, callback, asyncState);
        }
        
        private object[] OnEndSetDataSourcesCredentials(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo retVal = ((IReportService)(this)).EndSetDataSourcesCredentials(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnSetDataSourcesCredentialsCompleted(object state) {
            if ((this.SetDataSourcesCredentialsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetDataSourcesCredentialsCompleted(this, new SetDataSourcesCredentialsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetDataSourcesCredentialsAsync(string id, System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportDataSourceCredential> credentials) {
            this.SetDataSourcesCredentialsAsync(id, credentials, null);
        }
        
        public void SetDataSourcesCredentialsAsync(string id, System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportDataSourceCredential> credentials, object userState) {
            if ((this.onBeginSetDataSourcesCredentialsDelegate == null)) {
                this.onBeginSetDataSourcesCredentialsDelegate = new BeginOperationDelegate(this.OnBeginSetDataSourcesCredentials);
            }
            if ((this.onEndSetDataSourcesCredentialsDelegate == null)) {
                this.onEndSetDataSourcesCredentialsDelegate = new EndOperationDelegate(this.OnEndSetDataSourcesCredentials);
            }
            if ((this.onSetDataSourcesCredentialsCompletedDelegate == null)) {
                this.onSetDataSourcesCredentialsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDataSourcesCredentialsCompleted);
            }
            base.InvokeAsync(this.onBeginSetDataSourcesCredentialsDelegate, new object[] {
                        id,
                        credentials}, this.onEndSetDataSourcesCredentialsDelegate, this.onSetDataSourcesCredentialsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginSetParameters(string id, string userLanguage, System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue> paramatersValues, string parametersLanguage, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetParameters(id, userLanguage, paramatersValues, parametersLanguage, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo IReportService.EndSetParameters(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndSetParameters(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginSetParameters(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string userLanguage = ((string)(inValues[1]));
            System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue> paramatersValues = ((System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue>)(inValues[2]));
            string parametersLanguage = ((string)(inValues[3]));
            return ((IReportService)(this)).BeginSetParameters(id, userLanguage, paramatersValues, parametersLanguage, callback, asyncState);
        }
        
        private object[] OnEndSetParameters(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo retVal = ((IReportService)(this)).EndSetParameters(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnSetParametersCompleted(object state) {
            if ((this.SetParametersCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetParametersCompleted(this, new SetParametersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetParametersAsync(string id, string userLanguage, System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue> paramatersValues, string parametersLanguage) {
            this.SetParametersAsync(id, userLanguage, paramatersValues, parametersLanguage, null);
        }
        
        public void SetParametersAsync(string id, string userLanguage, System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue> paramatersValues, string parametersLanguage, object userState) {
            if ((this.onBeginSetParametersDelegate == null)) {
                this.onBeginSetParametersDelegate = new BeginOperationDelegate(this.OnBeginSetParameters);
            }
            if ((this.onEndSetParametersDelegate == null)) {
                this.onEndSetParametersDelegate = new EndOperationDelegate(this.OnEndSetParameters);
            }
            if ((this.onSetParametersCompletedDelegate == null)) {
                this.onSetParametersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetParametersCompleted);
            }
            base.InvokeAsync(this.onBeginSetParametersDelegate, new object[] {
                        id,
                        userLanguage,
                        paramatersValues,
                        parametersLanguage}, this.onEndSetParametersDelegate, this.onSetParametersCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginListExportsFormats(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListExportsFormats(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ExportsEnum> IReportService.EndListExportsFormats(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndListExportsFormats(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginListExportsFormats(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IReportService)(this)).BeginListExportsFormats(callback, asyncState);
        }
        
        private object[] OnEndListExportsFormats(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ExportsEnum> retVal = ((IReportService)(this)).EndListExportsFormats(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnListExportsFormatsCompleted(object state) {
            if ((this.ListExportsFormatsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListExportsFormatsCompleted(this, new ListExportsFormatsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListExportsFormatsAsync() {
            this.ListExportsFormatsAsync(null);
        }
        
        public void ListExportsFormatsAsync(object userState) {
            if ((this.onBeginListExportsFormatsDelegate == null)) {
                this.onBeginListExportsFormatsDelegate = new BeginOperationDelegate(this.OnBeginListExportsFormats);
            }
            if ((this.onEndListExportsFormatsDelegate == null)) {
                this.onEndListExportsFormatsDelegate = new EndOperationDelegate(this.OnEndListExportsFormats);
            }
            if ((this.onListExportsFormatsCompletedDelegate == null)) {
                this.onListExportsFormatsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListExportsFormatsCompleted);
            }
            base.InvokeAsync(this.onBeginListExportsFormatsDelegate, null, this.onEndListExportsFormatsDelegate, this.onListExportsFormatsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetDrillThroughInfo(string id, string reportName, string historyID, string userLanguage, System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue> parametersValues, string parametersLanguage, string culture, string drillThroughId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDrillThroughInfo(id, reportName, historyID, userLanguage, credentials, parametersValues, parametersLanguage, culture, drillThroughId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.DrillThroughInfo IReportService.EndGetDrillThroughInfo(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase reportError, System.IAsyncResult result) {
            return base.Channel.EndGetDrillThroughInfo(out reportError, result);
        }
        
        private System.IAsyncResult OnBeginGetDrillThroughInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string reportName = ((string)(inValues[1]));
            string historyID = ((string)(inValues[2]));
            string userLanguage = ((string)(inValues[3]));
            System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportDataSourceCredential> credentials = ((System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportDataSourceCredential>)(inValues[4]));
            System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue> parametersValues = ((System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue>)(inValues[5]));
            string parametersLanguage = ((string)(inValues[6]));
            string culture = ((string)(inValues[7]));
            string drillThroughId = ((string)(inValues[8]));
            return ((IReportService)(this)).BeginGetDrillThroughInfo(id, reportName, historyID, userLanguage, credentials, parametersValues, parametersLanguage, culture, drillThroughId, callback, asyncState);
        }
        
        private object[] OnEndGetDrillThroughInfo(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase reportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            GarteTo.ReportingServices.Viewer.Client.ReportService.DrillThroughInfo retVal = ((IReportService)(this)).EndGetDrillThroughInfo(out reportError, result);
            return new object[] {
                    reportError,
                    retVal};
        }
        
        private void OnGetDrillThroughInfoCompleted(object state) {
            if ((this.GetDrillThroughInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDrillThroughInfoCompleted(this, new GetDrillThroughInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDrillThroughInfoAsync(string id, string reportName, string historyID, string userLanguage, System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue> parametersValues, string parametersLanguage, string culture, string drillThroughId) {
            this.GetDrillThroughInfoAsync(id, reportName, historyID, userLanguage, credentials, parametersValues, parametersLanguage, culture, drillThroughId, null);
        }
        
        public void GetDrillThroughInfoAsync(string id, string reportName, string historyID, string userLanguage, System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue> parametersValues, string parametersLanguage, string culture, string drillThroughId, object userState) {
            if ((this.onBeginGetDrillThroughInfoDelegate == null)) {
                this.onBeginGetDrillThroughInfoDelegate = new BeginOperationDelegate(this.OnBeginGetDrillThroughInfo);
            }
            if ((this.onEndGetDrillThroughInfoDelegate == null)) {
                this.onEndGetDrillThroughInfoDelegate = new EndOperationDelegate(this.OnEndGetDrillThroughInfo);
            }
            if ((this.onGetDrillThroughInfoCompletedDelegate == null)) {
                this.onGetDrillThroughInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDrillThroughInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetDrillThroughInfoDelegate, new object[] {
                        id,
                        reportName,
                        historyID,
                        userLanguage,
                        credentials,
                        parametersValues,
                        parametersLanguage,
                        culture,
                        drillThroughId}, this.onEndGetDrillThroughInfoDelegate, this.onGetDrillThroughInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetCustomExportFilters(GarteTo.ReportingServices.Viewer.Client.ReportService.ThumbnailSize thumbnailSize, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCustomExportFilters(thumbnailSize, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ExportFilter> IReportService.EndGetCustomExportFilters(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetCustomExportFilters(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginGetCustomExportFilters(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ThumbnailSize thumbnailSize = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ThumbnailSize)(inValues[0]));
            return ((IReportService)(this)).BeginGetCustomExportFilters(thumbnailSize, callback, asyncState);
        }
        
        private object[] OnEndGetCustomExportFilters(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ExportFilter> retVal = ((IReportService)(this)).EndGetCustomExportFilters(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnGetCustomExportFiltersCompleted(object state) {
            if ((this.GetCustomExportFiltersCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCustomExportFiltersCompleted(this, new GetCustomExportFiltersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCustomExportFiltersAsync(GarteTo.ReportingServices.Viewer.Client.ReportService.ThumbnailSize thumbnailSize) {
            this.GetCustomExportFiltersAsync(thumbnailSize, null);
        }
        
        public void GetCustomExportFiltersAsync(GarteTo.ReportingServices.Viewer.Client.ReportService.ThumbnailSize thumbnailSize, object userState) {
            if ((this.onBeginGetCustomExportFiltersDelegate == null)) {
                this.onBeginGetCustomExportFiltersDelegate = new BeginOperationDelegate(this.OnBeginGetCustomExportFilters);
            }
            if ((this.onEndGetCustomExportFiltersDelegate == null)) {
                this.onEndGetCustomExportFiltersDelegate = new EndOperationDelegate(this.OnEndGetCustomExportFilters);
            }
            if ((this.onGetCustomExportFiltersCompletedDelegate == null)) {
                this.onGetCustomExportFiltersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCustomExportFiltersCompleted);
            }
            base.InvokeAsync(this.onBeginGetCustomExportFiltersDelegate, new object[] {
                        thumbnailSize}, this.onEndGetCustomExportFiltersDelegate, this.onGetCustomExportFiltersCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginExportToStream(string id, string documentName, string format, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExportToStream(id, documentName, format, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportService.EndExportToStream(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase Error, out string FileName, out string MimeType, System.IAsyncResult result) {
            return base.Channel.EndExportToStream(out Error, out FileName, out MimeType, result);
        }
        
        private System.IAsyncResult OnBeginExportToStream(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string documentName = ((string)(inValues[1]));
            string format = ((string)(inValues[2]));
            return ((IReportService)(this)).BeginExportToStream(id, documentName, format, callback, asyncState);
        }
        
        private object[] OnEndExportToStream(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase Error = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            string FileName = base.GetDefaultValueForInitialization<string>();
            string MimeType = base.GetDefaultValueForInitialization<string>();
            byte[] retVal = ((IReportService)(this)).EndExportToStream(out Error, out FileName, out MimeType, result);
            return new object[] {
                    Error,
                    FileName,
                    MimeType,
                    retVal};
        }
        
        private void OnExportToStreamCompleted(object state) {
            if ((this.ExportToStreamCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExportToStreamCompleted(this, new ExportToStreamCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExportToStreamAsync(string id, string documentName, string format) {
            this.ExportToStreamAsync(id, documentName, format, null);
        }
        
        public void ExportToStreamAsync(string id, string documentName, string format, object userState) {
            if ((this.onBeginExportToStreamDelegate == null)) {
                this.onBeginExportToStreamDelegate = new BeginOperationDelegate(this.OnBeginExportToStream);
            }
            if ((this.onEndExportToStreamDelegate == null)) {
                this.onEndExportToStreamDelegate = new EndOperationDelegate(this.OnEndExportToStream);
            }
            if ((this.onExportToStreamCompletedDelegate == null)) {
                this.onExportToStreamCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportToStreamCompleted);
            }
            base.InvokeAsync(this.onBeginExportToStreamDelegate, new object[] {
                        id,
                        documentName,
                        format}, this.onEndExportToStreamDelegate, this.onExportToStreamCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetDocumentInfo(string id, string userLanguage, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocumentInfo(id, userLanguage, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.DocumentInfo IReportService.EndGetDocumentInfo(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetDocumentInfo(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginGetDocumentInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string userLanguage = ((string)(inValues[1]));
            return ((IReportService)(this)).BeginGetDocumentInfo(id, userLanguage, callback, asyncState);
        }
        
        private object[] OnEndGetDocumentInfo(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            GarteTo.ReportingServices.Viewer.Client.ReportService.DocumentInfo retVal = ((IReportService)(this)).EndGetDocumentInfo(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnGetDocumentInfoCompleted(object state) {
            if ((this.GetDocumentInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDocumentInfoCompleted(this, new GetDocumentInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDocumentInfoAsync(string id, string userLanguage) {
            this.GetDocumentInfoAsync(id, userLanguage, null);
        }
        
        public void GetDocumentInfoAsync(string id, string userLanguage, object userState) {
            if ((this.onBeginGetDocumentInfoDelegate == null)) {
                this.onBeginGetDocumentInfoDelegate = new BeginOperationDelegate(this.OnBeginGetDocumentInfo);
            }
            if ((this.onEndGetDocumentInfoDelegate == null)) {
                this.onEndGetDocumentInfoDelegate = new EndOperationDelegate(this.OnEndGetDocumentInfo);
            }
            if ((this.onGetDocumentInfoCompletedDelegate == null)) {
                this.onGetDocumentInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetDocumentInfoDelegate, new object[] {
                        id,
                        userLanguage}, this.onEndGetDocumentInfoDelegate, this.onGetDocumentInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginSetDataSourcesCredentialsFullRequest(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetDataSourcesCredentialsFullRequest(parameters, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo IReportService.EndSetDataSourcesCredentialsFullRequest(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndSetDataSourcesCredentialsFullRequest(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginSetDataSourcesCredentialsFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters = ((GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters)(inValues[0]));
            return ((IReportService)(this)).BeginSetDataSourcesCredentialsFullRequest(parameters, callback, asyncState);
        }
        
        private object[] OnEndSetDataSourcesCredentialsFullRequest(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo retVal = ((IReportService)(this)).EndSetDataSourcesCredentialsFullRequest(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnSetDataSourcesCredentialsFullRequestCompleted(object state) {
            if ((this.SetDataSourcesCredentialsFullRequestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetDataSourcesCredentialsFullRequestCompleted(this, new SetDataSourcesCredentialsFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetDataSourcesCredentialsFullRequestAsync(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters) {
            this.SetDataSourcesCredentialsFullRequestAsync(parameters, null);
        }
        
        public void SetDataSourcesCredentialsFullRequestAsync(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, object userState) {
            if ((this.onBeginSetDataSourcesCredentialsFullRequestDelegate == null)) {
                this.onBeginSetDataSourcesCredentialsFullRequestDelegate = new BeginOperationDelegate(this.OnBeginSetDataSourcesCredentialsFullRequest);
            }
            if ((this.onEndSetDataSourcesCredentialsFullRequestDelegate == null)) {
                this.onEndSetDataSourcesCredentialsFullRequestDelegate = new EndOperationDelegate(this.OnEndSetDataSourcesCredentialsFullRequest);
            }
            if ((this.onSetDataSourcesCredentialsFullRequestCompletedDelegate == null)) {
                this.onSetDataSourcesCredentialsFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDataSourcesCredentialsFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginSetDataSourcesCredentialsFullRequestDelegate, new object[] {
                        parameters}, this.onEndSetDataSourcesCredentialsFullRequestDelegate, this.onSetDataSourcesCredentialsFullRequestCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginSetParametersFullRequest(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetParametersFullRequest(parameters, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo IReportService.EndSetParametersFullRequest(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndSetParametersFullRequest(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginSetParametersFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters = ((GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters)(inValues[0]));
            return ((IReportService)(this)).BeginSetParametersFullRequest(parameters, callback, asyncState);
        }
        
        private object[] OnEndSetParametersFullRequest(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo retVal = ((IReportService)(this)).EndSetParametersFullRequest(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnSetParametersFullRequestCompleted(object state) {
            if ((this.SetParametersFullRequestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetParametersFullRequestCompleted(this, new SetParametersFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetParametersFullRequestAsync(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters) {
            this.SetParametersFullRequestAsync(parameters, null);
        }
        
        public void SetParametersFullRequestAsync(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, object userState) {
            if ((this.onBeginSetParametersFullRequestDelegate == null)) {
                this.onBeginSetParametersFullRequestDelegate = new BeginOperationDelegate(this.OnBeginSetParametersFullRequest);
            }
            if ((this.onEndSetParametersFullRequestDelegate == null)) {
                this.onEndSetParametersFullRequestDelegate = new EndOperationDelegate(this.OnEndSetParametersFullRequest);
            }
            if ((this.onSetParametersFullRequestCompletedDelegate == null)) {
                this.onSetParametersFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetParametersFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginSetParametersFullRequestDelegate, new object[] {
                        parameters}, this.onEndSetParametersFullRequestDelegate, this.onSetParametersFullRequestCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginRenderWithCultureInfoFullRequest(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRenderWithCultureInfoFullRequest(parameters, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IReportService.EndRenderWithCultureInfoFullRequest(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndRenderWithCultureInfoFullRequest(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginRenderWithCultureInfoFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters = ((GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters)(inValues[0]));
            return ((IReportService)(this)).BeginRenderWithCultureInfoFullRequest(parameters, callback, asyncState);
        }
        
        private object[] OnEndRenderWithCultureInfoFullRequest(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            string retVal = ((IReportService)(this)).EndRenderWithCultureInfoFullRequest(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnRenderWithCultureInfoFullRequestCompleted(object state) {
            if ((this.RenderWithCultureInfoFullRequestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RenderWithCultureInfoFullRequestCompleted(this, new RenderWithCultureInfoFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RenderWithCultureInfoFullRequestAsync(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters) {
            this.RenderWithCultureInfoFullRequestAsync(parameters, null);
        }
        
        public void RenderWithCultureInfoFullRequestAsync(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, object userState) {
            if ((this.onBeginRenderWithCultureInfoFullRequestDelegate == null)) {
                this.onBeginRenderWithCultureInfoFullRequestDelegate = new BeginOperationDelegate(this.OnBeginRenderWithCultureInfoFullRequest);
            }
            if ((this.onEndRenderWithCultureInfoFullRequestDelegate == null)) {
                this.onEndRenderWithCultureInfoFullRequestDelegate = new EndOperationDelegate(this.OnEndRenderWithCultureInfoFullRequest);
            }
            if ((this.onRenderWithCultureInfoFullRequestCompletedDelegate == null)) {
                this.onRenderWithCultureInfoFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRenderWithCultureInfoFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginRenderWithCultureInfoFullRequestDelegate, new object[] {
                        parameters}, this.onEndRenderWithCultureInfoFullRequestDelegate, this.onRenderWithCultureInfoFullRequestCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetDocumentInfoFullRequest(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocumentInfoFullRequest(parameters, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.DocumentInfo IReportService.EndGetDocumentInfoFullRequest(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase reportError, System.IAsyncResult result) {
            return base.Channel.EndGetDocumentInfoFullRequest(out reportError, result);
        }
        
        private System.IAsyncResult OnBeginGetDocumentInfoFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters = ((GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters)(inValues[0]));
            return ((IReportService)(this)).BeginGetDocumentInfoFullRequest(parameters, callback, asyncState);
        }
        
        private object[] OnEndGetDocumentInfoFullRequest(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase reportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            GarteTo.ReportingServices.Viewer.Client.ReportService.DocumentInfo retVal = ((IReportService)(this)).EndGetDocumentInfoFullRequest(out reportError, result);
            return new object[] {
                    reportError,
                    retVal};
        }
        
        private void OnGetDocumentInfoFullRequestCompleted(object state) {
            if ((this.GetDocumentInfoFullRequestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDocumentInfoFullRequestCompleted(this, new GetDocumentInfoFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDocumentInfoFullRequestAsync(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters) {
            this.GetDocumentInfoFullRequestAsync(parameters, null);
        }
        
        public void GetDocumentInfoFullRequestAsync(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, object userState) {
            if ((this.onBeginGetDocumentInfoFullRequestDelegate == null)) {
                this.onBeginGetDocumentInfoFullRequestDelegate = new BeginOperationDelegate(this.OnBeginGetDocumentInfoFullRequest);
            }
            if ((this.onEndGetDocumentInfoFullRequestDelegate == null)) {
                this.onEndGetDocumentInfoFullRequestDelegate = new EndOperationDelegate(this.OnEndGetDocumentInfoFullRequest);
            }
            if ((this.onGetDocumentInfoFullRequestCompletedDelegate == null)) {
                this.onGetDocumentInfoFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentInfoFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginGetDocumentInfoFullRequestDelegate, new object[] {
                        parameters}, this.onEndGetDocumentInfoFullRequestDelegate, this.onGetDocumentInfoFullRequestCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetPageInfoFullRequest(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, int pageNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPageInfoFullRequest(parameters, pageNumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.PageInfo IReportService.EndGetPageInfoFullRequest(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetPageInfoFullRequest(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginGetPageInfoFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters = ((GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters)(inValues[0]));
            int pageNumber = ((int)(inValues[1]));
            return ((IReportService)(this)).BeginGetPageInfoFullRequest(parameters, pageNumber, callback, asyncState);
        }
        
        private object[] OnEndGetPageInfoFullRequest(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            GarteTo.ReportingServices.Viewer.Client.ReportService.PageInfo retVal = ((IReportService)(this)).EndGetPageInfoFullRequest(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnGetPageInfoFullRequestCompleted(object state) {
            if ((this.GetPageInfoFullRequestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPageInfoFullRequestCompleted(this, new GetPageInfoFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPageInfoFullRequestAsync(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, int pageNumber) {
            this.GetPageInfoFullRequestAsync(parameters, pageNumber, null);
        }
        
        public void GetPageInfoFullRequestAsync(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, int pageNumber, object userState) {
            if ((this.onBeginGetPageInfoFullRequestDelegate == null)) {
                this.onBeginGetPageInfoFullRequestDelegate = new BeginOperationDelegate(this.OnBeginGetPageInfoFullRequest);
            }
            if ((this.onEndGetPageInfoFullRequestDelegate == null)) {
                this.onEndGetPageInfoFullRequestDelegate = new EndOperationDelegate(this.OnEndGetPageInfoFullRequest);
            }
            if ((this.onGetPageInfoFullRequestCompletedDelegate == null)) {
                this.onGetPageInfoFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPageInfoFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginGetPageInfoFullRequestDelegate, new object[] {
                        parameters,
                        pageNumber}, this.onEndGetPageInfoFullRequestDelegate, this.onGetPageInfoFullRequestCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginLoadDrillthroughTargetFullRequest(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, string drillThroughId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoadDrillthroughTargetFullRequest(parameters, drillThroughId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo IReportService.EndLoadDrillthroughTargetFullRequest(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndLoadDrillthroughTargetFullRequest(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginLoadDrillthroughTargetFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters = ((GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters)(inValues[0]));
            string drillThroughId = ((string)(inValues[1]));
            return ((IReportService)(this)).BeginLoadDrillthroughTargetFullRequest(parameters, drillThroughId, callback, asyncState);
        }
        
        private object[] OnEndLoadDrillthroughTargetFullRequest(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo retVal = ((IReportService)(this)).EndLoadDrillthroughTargetFullRequest(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnLoadDrillthroughTargetFullRequestCompleted(object state) {
            if ((this.LoadDrillthroughTargetFullRequestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoadDrillthroughTargetFullRequestCompleted(this, new LoadDrillthroughTargetFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoadDrillthroughTargetFullRequestAsync(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, string drillThroughId) {
            this.LoadDrillthroughTargetFullRequestAsync(parameters, drillThroughId, null);
        }
        
        public void LoadDrillthroughTargetFullRequestAsync(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, string drillThroughId, object userState) {
            if ((this.onBeginLoadDrillthroughTargetFullRequestDelegate == null)) {
                this.onBeginLoadDrillthroughTargetFullRequestDelegate = new BeginOperationDelegate(this.OnBeginLoadDrillthroughTargetFullRequest);
            }
            if ((this.onEndLoadDrillthroughTargetFullRequestDelegate == null)) {
                this.onEndLoadDrillthroughTargetFullRequestDelegate = new EndOperationDelegate(this.OnEndLoadDrillthroughTargetFullRequest);
            }
            if ((this.onLoadDrillthroughTargetFullRequestCompletedDelegate == null)) {
                this.onLoadDrillthroughTargetFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadDrillthroughTargetFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginLoadDrillthroughTargetFullRequestDelegate, new object[] {
                        parameters,
                        drillThroughId}, this.onEndLoadDrillthroughTargetFullRequestDelegate, this.onLoadDrillthroughTargetFullRequestCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginRender(string id, string userLanguage, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRender(id, userLanguage, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IReportService.EndRender(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndRender(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginRender(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string userLanguage = ((string)(inValues[1]));
            return ((IReportService)(this)).BeginRender(id, userLanguage, callback, asyncState);
        }
        
        private object[] OnEndRender(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            string retVal = ((IReportService)(this)).EndRender(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnRenderCompleted(object state) {
            if ((this.RenderCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RenderCompleted(this, new RenderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RenderAsync(string id, string userLanguage) {
            this.RenderAsync(id, userLanguage, null);
        }
        
        public void RenderAsync(string id, string userLanguage, object userState) {
            if ((this.onBeginRenderDelegate == null)) {
                this.onBeginRenderDelegate = new BeginOperationDelegate(this.OnBeginRender);
            }
            if ((this.onEndRenderDelegate == null)) {
                this.onEndRenderDelegate = new EndOperationDelegate(this.OnEndRender);
            }
            if ((this.onRenderCompletedDelegate == null)) {
                this.onRenderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRenderCompleted);
            }
            base.InvokeAsync(this.onBeginRenderDelegate, new object[] {
                        id,
                        userLanguage}, this.onEndRenderDelegate, this.onRenderCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginRenderWithCultureInfo(string id, string culture, string userLanguage, string xamlTargetClient, int xDpi, int yDpi, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRenderWithCultureInfo(id, culture, userLanguage, xamlTargetClient, xDpi, yDpi, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IReportService.EndRenderWithCultureInfo(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndRenderWithCultureInfo(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginRenderWithCultureInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string culture = ((string)(inValues[1]));
            string userLanguage = ((string)(inValues[2]));
            string xamlTargetClient = ((string)(inValues[3]));
            int xDpi = ((int)(inValues[4]));
            int yDpi = ((int)(inValues[5]));
            return ((IReportService)(this)).BeginRenderWithCultureInfo(id, culture, userLanguage, xamlTargetClient, xDpi, yDpi, callback, asyncState);
        }
        
        private object[] OnEndRenderWithCultureInfo(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            string retVal = ((IReportService)(this)).EndRenderWithCultureInfo(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnRenderWithCultureInfoCompleted(object state) {
            if ((this.RenderWithCultureInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RenderWithCultureInfoCompleted(this, new RenderWithCultureInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RenderWithCultureInfoAsync(string id, string culture, string userLanguage, string xamlTargetClient, int xDpi, int yDpi) {
            this.RenderWithCultureInfoAsync(id, culture, userLanguage, xamlTargetClient, xDpi, yDpi, null);
        }
        
        public void RenderWithCultureInfoAsync(string id, string culture, string userLanguage, string xamlTargetClient, int xDpi, int yDpi, object userState) {
            if ((this.onBeginRenderWithCultureInfoDelegate == null)) {
                this.onBeginRenderWithCultureInfoDelegate = new BeginOperationDelegate(this.OnBeginRenderWithCultureInfo);
            }
            if ((this.onEndRenderWithCultureInfoDelegate == null)) {
                this.onEndRenderWithCultureInfoDelegate = new EndOperationDelegate(this.OnEndRenderWithCultureInfo);
            }
            if ((this.onRenderWithCultureInfoCompletedDelegate == null)) {
                this.onRenderWithCultureInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRenderWithCultureInfoCompleted);
            }
            base.InvokeAsync(this.onBeginRenderWithCultureInfoDelegate, new object[] {
                        id,
                        culture,
                        userLanguage,
                        xamlTargetClient,
                        xDpi,
                        yDpi}, this.onEndRenderWithCultureInfoDelegate, this.onRenderWithCultureInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetPageInfo(string id, string userLanguage, int pageNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPageInfo(id, userLanguage, pageNumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.PageInfo IReportService.EndGetPageInfo(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetPageInfo(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginGetPageInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string userLanguage = ((string)(inValues[1]));
            int pageNumber = ((int)(inValues[2]));
            return ((IReportService)(this)).BeginGetPageInfo(id, userLanguage, pageNumber, callback, asyncState);
        }
        
        private object[] OnEndGetPageInfo(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            GarteTo.ReportingServices.Viewer.Client.ReportService.PageInfo retVal = ((IReportService)(this)).EndGetPageInfo(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnGetPageInfoCompleted(object state) {
            if ((this.GetPageInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPageInfoCompleted(this, new GetPageInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPageInfoAsync(string id, string userLanguage, int pageNumber) {
            this.GetPageInfoAsync(id, userLanguage, pageNumber, null);
        }
        
        public void GetPageInfoAsync(string id, string userLanguage, int pageNumber, object userState) {
            if ((this.onBeginGetPageInfoDelegate == null)) {
                this.onBeginGetPageInfoDelegate = new BeginOperationDelegate(this.OnBeginGetPageInfo);
            }
            if ((this.onEndGetPageInfoDelegate == null)) {
                this.onEndGetPageInfoDelegate = new EndOperationDelegate(this.OnEndGetPageInfo);
            }
            if ((this.onGetPageInfoCompletedDelegate == null)) {
                this.onGetPageInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPageInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetPageInfoDelegate, new object[] {
                        id,
                        userLanguage,
                        pageNumber}, this.onEndGetPageInfoDelegate, this.onGetPageInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginInit(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInit(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.InitialOptions IReportService.EndInit(System.IAsyncResult result) {
            return base.Channel.EndInit(result);
        }
        
        private System.IAsyncResult OnBeginInit(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IReportService)(this)).BeginInit(callback, asyncState);
        }
        
        private object[] OnEndInit(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.InitialOptions retVal = ((IReportService)(this)).EndInit(result);
            return new object[] {
                    retVal};
        }
        
        private void OnInitCompleted(object state) {
            if ((this.InitCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.InitCompleted(this, new InitCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void InitAsync() {
            this.InitAsync(null);
        }
        
        public void InitAsync(object userState) {
            if ((this.onBeginInitDelegate == null)) {
                this.onBeginInitDelegate = new BeginOperationDelegate(this.OnBeginInit);
            }
            if ((this.onEndInitDelegate == null)) {
                this.onEndInitDelegate = new EndOperationDelegate(this.OnEndInit);
            }
            if ((this.onInitCompletedDelegate == null)) {
                this.onInitCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInitCompleted);
            }
            base.InvokeAsync(this.onBeginInitDelegate, null, this.onEndInitDelegate, this.onInitCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginInitializeRenderingOptions(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInitializeRenderingOptions(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.InitialOptions IReportService.EndInitializeRenderingOptions(System.IAsyncResult result) {
            return base.Channel.EndInitializeRenderingOptions(result);
        }
        
        private System.IAsyncResult OnBeginInitializeRenderingOptions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IReportService)(this)).BeginInitializeRenderingOptions(callback, asyncState);
        }
        
        private object[] OnEndInitializeRenderingOptions(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.InitialOptions retVal = ((IReportService)(this)).EndInitializeRenderingOptions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnInitializeRenderingOptionsCompleted(object state) {
            if ((this.InitializeRenderingOptionsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.InitializeRenderingOptionsCompleted(this, new InitializeRenderingOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void InitializeRenderingOptionsAsync() {
            this.InitializeRenderingOptionsAsync(null);
        }
        
        public void InitializeRenderingOptionsAsync(object userState) {
            if ((this.onBeginInitializeRenderingOptionsDelegate == null)) {
                this.onBeginInitializeRenderingOptionsDelegate = new BeginOperationDelegate(this.OnBeginInitializeRenderingOptions);
            }
            if ((this.onEndInitializeRenderingOptionsDelegate == null)) {
                this.onEndInitializeRenderingOptionsDelegate = new EndOperationDelegate(this.OnEndInitializeRenderingOptions);
            }
            if ((this.onInitializeRenderingOptionsCompletedDelegate == null)) {
                this.onInitializeRenderingOptionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInitializeRenderingOptionsCompleted);
            }
            base.InvokeAsync(this.onBeginInitializeRenderingOptionsDelegate, null, this.onEndInitializeRenderingOptionsDelegate, this.onInitializeRenderingOptionsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginFind(string id, string userLanguage, GarteTo.ReportingServices.Viewer.Client.ReportService.FindOptions findOptions, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFind(id, userLanguage, findOptions, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.SearchResult IReportService.EndFind(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndFind(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginFind(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string userLanguage = ((string)(inValues[1]));
            GarteTo.ReportingServices.Viewer.Client.ReportService.FindOptions findOptions = ((GarteTo.ReportingServices.Viewer.Client.ReportService.FindOptions)(inValues[2]));
            return ((IReportService)(this)).BeginFind(id, userLanguage, findOptions, callback, asyncState);
        }
        
        private object[] OnEndFind(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            GarteTo.ReportingServices.Viewer.Client.ReportService.SearchResult retVal = ((IReportService)(this)).EndFind(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnFindCompleted(object state) {
            if ((this.FindCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.FindCompleted(this, new FindCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindAsync(string id, string userLanguage, GarteTo.ReportingServices.Viewer.Client.ReportService.FindOptions findOptions) {
            this.FindAsync(id, userLanguage, findOptions, null);
        }
        
        public void FindAsync(string id, string userLanguage, GarteTo.ReportingServices.Viewer.Client.ReportService.FindOptions findOptions, object userState) {
            if ((this.onBeginFindDelegate == null)) {
                this.onBeginFindDelegate = new BeginOperationDelegate(this.OnBeginFind);
            }
            if ((this.onEndFindDelegate == null)) {
                this.onEndFindDelegate = new EndOperationDelegate(this.OnEndFind);
            }
            if ((this.onFindCompletedDelegate == null)) {
                this.onFindCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindCompleted);
            }
            base.InvokeAsync(this.onBeginFindDelegate, new object[] {
                        id,
                        userLanguage,
                        findOptions}, this.onEndFindDelegate, this.onFindCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginFindFullRequest(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, GarteTo.ReportingServices.Viewer.Client.ReportService.FindOptions findOptions, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindFullRequest(parameters, findOptions, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.SearchResult IReportService.EndFindFullRequest(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndFindFullRequest(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginFindFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters = ((GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters)(inValues[0]));
            GarteTo.ReportingServices.Viewer.Client.ReportService.FindOptions findOptions = ((GarteTo.ReportingServices.Viewer.Client.ReportService.FindOptions)(inValues[1]));
            return ((IReportService)(this)).BeginFindFullRequest(parameters, findOptions, callback, asyncState);
        }
        
        private object[] OnEndFindFullRequest(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            GarteTo.ReportingServices.Viewer.Client.ReportService.SearchResult retVal = ((IReportService)(this)).EndFindFullRequest(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnFindFullRequestCompleted(object state) {
            if ((this.FindFullRequestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.FindFullRequestCompleted(this, new FindFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindFullRequestAsync(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, GarteTo.ReportingServices.Viewer.Client.ReportService.FindOptions findOptions) {
            this.FindFullRequestAsync(parameters, findOptions, null);
        }
        
        public void FindFullRequestAsync(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, GarteTo.ReportingServices.Viewer.Client.ReportService.FindOptions findOptions, object userState) {
            if ((this.onBeginFindFullRequestDelegate == null)) {
                this.onBeginFindFullRequestDelegate = new BeginOperationDelegate(this.OnBeginFindFullRequest);
            }
            if ((this.onEndFindFullRequestDelegate == null)) {
                this.onEndFindFullRequestDelegate = new EndOperationDelegate(this.OnEndFindFullRequest);
            }
            if ((this.onFindFullRequestCompletedDelegate == null)) {
                this.onFindFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginFindFullRequestDelegate, new object[] {
                        parameters,
                        findOptions}, this.onEndFindFullRequestDelegate, this.onFindFullRequestCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginSort(string id, string elementId, GarteTo.ReportingServices.Viewer.Client.ReportService.SortDirectionEnum sortDirection, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSort(id, elementId, sortDirection, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IReportService.EndSort(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase reportError, System.IAsyncResult result) {
            return base.Channel.EndSort(out reportError, result);
        }
        
        private System.IAsyncResult OnBeginSort(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string elementId = ((string)(inValues[1]));
            GarteTo.ReportingServices.Viewer.Client.ReportService.SortDirectionEnum sortDirection = ((GarteTo.ReportingServices.Viewer.Client.ReportService.SortDirectionEnum)(inValues[2]));
            return ((IReportService)(this)).BeginSort(id, elementId, sortDirection, callback, asyncState);
        }
        
        private object[] OnEndSort(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase reportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            int retVal = ((IReportService)(this)).EndSort(out reportError, result);
            return new object[] {
                    reportError,
                    retVal};
        }
        
        private void OnSortCompleted(object state) {
            if ((this.SortCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SortCompleted(this, new SortCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SortAsync(string id, string elementId, GarteTo.ReportingServices.Viewer.Client.ReportService.SortDirectionEnum sortDirection) {
            this.SortAsync(id, elementId, sortDirection, null);
        }
        
        public void SortAsync(string id, string elementId, GarteTo.ReportingServices.Viewer.Client.ReportService.SortDirectionEnum sortDirection, object userState) {
            if ((this.onBeginSortDelegate == null)) {
                this.onBeginSortDelegate = new BeginOperationDelegate(this.OnBeginSort);
            }
            if ((this.onEndSortDelegate == null)) {
                this.onEndSortDelegate = new EndOperationDelegate(this.OnEndSort);
            }
            if ((this.onSortCompletedDelegate == null)) {
                this.onSortCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSortCompleted);
            }
            base.InvokeAsync(this.onBeginSortDelegate, new object[] {
                        id,
                        elementId,
                        sortDirection}, this.onEndSortDelegate, this.onSortCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginToggleItem(string id, string elementId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginToggleItem(id, elementId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IReportService.EndToggleItem(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase reportError, System.IAsyncResult result) {
            return base.Channel.EndToggleItem(out reportError, result);
        }
        
        private System.IAsyncResult OnBeginToggleItem(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string elementId = ((string)(inValues[1]));
            return ((IReportService)(this)).BeginToggleItem(id, elementId, callback, asyncState);
        }
        
        private object[] OnEndToggleItem(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase reportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            bool retVal = ((IReportService)(this)).EndToggleItem(out reportError, result);
            return new object[] {
                    reportError,
                    retVal};
        }
        
        private void OnToggleItemCompleted(object state) {
            if ((this.ToggleItemCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ToggleItemCompleted(this, new ToggleItemCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ToggleItemAsync(string id, string elementId) {
            this.ToggleItemAsync(id, elementId, null);
        }
        
        public void ToggleItemAsync(string id, string elementId, object userState) {
            if ((this.onBeginToggleItemDelegate == null)) {
                this.onBeginToggleItemDelegate = new BeginOperationDelegate(this.OnBeginToggleItem);
            }
            if ((this.onEndToggleItemDelegate == null)) {
                this.onEndToggleItemDelegate = new EndOperationDelegate(this.OnEndToggleItem);
            }
            if ((this.onToggleItemCompletedDelegate == null)) {
                this.onToggleItemCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnToggleItemCompleted);
            }
            base.InvokeAsync(this.onBeginToggleItemDelegate, new object[] {
                        id,
                        elementId}, this.onEndToggleItemDelegate, this.onToggleItemCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginToggleItemPageNumber(string id, string userLanguage, string elementId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginToggleItemPageNumber(id, userLanguage, elementId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IReportService.EndToggleItemPageNumber(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase reportError, System.IAsyncResult result) {
            return base.Channel.EndToggleItemPageNumber(out reportError, result);
        }
        
        private System.IAsyncResult OnBeginToggleItemPageNumber(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string userLanguage = ((string)(inValues[1]));
            string elementId = ((string)(inValues[2]));
            return ((IReportService)(this)).BeginToggleItemPageNumber(id, userLanguage, elementId, callback, asyncState);
        }
        
        private object[] OnEndToggleItemPageNumber(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase reportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            int retVal = ((IReportService)(this)).EndToggleItemPageNumber(out reportError, result);
            return new object[] {
                    reportError,
                    retVal};
        }
        
        private void OnToggleItemPageNumberCompleted(object state) {
            if ((this.ToggleItemPageNumberCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ToggleItemPageNumberCompleted(this, new ToggleItemPageNumberCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ToggleItemPageNumberAsync(string id, string userLanguage, string elementId) {
            this.ToggleItemPageNumberAsync(id, userLanguage, elementId, null);
        }
        
        public void ToggleItemPageNumberAsync(string id, string userLanguage, string elementId, object userState) {
            if ((this.onBeginToggleItemPageNumberDelegate == null)) {
                this.onBeginToggleItemPageNumberDelegate = new BeginOperationDelegate(this.OnBeginToggleItemPageNumber);
            }
            if ((this.onEndToggleItemPageNumberDelegate == null)) {
                this.onEndToggleItemPageNumberDelegate = new EndOperationDelegate(this.OnEndToggleItemPageNumber);
            }
            if ((this.onToggleItemPageNumberCompletedDelegate == null)) {
                this.onToggleItemPageNumberCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnToggleItemPageNumberCompleted);
            }
            base.InvokeAsync(this.onBeginToggleItemPageNumberDelegate, new object[] {
                        id,
                        userLanguage,
                        elementId}, this.onEndToggleItemPageNumberDelegate, this.onToggleItemPageNumberCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetPageThumbnail(int pageNumber, string userLanguage, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPageThumbnail(pageNumber, userLanguage, id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.ThumbnailInfo IReportService.EndGetPageThumbnail(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetPageThumbnail(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginGetPageThumbnail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int pageNumber = ((int)(inValues[0]));
            string userLanguage = ((string)(inValues[1]));
            string id = ((string)(inValues[2]));
            return ((IReportService)(this)).BeginGetPageThumbnail(pageNumber, userLanguage, id, callback, asyncState);
        }
        
        private object[] OnEndGetPageThumbnail(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            GarteTo.ReportingServices.Viewer.Client.ReportService.ThumbnailInfo retVal = ((IReportService)(this)).EndGetPageThumbnail(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnGetPageThumbnailCompleted(object state) {
            if ((this.GetPageThumbnailCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPageThumbnailCompleted(this, new GetPageThumbnailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPageThumbnailAsync(int pageNumber, string userLanguage, string id) {
            this.GetPageThumbnailAsync(pageNumber, userLanguage, id, null);
        }
        
        public void GetPageThumbnailAsync(int pageNumber, string userLanguage, string id, object userState) {
            if ((this.onBeginGetPageThumbnailDelegate == null)) {
                this.onBeginGetPageThumbnailDelegate = new BeginOperationDelegate(this.OnBeginGetPageThumbnail);
            }
            if ((this.onEndGetPageThumbnailDelegate == null)) {
                this.onEndGetPageThumbnailDelegate = new EndOperationDelegate(this.OnEndGetPageThumbnail);
            }
            if ((this.onGetPageThumbnailCompletedDelegate == null)) {
                this.onGetPageThumbnailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPageThumbnailCompleted);
            }
            base.InvokeAsync(this.onBeginGetPageThumbnailDelegate, new object[] {
                        pageNumber,
                        userLanguage,
                        id}, this.onEndGetPageThumbnailDelegate, this.onGetPageThumbnailCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginRequestImageStream(string id, string resourceId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRequestImageStream(id, resourceId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportService.EndRequestImageStream(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndRequestImageStream(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginRequestImageStream(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string resourceId = ((string)(inValues[1]));
            return ((IReportService)(this)).BeginRequestImageStream(id, resourceId, callback, asyncState);
        }
        
        private object[] OnEndRequestImageStream(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError = base.GetDefaultValueForInitialization<GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase>();
            byte[] retVal = ((IReportService)(this)).EndRequestImageStream(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnRequestImageStreamCompleted(object state) {
            if ((this.RequestImageStreamCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RequestImageStreamCompleted(this, new RequestImageStreamCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RequestImageStreamAsync(string id, string resourceId) {
            this.RequestImageStreamAsync(id, resourceId, null);
        }
        
        public void RequestImageStreamAsync(string id, string resourceId, object userState) {
            if ((this.onBeginRequestImageStreamDelegate == null)) {
                this.onBeginRequestImageStreamDelegate = new BeginOperationDelegate(this.OnBeginRequestImageStream);
            }
            if ((this.onEndRequestImageStreamDelegate == null)) {
                this.onEndRequestImageStreamDelegate = new EndOperationDelegate(this.OnEndRequestImageStream);
            }
            if ((this.onRequestImageStreamCompletedDelegate == null)) {
                this.onRequestImageStreamCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRequestImageStreamCompleted);
            }
            base.InvokeAsync(this.onBeginRequestImageStreamDelegate, new object[] {
                        id,
                        resourceId}, this.onEndRequestImageStreamDelegate, this.onRequestImageStreamCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginLogonUser(string userName, string password, string authority, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLogonUser(userName, password, authority, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase IReportService.EndLogonUser(System.IAsyncResult result) {
            return base.Channel.EndLogonUser(result);
        }
        
        private System.IAsyncResult OnBeginLogonUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userName = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            string authority = ((string)(inValues[2]));
            return ((IReportService)(this)).BeginLogonUser(userName, password, authority, callback, asyncState);
        }
        
        private object[] OnEndLogonUser(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase retVal = ((IReportService)(this)).EndLogonUser(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLogonUserCompleted(object state) {
            if ((this.LogonUserCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LogonUserCompleted(this, new LogonUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LogonUserAsync(string userName, string password, string authority) {
            this.LogonUserAsync(userName, password, authority, null);
        }
        
        public void LogonUserAsync(string userName, string password, string authority, object userState) {
            if ((this.onBeginLogonUserDelegate == null)) {
                this.onBeginLogonUserDelegate = new BeginOperationDelegate(this.OnBeginLogonUser);
            }
            if ((this.onEndLogonUserDelegate == null)) {
                this.onEndLogonUserDelegate = new EndOperationDelegate(this.OnEndLogonUser);
            }
            if ((this.onLogonUserCompletedDelegate == null)) {
                this.onLogonUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLogonUserCompleted);
            }
            base.InvokeAsync(this.onBeginLogonUserDelegate, new object[] {
                        userName,
                        password,
                        authority}, this.onEndLogonUserDelegate, this.onLogonUserCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginLogoff(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLogoff(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase IReportService.EndLogoff(System.IAsyncResult result) {
            return base.Channel.EndLogoff(result);
        }
        
        private System.IAsyncResult OnBeginLogoff(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IReportService)(this)).BeginLogoff(callback, asyncState);
        }
        
        private object[] OnEndLogoff(System.IAsyncResult result) {
            GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase retVal = ((IReportService)(this)).EndLogoff(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLogoffCompleted(object state) {
            if ((this.LogoffCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LogoffCompleted(this, new LogoffCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LogoffAsync() {
            this.LogoffAsync(null);
        }
        
        public void LogoffAsync(object userState) {
            if ((this.onBeginLogoffDelegate == null)) {
                this.onBeginLogoffDelegate = new BeginOperationDelegate(this.OnBeginLogoff);
            }
            if ((this.onEndLogoffDelegate == null)) {
                this.onEndLogoffDelegate = new EndOperationDelegate(this.OnEndLogoff);
            }
            if ((this.onLogoffCompletedDelegate == null)) {
                this.onLogoffCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLogoffCompleted);
            }
            base.InvokeAsync(this.onBeginLogoffDelegate, null, this.onEndLogoffDelegate, this.onLogoffCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IReportService CreateChannel() {
            return new ReportServiceClientChannel(this);
        }
        
        private class ReportServiceClientChannel : ChannelBase<IReportService>, IReportService {
            
            public ReportServiceClientChannel(System.ServiceModel.ClientBase<IReportService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginLoadReport(string report, string historyID, string userLanguage, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = report;
                _args[1] = historyID;
                _args[2] = userLanguage;
                System.IAsyncResult _result = base.BeginInvoke("LoadReport", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo EndLoadReport(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo)(base.EndInvoke("LoadReport", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginLoadDrillthroughTarget(string id, string DrillthroughID, string acceptLanuage, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = DrillthroughID;
                _args[2] = acceptLanuage;
                System.IAsyncResult _result = base.BeginInvoke("LoadDrillthroughTarget", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo EndLoadDrillthroughTarget(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo)(base.EndInvoke("LoadDrillthroughTarget", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginSetDataSourcesCredentials(string id, System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportDataSourceCredential> credentials, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = credentials;
                System.IAsyncResult _result = base.BeginInvoke("SetDataSourcesCredentials", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo EndSetDataSourcesCredentials(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo)(base.EndInvoke("SetDataSourcesCredentials", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginSetParameters(string id, string userLanguage, System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue> paramatersValues, string parametersLanguage, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = id;
                _args[1] = userLanguage;
                _args[2] = paramatersValues;
                _args[3] = parametersLanguage;
                System.IAsyncResult _result = base.BeginInvoke("SetParameters", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo EndSetParameters(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo)(base.EndInvoke("SetParameters", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginListExportsFormats(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("ListExportsFormats", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ExportsEnum> EndListExportsFormats(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ExportsEnum> _result = ((System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ExportsEnum>)(base.EndInvoke("ListExportsFormats", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDrillThroughInfo(string id, string reportName, string historyID, string userLanguage, System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ReportParameterValue> parametersValues, string parametersLanguage, string culture, string drillThroughId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[9];
                _args[0] = id;
                _args[1] = reportName;
                _args[2] = historyID;
                _args[3] = userLanguage;
                _args[4] = credentials;
                _args[5] = parametersValues;
                _args[6] = parametersLanguage;
                _args[7] = culture;
                _args[8] = drillThroughId;
                System.IAsyncResult _result = base.BeginInvoke("GetDrillThroughInfo", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.DrillThroughInfo EndGetDrillThroughInfo(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase reportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                GarteTo.ReportingServices.Viewer.Client.ReportService.DrillThroughInfo _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.DrillThroughInfo)(base.EndInvoke("GetDrillThroughInfo", _args, result)));
                reportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCustomExportFilters(GarteTo.ReportingServices.Viewer.Client.ReportService.ThumbnailSize thumbnailSize, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = thumbnailSize;
                System.IAsyncResult _result = base.BeginInvoke("GetCustomExportFilters", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ExportFilter> EndGetCustomExportFilters(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ExportFilter> _result = ((System.Collections.ObjectModel.ObservableCollection<GarteTo.ReportingServices.Viewer.Client.ReportService.ExportFilter>)(base.EndInvoke("GetCustomExportFilters", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginExportToStream(string id, string documentName, string format, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = documentName;
                _args[2] = format;
                System.IAsyncResult _result = base.BeginInvoke("ExportToStream", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndExportToStream(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase Error, out string FileName, out string MimeType, System.IAsyncResult result) {
                object[] _args = new object[3];
                byte[] _result = ((byte[])(base.EndInvoke("ExportToStream", _args, result)));
                Error = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                FileName = ((string)(_args[1]));
                MimeType = ((string)(_args[2]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDocumentInfo(string id, string userLanguage, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = userLanguage;
                System.IAsyncResult _result = base.BeginInvoke("GetDocumentInfo", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.DocumentInfo EndGetDocumentInfo(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                GarteTo.ReportingServices.Viewer.Client.ReportService.DocumentInfo _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.DocumentInfo)(base.EndInvoke("GetDocumentInfo", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginSetDataSourcesCredentialsFullRequest(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = parameters;
                System.IAsyncResult _result = base.BeginInvoke("SetDataSourcesCredentialsFullRequest", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo EndSetDataSourcesCredentialsFullRequest(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo)(base.EndInvoke("SetDataSourcesCredentialsFullRequest", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginSetParametersFullRequest(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = parameters;
                System.IAsyncResult _result = base.BeginInvoke("SetParametersFullRequest", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo EndSetParametersFullRequest(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo)(base.EndInvoke("SetParametersFullRequest", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginRenderWithCultureInfoFullRequest(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = parameters;
                System.IAsyncResult _result = base.BeginInvoke("RenderWithCultureInfoFullRequest", _args, callback, asyncState);
                return _result;
            }
            
            public string EndRenderWithCultureInfoFullRequest(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                string _result = ((string)(base.EndInvoke("RenderWithCultureInfoFullRequest", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDocumentInfoFullRequest(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = parameters;
                System.IAsyncResult _result = base.BeginInvoke("GetDocumentInfoFullRequest", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.DocumentInfo EndGetDocumentInfoFullRequest(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase reportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                GarteTo.ReportingServices.Viewer.Client.ReportService.DocumentInfo _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.DocumentInfo)(base.EndInvoke("GetDocumentInfoFullRequest", _args, result)));
                reportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPageInfoFullRequest(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, int pageNumber, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = parameters;
                _args[1] = pageNumber;
                System.IAsyncResult _result = base.BeginInvoke("GetPageInfoFullRequest", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.PageInfo EndGetPageInfoFullRequest(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                GarteTo.ReportingServices.Viewer.Client.ReportService.PageInfo _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.PageInfo)(base.EndInvoke("GetPageInfoFullRequest", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginLoadDrillthroughTargetFullRequest(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, string drillThroughId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = parameters;
                _args[1] = drillThroughId;
                System.IAsyncResult _result = base.BeginInvoke("LoadDrillthroughTargetFullRequest", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo EndLoadDrillthroughTargetFullRequest(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ReportExecutionInfo)(base.EndInvoke("LoadDrillthroughTargetFullRequest", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginRender(string id, string userLanguage, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = userLanguage;
                System.IAsyncResult _result = base.BeginInvoke("Render", _args, callback, asyncState);
                return _result;
            }
            
            public string EndRender(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                string _result = ((string)(base.EndInvoke("Render", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginRenderWithCultureInfo(string id, string culture, string userLanguage, string xamlTargetClient, int xDpi, int yDpi, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = id;
                _args[1] = culture;
                _args[2] = userLanguage;
                _args[3] = xamlTargetClient;
                _args[4] = xDpi;
                _args[5] = yDpi;
                System.IAsyncResult _result = base.BeginInvoke("RenderWithCultureInfo", _args, callback, asyncState);
                return _result;
            }
            
            public string EndRenderWithCultureInfo(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                string _result = ((string)(base.EndInvoke("RenderWithCultureInfo", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPageInfo(string id, string userLanguage, int pageNumber, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = userLanguage;
                _args[2] = pageNumber;
                System.IAsyncResult _result = base.BeginInvoke("GetPageInfo", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.PageInfo EndGetPageInfo(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                GarteTo.ReportingServices.Viewer.Client.ReportService.PageInfo _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.PageInfo)(base.EndInvoke("GetPageInfo", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginInit(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("Init", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.InitialOptions EndInit(System.IAsyncResult result) {
                object[] _args = new object[0];
                GarteTo.ReportingServices.Viewer.Client.ReportService.InitialOptions _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.InitialOptions)(base.EndInvoke("Init", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginInitializeRenderingOptions(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("InitializeRenderingOptions", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.InitialOptions EndInitializeRenderingOptions(System.IAsyncResult result) {
                object[] _args = new object[0];
                GarteTo.ReportingServices.Viewer.Client.ReportService.InitialOptions _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.InitialOptions)(base.EndInvoke("InitializeRenderingOptions", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginFind(string id, string userLanguage, GarteTo.ReportingServices.Viewer.Client.ReportService.FindOptions findOptions, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = userLanguage;
                _args[2] = findOptions;
                System.IAsyncResult _result = base.BeginInvoke("Find", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.SearchResult EndFind(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                GarteTo.ReportingServices.Viewer.Client.ReportService.SearchResult _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.SearchResult)(base.EndInvoke("Find", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginFindFullRequest(GarteTo.ReportingServices.Viewer.Client.ReportService.FullRequestParameters parameters, GarteTo.ReportingServices.Viewer.Client.ReportService.FindOptions findOptions, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = parameters;
                _args[1] = findOptions;
                System.IAsyncResult _result = base.BeginInvoke("FindFullRequest", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.SearchResult EndFindFullRequest(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                GarteTo.ReportingServices.Viewer.Client.ReportService.SearchResult _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.SearchResult)(base.EndInvoke("FindFullRequest", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginSort(string id, string elementId, GarteTo.ReportingServices.Viewer.Client.ReportService.SortDirectionEnum sortDirection, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = elementId;
                _args[2] = sortDirection;
                System.IAsyncResult _result = base.BeginInvoke("Sort", _args, callback, asyncState);
                return _result;
            }
            
            public int EndSort(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase reportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                int _result = ((int)(base.EndInvoke("Sort", _args, result)));
                reportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginToggleItem(string id, string elementId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = elementId;
                System.IAsyncResult _result = base.BeginInvoke("ToggleItem", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndToggleItem(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase reportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                bool _result = ((bool)(base.EndInvoke("ToggleItem", _args, result)));
                reportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginToggleItemPageNumber(string id, string userLanguage, string elementId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = userLanguage;
                _args[2] = elementId;
                System.IAsyncResult _result = base.BeginInvoke("ToggleItemPageNumber", _args, callback, asyncState);
                return _result;
            }
            
            public int EndToggleItemPageNumber(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase reportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                int _result = ((int)(base.EndInvoke("ToggleItemPageNumber", _args, result)));
                reportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPageThumbnail(int pageNumber, string userLanguage, string id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = pageNumber;
                _args[1] = userLanguage;
                _args[2] = id;
                System.IAsyncResult _result = base.BeginInvoke("GetPageThumbnail", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.ThumbnailInfo EndGetPageThumbnail(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                GarteTo.ReportingServices.Viewer.Client.ReportService.ThumbnailInfo _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ThumbnailInfo)(base.EndInvoke("GetPageThumbnail", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginRequestImageStream(string id, string resourceId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = resourceId;
                System.IAsyncResult _result = base.BeginInvoke("RequestImageStream", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndRequestImageStream(out GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                byte[] _result = ((byte[])(base.EndInvoke("RequestImageStream", _args, result)));
                ReportError = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginLogonUser(string userName, string password, string authority, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = userName;
                _args[1] = password;
                _args[2] = authority;
                System.IAsyncResult _result = base.BeginInvoke("LogonUser", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase EndLogonUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(base.EndInvoke("LogonUser", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginLogoff(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("Logoff", _args, callback, asyncState);
                return _result;
            }
            
            public GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase EndLogoff(System.IAsyncResult result) {
                object[] _args = new object[0];
                GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase _result = ((GarteTo.ReportingServices.Viewer.Client.ReportService.ExceptionDetailBase)(base.EndInvoke("Logoff", _args, result)));
                return _result;
            }
        }
    }
}
