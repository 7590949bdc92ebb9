namespace GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService {
    using System;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ReportServiceClient : System.ServiceModel.ClientBase<IReportService>, IReportService {
        
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginLoadReportDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndLoadReportDelegate;
        
        private System.Threading.SendOrPostCallback onLoadReportCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginLoadDrillthroughTargetDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndLoadDrillthroughTargetDelegate;
        
        private System.Threading.SendOrPostCallback onLoadDrillthroughTargetCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginSetDataSourcesCredentialsDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndSetDataSourcesCredentialsDelegate;
        
        private System.Threading.SendOrPostCallback onSetDataSourcesCredentialsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginSetParametersDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndSetParametersDelegate;
        
        private System.Threading.SendOrPostCallback onSetParametersCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginListExportsFormatsDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndListExportsFormatsDelegate;
        
        private System.Threading.SendOrPostCallback onListExportsFormatsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginGetDocumentInfoDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndGetDocumentInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetDocumentInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginRenderDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndRenderDelegate;
        
        private System.Threading.SendOrPostCallback onRenderCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginGetPageInfoDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndGetPageInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetPageInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginInitDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndInitDelegate;
        
        private System.Threading.SendOrPostCallback onInitCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginFindDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndFindDelegate;
        
        private System.Threading.SendOrPostCallback onFindCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginSortDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndSortDelegate;
        
        private System.Threading.SendOrPostCallback onSortCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndCloseDelegate;
        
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an Ht" +
                            "tpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<LoadReportCompletedEventArgs> LoadReportCompleted;
        
        public event System.EventHandler<LoadDrillthroughTargetCompletedEventArgs> LoadDrillthroughTargetCompleted;
        
        public event System.EventHandler<SetDataSourcesCredentialsCompletedEventArgs> SetDataSourcesCredentialsCompleted;
        
        public event System.EventHandler<SetParametersCompletedEventArgs> SetParametersCompleted;
        
        public event System.EventHandler<ListExportsFormatsCompletedEventArgs> ListExportsFormatsCompleted;
        
        public event System.EventHandler<GetDocumentInfoCompletedEventArgs> GetDocumentInfoCompleted;
        
        public event System.EventHandler<RenderCompletedEventArgs> RenderCompleted;
        
        public event System.EventHandler<GetPageInfoCompletedEventArgs> GetPageInfoCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> InitCompleted;
        
        public event System.EventHandler<FindCompletedEventArgs> FindCompleted;
        
        public event System.EventHandler<SortCompletedEventArgs> SortCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginLoadReport(string report, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoadReport(report, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportExecutionInfo IReportService.EndLoadReport(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndLoadReport(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginLoadReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string report = ((string)(inValues[0]));
            return ((IReportService)(this)).BeginLoadReport(report, callback, asyncState);
        }
        
        private object[] OnEndLoadReport(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            ReportExecutionInfo retVal = ((IReportService)(this)).EndLoadReport(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnLoadReportCompleted(object state) {
            if ((this.LoadReportCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.LoadReportCompleted(this, new LoadReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoadReportAsync(string report) {
            this.LoadReportAsync(report, null);
        }
        
        public void LoadReportAsync(string report, object userState) {
            if ((this.onBeginLoadReportDelegate == null)) {
                this.onBeginLoadReportDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginLoadReport);
            }
            if ((this.onEndLoadReportDelegate == null)) {
                this.onEndLoadReportDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndLoadReport);
            }
            if ((this.onLoadReportCompletedDelegate == null)) {
                this.onLoadReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadReportCompleted);
            }
            base.InvokeAsync(this.onBeginLoadReportDelegate, new object[] {
                        report}, this.onEndLoadReportDelegate, this.onLoadReportCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginLoadDrillthroughTarget(string id, string DrillthroughID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoadDrillthroughTarget(id, DrillthroughID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportExecutionInfo IReportService.EndLoadDrillthroughTarget(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndLoadDrillthroughTarget(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginLoadDrillthroughTarget(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string DrillthroughID = ((string)(inValues[1]));
            return ((IReportService)(this)).BeginLoadDrillthroughTarget(id, DrillthroughID, callback, asyncState);
        }
        
        private object[] OnEndLoadDrillthroughTarget(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            ReportExecutionInfo retVal = ((IReportService)(this)).EndLoadDrillthroughTarget(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnLoadDrillthroughTargetCompleted(object state) {
            if ((this.LoadDrillthroughTargetCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.LoadDrillthroughTargetCompleted(this, new LoadDrillthroughTargetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoadDrillthroughTargetAsync(string id, string DrillthroughID) {
            this.LoadDrillthroughTargetAsync(id, DrillthroughID, null);
        }
        
        public void LoadDrillthroughTargetAsync(string id, string DrillthroughID, object userState) {
            if ((this.onBeginLoadDrillthroughTargetDelegate == null)) {
                this.onBeginLoadDrillthroughTargetDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginLoadDrillthroughTarget);
            }
            if ((this.onEndLoadDrillthroughTargetDelegate == null)) {
                this.onEndLoadDrillthroughTargetDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndLoadDrillthroughTarget);
            }
            if ((this.onLoadDrillthroughTargetCompletedDelegate == null)) {
                this.onLoadDrillthroughTargetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadDrillthroughTargetCompleted);
            }
            base.InvokeAsync(this.onBeginLoadDrillthroughTargetDelegate, new object[] {
                        id,
                        DrillthroughID}, this.onEndLoadDrillthroughTargetDelegate, this.onLoadDrillthroughTargetCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginSetDataSourcesCredentials(string id, System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ReportDataSourceCredential> credentials, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetDataSourcesCredentials(id, credentials, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportExecutionInfo IReportService.EndSetDataSourcesCredentials(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndSetDataSourcesCredentials(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginSetDataSourcesCredentials(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ReportDataSourceCredential> credentials = ((System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ReportDataSourceCredential>)(inValues[1]));
            return ((IReportService)(this)).BeginSetDataSourcesCredentials(id, credentials, callback, asyncState);
        }
        
        private object[] OnEndSetDataSourcesCredentials(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            ReportExecutionInfo retVal = ((IReportService)(this)).EndSetDataSourcesCredentials(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnSetDataSourcesCredentialsCompleted(object state) {
            if ((this.SetDataSourcesCredentialsCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetDataSourcesCredentialsCompleted(this, new SetDataSourcesCredentialsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetDataSourcesCredentialsAsync(string id, System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ReportDataSourceCredential> credentials) {
            this.SetDataSourcesCredentialsAsync(id, credentials, null);
        }
        
        public void SetDataSourcesCredentialsAsync(string id, System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ReportDataSourceCredential> credentials, object userState) {
            if ((this.onBeginSetDataSourcesCredentialsDelegate == null)) {
                this.onBeginSetDataSourcesCredentialsDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginSetDataSourcesCredentials);
            }
            if ((this.onEndSetDataSourcesCredentialsDelegate == null)) {
                this.onEndSetDataSourcesCredentialsDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndSetDataSourcesCredentials);
            }
            if ((this.onSetDataSourcesCredentialsCompletedDelegate == null)) {
                this.onSetDataSourcesCredentialsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDataSourcesCredentialsCompleted);
            }
            base.InvokeAsync(this.onBeginSetDataSourcesCredentialsDelegate, new object[] {
                        id,
                        credentials}, this.onEndSetDataSourcesCredentialsDelegate, this.onSetDataSourcesCredentialsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginSetParameters(string id, System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ReportParameterValue> paramatersValues, string parametersLanguage, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetParameters(id, paramatersValues, parametersLanguage, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportExecutionInfo IReportService.EndSetParameters(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndSetParameters(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginSetParameters(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ReportParameterValue> paramatersValues = ((System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ReportParameterValue>)(inValues[1]));
            string parametersLanguage = ((string)(inValues[2]));
            return ((IReportService)(this)).BeginSetParameters(id, paramatersValues, parametersLanguage, callback, asyncState);
        }
        
        private object[] OnEndSetParameters(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            ReportExecutionInfo retVal = ((IReportService)(this)).EndSetParameters(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnSetParametersCompleted(object state) {
            if ((this.SetParametersCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetParametersCompleted(this, new SetParametersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetParametersAsync(string id, System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ReportParameterValue> paramatersValues, string parametersLanguage) {
            this.SetParametersAsync(id, paramatersValues, parametersLanguage, null);
        }
        
        public void SetParametersAsync(string id, System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ReportParameterValue> paramatersValues, string parametersLanguage, object userState) {
            if ((this.onBeginSetParametersDelegate == null)) {
                this.onBeginSetParametersDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginSetParameters);
            }
            if ((this.onEndSetParametersDelegate == null)) {
                this.onEndSetParametersDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndSetParameters);
            }
            if ((this.onSetParametersCompletedDelegate == null)) {
                this.onSetParametersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetParametersCompleted);
            }
            base.InvokeAsync(this.onBeginSetParametersDelegate, new object[] {
                        id,
                        paramatersValues,
                        parametersLanguage}, this.onEndSetParametersDelegate, this.onSetParametersCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginListExportsFormats(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListExportsFormats(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ExportsEnum> IReportService.EndListExportsFormats(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndListExportsFormats(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginListExportsFormats(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IReportService)(this)).BeginListExportsFormats(callback, asyncState);
        }
        
        private object[] OnEndListExportsFormats(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ExportsEnum> retVal = ((IReportService)(this)).EndListExportsFormats(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnListExportsFormatsCompleted(object state) {
            if ((this.ListExportsFormatsCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.ListExportsFormatsCompleted(this, new ListExportsFormatsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListExportsFormatsAsync() {
            this.ListExportsFormatsAsync(null);
        }
        
        public void ListExportsFormatsAsync(object userState) {
            if ((this.onBeginListExportsFormatsDelegate == null)) {
                this.onBeginListExportsFormatsDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginListExportsFormats);
            }
            if ((this.onEndListExportsFormatsDelegate == null)) {
                this.onEndListExportsFormatsDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndListExportsFormats);
            }
            if ((this.onListExportsFormatsCompletedDelegate == null)) {
                this.onListExportsFormatsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListExportsFormatsCompleted);
            }
            base.InvokeAsync(this.onBeginListExportsFormatsDelegate, null, this.onEndListExportsFormatsDelegate, this.onListExportsFormatsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetDocumentInfo(string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocumentInfo(id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DocumentInfo IReportService.EndGetDocumentInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetDocumentInfo(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginGetDocumentInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            return ((IReportService)(this)).BeginGetDocumentInfo(id, callback, asyncState);
        }
        
        private object[] OnEndGetDocumentInfo(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            DocumentInfo retVal = ((IReportService)(this)).EndGetDocumentInfo(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnGetDocumentInfoCompleted(object state) {
            if ((this.GetDocumentInfoCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDocumentInfoCompleted(this, new GetDocumentInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDocumentInfoAsync(string id) {
            this.GetDocumentInfoAsync(id, null);
        }
        
        public void GetDocumentInfoAsync(string id, object userState) {
            if ((this.onBeginGetDocumentInfoDelegate == null)) {
                this.onBeginGetDocumentInfoDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginGetDocumentInfo);
            }
            if ((this.onEndGetDocumentInfoDelegate == null)) {
                this.onEndGetDocumentInfoDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndGetDocumentInfo);
            }
            if ((this.onGetDocumentInfoCompletedDelegate == null)) {
                this.onGetDocumentInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetDocumentInfoDelegate, new object[] {
                        id}, this.onEndGetDocumentInfoDelegate, this.onGetDocumentInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginRender(string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRender(id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IReportService.EndRender(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndRender(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginRender(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            return ((IReportService)(this)).BeginRender(id, callback, asyncState);
        }
        
        private object[] OnEndRender(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            string retVal = ((IReportService)(this)).EndRender(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnRenderCompleted(object state) {
            if ((this.RenderCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.RenderCompleted(this, new RenderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RenderAsync(string id) {
            this.RenderAsync(id, null);
        }
        
        public void RenderAsync(string id, object userState) {
            if ((this.onBeginRenderDelegate == null)) {
                this.onBeginRenderDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginRender);
            }
            if ((this.onEndRenderDelegate == null)) {
                this.onEndRenderDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndRender);
            }
            if ((this.onRenderCompletedDelegate == null)) {
                this.onRenderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRenderCompleted);
            }
            base.InvokeAsync(this.onBeginRenderDelegate, new object[] {
                        id}, this.onEndRenderDelegate, this.onRenderCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetPageInfo(string id, int pageNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPageInfo(id, pageNumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PageInfo IReportService.EndGetPageInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetPageInfo(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginGetPageInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            int pageNumber = ((int)(inValues[1]));
            return ((IReportService)(this)).BeginGetPageInfo(id, pageNumber, callback, asyncState);
        }
        
        private object[] OnEndGetPageInfo(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            PageInfo retVal = ((IReportService)(this)).EndGetPageInfo(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnGetPageInfoCompleted(object state) {
            if ((this.GetPageInfoCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPageInfoCompleted(this, new GetPageInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPageInfoAsync(string id, int pageNumber) {
            this.GetPageInfoAsync(id, pageNumber, null);
        }
        
        public void GetPageInfoAsync(string id, int pageNumber, object userState) {
            if ((this.onBeginGetPageInfoDelegate == null)) {
                this.onBeginGetPageInfoDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginGetPageInfo);
            }
            if ((this.onEndGetPageInfoDelegate == null)) {
                this.onEndGetPageInfoDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndGetPageInfo);
            }
            if ((this.onGetPageInfoCompletedDelegate == null)) {
                this.onGetPageInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPageInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetPageInfoDelegate, new object[] {
                        id,
                        pageNumber}, this.onEndGetPageInfoDelegate, this.onGetPageInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginInit(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInit(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IReportService.EndInit(System.IAsyncResult result) {
            base.Channel.EndInit(result);
        }
        
        private System.IAsyncResult OnBeginInit(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IReportService)(this)).BeginInit(callback, asyncState);
        }
        
        private object[] OnEndInit(System.IAsyncResult result) {
            ((IReportService)(this)).EndInit(result);
            return null;
        }
        
        private void OnInitCompleted(object state) {
            if ((this.InitCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.InitCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void InitAsync() {
            this.InitAsync(null);
        }
        
        public void InitAsync(object userState) {
            if ((this.onBeginInitDelegate == null)) {
                this.onBeginInitDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginInit);
            }
            if ((this.onEndInitDelegate == null)) {
                this.onEndInitDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndInit);
            }
            if ((this.onInitCompletedDelegate == null)) {
                this.onInitCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInitCompleted);
            }
            base.InvokeAsync(this.onBeginInitDelegate, null, this.onEndInitDelegate, this.onInitCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginFind(string id, FindOptions findOptions, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFind(id, findOptions, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchResult IReportService.EndFind(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndFind(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginFind(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            FindOptions findOptions = ((FindOptions)(inValues[1]));
            return ((IReportService)(this)).BeginFind(id, findOptions, callback, asyncState);
        }
        
        private object[] OnEndFind(System.IAsyncResult result) {
            ExceptionDetailBase ReportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            SearchResult retVal = ((IReportService)(this)).EndFind(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnFindCompleted(object state) {
            if ((this.FindCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.FindCompleted(this, new FindCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindAsync(string id, FindOptions findOptions) {
            this.FindAsync(id, findOptions, null);
        }
        
        public void FindAsync(string id, FindOptions findOptions, object userState) {
            if ((this.onBeginFindDelegate == null)) {
                this.onBeginFindDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginFind);
            }
            if ((this.onEndFindDelegate == null)) {
                this.onEndFindDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndFind);
            }
            if ((this.onFindCompletedDelegate == null)) {
                this.onFindCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindCompleted);
            }
            base.InvokeAsync(this.onBeginFindDelegate, new object[] {
                        id,
                        findOptions}, this.onEndFindDelegate, this.onFindCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginSort(string id, string elementId, SortDirectionEnum sortDirection, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSort(id, elementId, sortDirection, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IReportService.EndSort(out ExceptionDetailBase reportError, System.IAsyncResult result) {
            return base.Channel.EndSort(out reportError, result);
        }
        
        private System.IAsyncResult OnBeginSort(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string elementId = ((string)(inValues[1]));
            SortDirectionEnum sortDirection = ((SortDirectionEnum)(inValues[2]));
            return ((IReportService)(this)).BeginSort(id, elementId, sortDirection, callback, asyncState);
        }
        
        private object[] OnEndSort(System.IAsyncResult result) {
            ExceptionDetailBase reportError = this.GetDefaultValueForInitialization<ExceptionDetailBase>();
            int retVal = ((IReportService)(this)).EndSort(out reportError, result);
            return new object[] {
                    reportError,
                    retVal};
        }
        
        private void OnSortCompleted(object state) {
            if ((this.SortCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.SortCompleted(this, new SortCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SortAsync(string id, string elementId, SortDirectionEnum sortDirection) {
            this.SortAsync(id, elementId, sortDirection, null);
        }
        
        public void SortAsync(string id, string elementId, SortDirectionEnum sortDirection, object userState) {
            if ((this.onBeginSortDelegate == null)) {
                this.onBeginSortDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginSort);
            }
            if ((this.onEndSortDelegate == null)) {
                this.onEndSortDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndSort);
            }
            if ((this.onSortCompletedDelegate == null)) {
                this.onSortCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSortCompleted);
            }
            base.InvokeAsync(this.onBeginSortDelegate, new object[] {
                        id,
                        elementId,
                        sortDirection}, this.onEndSortDelegate, this.onSortCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IReportService CreateChannel() {
            return new ReportServiceClientChannel(this);
        }
        
        private class ReportServiceClientChannel : System.ServiceModel.ClientBase<IReportService>.ChannelBase<IReportService>, IReportService {
            
            public ReportServiceClientChannel(System.ServiceModel.ClientBase<IReportService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginLoadReport(string report, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = report;
                System.IAsyncResult _result = base.BeginInvoke("LoadReport", _args, callback, asyncState);
                return _result;
            }
            
            public ReportExecutionInfo EndLoadReport(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                ReportExecutionInfo _result = ((ReportExecutionInfo)(base.EndInvoke("LoadReport", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginLoadDrillthroughTarget(string id, string DrillthroughID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = DrillthroughID;
                System.IAsyncResult _result = base.BeginInvoke("LoadDrillthroughTarget", _args, callback, asyncState);
                return _result;
            }
            
            public ReportExecutionInfo EndLoadDrillthroughTarget(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                ReportExecutionInfo _result = ((ReportExecutionInfo)(base.EndInvoke("LoadDrillthroughTarget", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginSetDataSourcesCredentials(string id, System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ReportDataSourceCredential> credentials, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = credentials;
                System.IAsyncResult _result = base.BeginInvoke("SetDataSourcesCredentials", _args, callback, asyncState);
                return _result;
            }
            
            public ReportExecutionInfo EndSetDataSourcesCredentials(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                ReportExecutionInfo _result = ((ReportExecutionInfo)(base.EndInvoke("SetDataSourcesCredentials", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginSetParameters(string id, System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ReportParameterValue> paramatersValues, string parametersLanguage, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = paramatersValues;
                _args[2] = parametersLanguage;
                System.IAsyncResult _result = base.BeginInvoke("SetParameters", _args, callback, asyncState);
                return _result;
            }
            
            public ReportExecutionInfo EndSetParameters(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                ReportExecutionInfo _result = ((ReportExecutionInfo)(base.EndInvoke("SetParameters", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginListExportsFormats(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("ListExportsFormats", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ExportsEnum> EndListExportsFormats(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ExportsEnum> _result = ((System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService.ExportsEnum>)(base.EndInvoke("ListExportsFormats", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDocumentInfo(string id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = id;
                System.IAsyncResult _result = base.BeginInvoke("GetDocumentInfo", _args, callback, asyncState);
                return _result;
            }
            
            public DocumentInfo EndGetDocumentInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                DocumentInfo _result = ((DocumentInfo)(base.EndInvoke("GetDocumentInfo", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginRender(string id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = id;
                System.IAsyncResult _result = base.BeginInvoke("Render", _args, callback, asyncState);
                return _result;
            }
            
            public string EndRender(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                string _result = ((string)(base.EndInvoke("Render", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPageInfo(string id, int pageNumber, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = pageNumber;
                System.IAsyncResult _result = base.BeginInvoke("GetPageInfo", _args, callback, asyncState);
                return _result;
            }
            
            public PageInfo EndGetPageInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                PageInfo _result = ((PageInfo)(base.EndInvoke("GetPageInfo", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginInit(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("Init", _args, callback, asyncState);
                return _result;
            }
            
            public void EndInit(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("Init", _args, result);
            }
            
            public System.IAsyncResult BeginFind(string id, FindOptions findOptions, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = findOptions;
                System.IAsyncResult _result = base.BeginInvoke("Find", _args, callback, asyncState);
                return _result;
            }
            
            public SearchResult EndFind(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                SearchResult _result = ((SearchResult)(base.EndInvoke("Find", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginSort(string id, string elementId, SortDirectionEnum sortDirection, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = elementId;
                _args[2] = sortDirection;
                System.IAsyncResult _result = base.BeginInvoke("Sort", _args, callback, asyncState);
                return _result;
            }
            
            public int EndSort(out ExceptionDetailBase reportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                int _result = ((int)(base.EndInvoke("Sort", _args, result)));
                reportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
        }
    }
}
