namespace GarteTo.Reporting.Silverlight.Client.ReportService {
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReportServiceClient : System.ServiceModel.ClientBase<IReportService>, IReportService {
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginGetReportParametersInfoDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndGetReportParametersInfoDelegate;
        private System.Threading.SendOrPostCallback onGetReportParametersInfoCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginGetDocumentInfoDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndGetDocumentInfoDelegate;
        private System.Threading.SendOrPostCallback onGetDocumentInfoCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginGetDocumentInfoFullRequestDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndGetDocumentInfoFullRequestDelegate;
        private System.Threading.SendOrPostCallback onGetDocumentInfoFullRequestCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginRenderDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndRenderDelegate;
        private System.Threading.SendOrPostCallback onRenderCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginRenderStringParametersDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndRenderStringParametersDelegate;
        private System.Threading.SendOrPostCallback onRenderStringParametersCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginGetPageInfoDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndGetPageInfoDelegate;
        private System.Threading.SendOrPostCallback onGetPageInfoCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginGetPageInfoFullRequestDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndGetPageInfoFullRequestDelegate;
        private System.Threading.SendOrPostCallback onGetPageInfoFullRequestCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginGetPageInfoForSpecificClientDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndGetPageInfoForSpecificClientDelegate;
        private System.Threading.SendOrPostCallback onGetPageInfoForSpecificClientCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginGetPageInfoForSpecificClientFullRequestDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndGetPageInfoForSpecificClientFullRequestDelegate;
        private System.Threading.SendOrPostCallback onGetPageInfoForSpecificClientFullRequestCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginInitDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndInitDelegate;
        private System.Threading.SendOrPostCallback onInitCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginFindDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndFindDelegate;
        private System.Threading.SendOrPostCallback onFindCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginFindFullRequestDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndFindFullRequestDelegate;
        private System.Threading.SendOrPostCallback onFindFullRequestCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginGetReportsListDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndGetReportsListDelegate;
        private System.Threading.SendOrPostCallback onGetReportsListCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginGetEncodingsDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndGetEncodingsDelegate;
        private System.Threading.SendOrPostCallback onGetEncodingsCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginGetPageThumbnailDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndGetPageThumbnailDelegate;
        private System.Threading.SendOrPostCallback onGetPageThumbnailCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginGetPageThumbnailFullRequestDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndGetPageThumbnailFullRequestDelegate;
        private System.Threading.SendOrPostCallback onGetPageThumbnailFullRequestCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginExportToStreamDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndExportToStreamDelegate;
        private System.Threading.SendOrPostCallback onExportToStreamCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginExportToStreamFullRequestDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndExportToStreamFullRequestDelegate;
        private System.Threading.SendOrPostCallback onExportToStreamFullRequestCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginGetImageByResourceIDDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndGetImageByResourceIDDelegate;
        private System.Threading.SendOrPostCallback onGetImageByResourceIDCompletedDelegate;
        private System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate onBeginGetExportFiltersDelegate;
        private System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate onEndGetExportFiltersDelegate;
        private System.Threading.SendOrPostCallback onGetExportFiltersCompletedDelegate;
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contain" +
                            "s an HttpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<GetReportParametersInfoCompletedEventArgs> GetReportParametersInfoCompleted;
        
        public event System.EventHandler<GetDocumentInfoCompletedEventArgs> GetDocumentInfoCompleted;
        
        public event System.EventHandler<GetDocumentInfoFullRequestCompletedEventArgs> GetDocumentInfoFullRequestCompleted;
        
        public event System.EventHandler<RenderCompletedEventArgs> RenderCompleted;
        
        public event System.EventHandler<RenderStringParametersCompletedEventArgs> RenderStringParametersCompleted;
        
        public event System.EventHandler<GetPageInfoCompletedEventArgs> GetPageInfoCompleted;
        
        public event System.EventHandler<GetPageInfoFullRequestCompletedEventArgs> GetPageInfoFullRequestCompleted;
        
        public event System.EventHandler<GetPageInfoForSpecificClientCompletedEventArgs> GetPageInfoForSpecificClientCompleted;
        
        public event System.EventHandler<GetPageInfoForSpecificClientFullRequestCompletedEventArgs> GetPageInfoForSpecificClientFullRequestCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> InitCompleted;
        
        public event System.EventHandler<FindCompletedEventArgs> FindCompleted;
        
        public event System.EventHandler<FindFullRequestCompletedEventArgs> FindFullRequestCompleted;
        
        public event System.EventHandler<GetReportsListCompletedEventArgs> GetReportsListCompleted;
        
        public event System.EventHandler<GetEncodingsCompletedEventArgs> GetEncodingsCompleted;
        
        public event System.EventHandler<GetPageThumbnailCompletedEventArgs> GetPageThumbnailCompleted;
        
        public event System.EventHandler<GetPageThumbnailFullRequestCompletedEventArgs> GetPageThumbnailFullRequestCompleted;
        
        public event System.EventHandler<ExportToStreamCompletedEventArgs> ExportToStreamCompleted;
        
        public event System.EventHandler<ExportToStreamFullRequestCompletedEventArgs> ExportToStreamFullRequestCompleted;
        
        public event System.EventHandler<GetImageByResourceIDCompletedEventArgs> GetImageByResourceIDCompleted;
        
        public event System.EventHandler<GetExportFiltersCompletedEventArgs> GetExportFiltersCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetReportParametersInfo(string reportName, string parameters, string parametersType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReportParametersInfo(reportName, parameters, parametersType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportParametersInfo IReportService.EndGetReportParametersInfo(out ExceptionDetailBase reportError, System.IAsyncResult result) {
            return base.Channel.EndGetReportParametersInfo(out reportError, result);
        }
        
        private System.IAsyncResult OnBeginGetReportParametersInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string reportName = ((string)(inValues[0]));
            string parameters = ((string)(inValues[1]));
            string parametersType = ((string)(inValues[2]));
            return ((IReportService)(this)).BeginGetReportParametersInfo(reportName, parameters, parametersType, callback, asyncState);
        }
        
        private object[] OnEndGetReportParametersInfo(System.IAsyncResult result) {
            ExceptionDetailBase reportError;
            ReportParametersInfo retVal = ((IReportService)(this)).EndGetReportParametersInfo(out reportError, result);
            return new object[] {
                    reportError,
                    retVal};
        }
        
        private void OnGetReportParametersInfoCompleted(object state) {
            if ((this.GetReportParametersInfoCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetReportParametersInfoCompleted(this, new GetReportParametersInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetReportParametersInfoAsync(string reportName, string parameters, string parametersType) {
            this.GetReportParametersInfoAsync(reportName, parameters, parametersType, null);
        }
        
        public void GetReportParametersInfoAsync(string reportName, string parameters, string parametersType, object userState) {
            if ((this.onBeginGetReportParametersInfoDelegate == null)) {
                this.onBeginGetReportParametersInfoDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginGetReportParametersInfo);
            }
            if ((this.onEndGetReportParametersInfoDelegate == null)) {
                this.onEndGetReportParametersInfoDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndGetReportParametersInfo);
            }
            if ((this.onGetReportParametersInfoCompletedDelegate == null)) {
                this.onGetReportParametersInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReportParametersInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetReportParametersInfoDelegate, new object[] {
                        reportName,
                        parameters,
                        parametersType}, this.onEndGetReportParametersInfoDelegate, this.onGetReportParametersInfoCompletedDelegate, userState);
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
            ExceptionDetailBase reportError;
            DocumentInfo retVal = ((IReportService)(this)).EndGetDocumentInfo(out reportError, result);
            return new object[] {
                    reportError,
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
        System.IAsyncResult IReportService.BeginGetDocumentInfoFullRequest(string parameters, string parametersType, string reportName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDocumentInfoFullRequest(parameters, parametersType, reportName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DocumentInfo IReportService.EndGetDocumentInfoFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetDocumentInfoFullRequest(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginGetDocumentInfoFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string parameters = ((string)(inValues[0]));
            string parametersType = ((string)(inValues[1]));
            string reportName = ((string)(inValues[2]));
            return ((IReportService)(this)).BeginGetDocumentInfoFullRequest(parameters, parametersType, reportName, callback, asyncState);
        }
        
        private object[] OnEndGetDocumentInfoFullRequest(System.IAsyncResult result) {
            ExceptionDetailBase ReportError;
            DocumentInfo retVal = ((IReportService)(this)).EndGetDocumentInfoFullRequest(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnGetDocumentInfoFullRequestCompleted(object state) {
            if ((this.GetDocumentInfoFullRequestCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDocumentInfoFullRequestCompleted(this, new GetDocumentInfoFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDocumentInfoFullRequestAsync(string parameters, string parametersType, string reportName) {
            this.GetDocumentInfoFullRequestAsync(parameters, parametersType, reportName, null);
        }
        
        public void GetDocumentInfoFullRequestAsync(string parameters, string parametersType, string reportName, object userState) {
            if ((this.onBeginGetDocumentInfoFullRequestDelegate == null)) {
                this.onBeginGetDocumentInfoFullRequestDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginGetDocumentInfoFullRequest);
            }
            if ((this.onEndGetDocumentInfoFullRequestDelegate == null)) {
                this.onEndGetDocumentInfoFullRequestDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndGetDocumentInfoFullRequest);
            }
            if ((this.onGetDocumentInfoFullRequestCompletedDelegate == null)) {
                this.onGetDocumentInfoFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDocumentInfoFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginGetDocumentInfoFullRequestDelegate, new object[] {
                        parameters,
                        parametersType,
                        reportName}, this.onEndGetDocumentInfoFullRequestDelegate, this.onGetDocumentInfoFullRequestCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginRender(System.Collections.Generic.Dictionary<string, object> parameters, string reportName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRender(parameters, reportName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IReportService.EndRender(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndRender(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginRender(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.Generic.Dictionary<string, object> parameters = ((System.Collections.Generic.Dictionary<string, object>)(inValues[0]));
            string reportName = ((string)(inValues[1]));
            return ((IReportService)(this)).BeginRender(parameters, reportName, callback, asyncState);
        }
        
        private object[] OnEndRender(System.IAsyncResult result) {
            ExceptionDetailBase ReportError;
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
        
        public void RenderAsync(System.Collections.Generic.Dictionary<string, object> parameters, string reportName) {
            this.RenderAsync(parameters, reportName, null);
        }
        
        public void RenderAsync(System.Collections.Generic.Dictionary<string, object> parameters, string reportName, object userState) {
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
                        parameters,
                        reportName}, this.onEndRenderDelegate, this.onRenderCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginRenderStringParameters(string parameters, string parametersType, string reportName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRenderStringParameters(parameters, parametersType, reportName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IReportService.EndRenderStringParameters(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndRenderStringParameters(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginRenderStringParameters(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string parameters = ((string)(inValues[0]));
            string parametersType = ((string)(inValues[1]));
            string reportName = ((string)(inValues[2]));
            return ((IReportService)(this)).BeginRenderStringParameters(parameters, parametersType, reportName, callback, asyncState);
        }
        
        private object[] OnEndRenderStringParameters(System.IAsyncResult result) {
            ExceptionDetailBase ReportError;
            string retVal = ((IReportService)(this)).EndRenderStringParameters(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnRenderStringParametersCompleted(object state) {
            if ((this.RenderStringParametersCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.RenderStringParametersCompleted(this, new RenderStringParametersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RenderStringParametersAsync(string parameters, string parametersType, string reportName) {
            this.RenderStringParametersAsync(parameters, parametersType, reportName, null);
        }
        
        public void RenderStringParametersAsync(string parameters, string parametersType, string reportName, object userState) {
            if ((this.onBeginRenderStringParametersDelegate == null)) {
                this.onBeginRenderStringParametersDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginRenderStringParameters);
            }
            if ((this.onEndRenderStringParametersDelegate == null)) {
                this.onEndRenderStringParametersDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndRenderStringParameters);
            }
            if ((this.onRenderStringParametersCompletedDelegate == null)) {
                this.onRenderStringParametersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRenderStringParametersCompleted);
            }
            base.InvokeAsync(this.onBeginRenderStringParametersDelegate, new object[] {
                        parameters,
                        parametersType,
                        reportName}, this.onEndRenderStringParametersDelegate, this.onRenderStringParametersCompletedDelegate, userState);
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
            ExceptionDetailBase ReportError;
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
        System.IAsyncResult IReportService.BeginGetPageInfoFullRequest(string parameters, string parametersType, string reportName, int pageNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPageInfoFullRequest(parameters, parametersType, reportName, pageNumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PageInfo IReportService.EndGetPageInfoFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetPageInfoFullRequest(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginGetPageInfoFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string parameters = ((string)(inValues[0]));
            string parametersType = ((string)(inValues[1]));
            string reportName = ((string)(inValues[2]));
            int pageNumber = ((int)(inValues[3]));
            return ((IReportService)(this)).BeginGetPageInfoFullRequest(parameters, parametersType, reportName, pageNumber, callback, asyncState);
        }
        
        private object[] OnEndGetPageInfoFullRequest(System.IAsyncResult result) {
            ExceptionDetailBase ReportError;
            PageInfo retVal = ((IReportService)(this)).EndGetPageInfoFullRequest(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnGetPageInfoFullRequestCompleted(object state) {
            if ((this.GetPageInfoFullRequestCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPageInfoFullRequestCompleted(this, new GetPageInfoFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPageInfoFullRequestAsync(string parameters, string parametersType, string reportName, int pageNumber) {
            this.GetPageInfoFullRequestAsync(parameters, parametersType, reportName, pageNumber, null);
        }
        
        public void GetPageInfoFullRequestAsync(string parameters, string parametersType, string reportName, int pageNumber, object userState) {
            if ((this.onBeginGetPageInfoFullRequestDelegate == null)) {
                this.onBeginGetPageInfoFullRequestDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginGetPageInfoFullRequest);
            }
            if ((this.onEndGetPageInfoFullRequestDelegate == null)) {
                this.onEndGetPageInfoFullRequestDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndGetPageInfoFullRequest);
            }
            if ((this.onGetPageInfoFullRequestCompletedDelegate == null)) {
                this.onGetPageInfoFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPageInfoFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginGetPageInfoFullRequestDelegate, new object[] {
                        parameters,
                        parametersType,
                        reportName,
                        pageNumber}, this.onEndGetPageInfoFullRequestDelegate, this.onGetPageInfoFullRequestCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetPageInfoForSpecificClient(string id, int pageNumber, XamlClient client, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPageInfoForSpecificClient(id, pageNumber, client, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PageInfo IReportService.EndGetPageInfoForSpecificClient(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetPageInfoForSpecificClient(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginGetPageInfoForSpecificClient(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            int pageNumber = ((int)(inValues[1]));
            XamlClient client = ((XamlClient)(inValues[2]));
            return ((IReportService)(this)).BeginGetPageInfoForSpecificClient(id, pageNumber, client, callback, asyncState);
        }
        
        private object[] OnEndGetPageInfoForSpecificClient(System.IAsyncResult result) {
            ExceptionDetailBase ReportError;
            PageInfo retVal = ((IReportService)(this)).EndGetPageInfoForSpecificClient(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnGetPageInfoForSpecificClientCompleted(object state) {
            if ((this.GetPageInfoForSpecificClientCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPageInfoForSpecificClientCompleted(this, new GetPageInfoForSpecificClientCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPageInfoForSpecificClientAsync(string id, int pageNumber, XamlClient client) {
            this.GetPageInfoForSpecificClientAsync(id, pageNumber, client, null);
        }
        
        public void GetPageInfoForSpecificClientAsync(string id, int pageNumber, XamlClient client, object userState) {
            if ((this.onBeginGetPageInfoForSpecificClientDelegate == null)) {
                this.onBeginGetPageInfoForSpecificClientDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginGetPageInfoForSpecificClient);
            }
            if ((this.onEndGetPageInfoForSpecificClientDelegate == null)) {
                this.onEndGetPageInfoForSpecificClientDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndGetPageInfoForSpecificClient);
            }
            if ((this.onGetPageInfoForSpecificClientCompletedDelegate == null)) {
                this.onGetPageInfoForSpecificClientCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPageInfoForSpecificClientCompleted);
            }
            base.InvokeAsync(this.onBeginGetPageInfoForSpecificClientDelegate, new object[] {
                        id,
                        pageNumber,
                        client}, this.onEndGetPageInfoForSpecificClientDelegate, this.onGetPageInfoForSpecificClientCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetPageInfoForSpecificClientFullRequest(string parameters, string parametersType, string reportName, int pageNumber, XamlClient client, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPageInfoForSpecificClientFullRequest(parameters, parametersType, reportName, pageNumber, client, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PageInfo IReportService.EndGetPageInfoForSpecificClientFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetPageInfoForSpecificClientFullRequest(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginGetPageInfoForSpecificClientFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string parameters = ((string)(inValues[0]));
            string parametersType = ((string)(inValues[1]));
            string reportName = ((string)(inValues[2]));
            int pageNumber = ((int)(inValues[3]));
            XamlClient client = ((XamlClient)(inValues[4]));
            return ((IReportService)(this)).BeginGetPageInfoForSpecificClientFullRequest(parameters, parametersType, reportName, pageNumber, client, callback, asyncState);
        }
        
        private object[] OnEndGetPageInfoForSpecificClientFullRequest(System.IAsyncResult result) {
            ExceptionDetailBase ReportError;
            PageInfo retVal = ((IReportService)(this)).EndGetPageInfoForSpecificClientFullRequest(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnGetPageInfoForSpecificClientFullRequestCompleted(object state) {
            if ((this.GetPageInfoForSpecificClientFullRequestCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPageInfoForSpecificClientFullRequestCompleted(this, new GetPageInfoForSpecificClientFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPageInfoForSpecificClientFullRequestAsync(string parameters, string parametersType, string reportName, int pageNumber, XamlClient client) {
            this.GetPageInfoForSpecificClientFullRequestAsync(parameters, parametersType, reportName, pageNumber, client, null);
        }
        
        public void GetPageInfoForSpecificClientFullRequestAsync(string parameters, string parametersType, string reportName, int pageNumber, XamlClient client, object userState) {
            if ((this.onBeginGetPageInfoForSpecificClientFullRequestDelegate == null)) {
                this.onBeginGetPageInfoForSpecificClientFullRequestDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginGetPageInfoForSpecificClientFullRequest);
            }
            if ((this.onEndGetPageInfoForSpecificClientFullRequestDelegate == null)) {
                this.onEndGetPageInfoForSpecificClientFullRequestDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndGetPageInfoForSpecificClientFullRequest);
            }
            if ((this.onGetPageInfoForSpecificClientFullRequestCompletedDelegate == null)) {
                this.onGetPageInfoForSpecificClientFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPageInfoForSpecificClientFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginGetPageInfoForSpecificClientFullRequestDelegate, new object[] {
                        parameters,
                        parametersType,
                        reportName,
                        pageNumber,
                        client}, this.onEndGetPageInfoForSpecificClientFullRequestDelegate, this.onGetPageInfoForSpecificClientFullRequestCompletedDelegate, userState);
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
            ExceptionDetailBase ReportError;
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
        System.IAsyncResult IReportService.BeginFindFullRequest(string parameters, string parametersType, string reportName, FindOptions findOptions, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindFullRequest(parameters, parametersType, reportName, findOptions, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchResult IReportService.EndFindFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndFindFullRequest(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginFindFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string parameters = ((string)(inValues[0]));
            string parametersType = ((string)(inValues[1]));
            string reportName = ((string)(inValues[2]));
            FindOptions findOptions = ((FindOptions)(inValues[3]));
            return ((IReportService)(this)).BeginFindFullRequest(parameters, parametersType, reportName, findOptions, callback, asyncState);
        }
        
        private object[] OnEndFindFullRequest(System.IAsyncResult result) {
            ExceptionDetailBase ReportError;
            SearchResult retVal = ((IReportService)(this)).EndFindFullRequest(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnFindFullRequestCompleted(object state) {
            if ((this.FindFullRequestCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.FindFullRequestCompleted(this, new FindFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindFullRequestAsync(string parameters, string parametersType, string reportName, FindOptions findOptions) {
            this.FindFullRequestAsync(parameters, parametersType, reportName, findOptions, null);
        }
        
        public void FindFullRequestAsync(string parameters, string parametersType, string reportName, FindOptions findOptions, object userState) {
            if ((this.onBeginFindFullRequestDelegate == null)) {
                this.onBeginFindFullRequestDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginFindFullRequest);
            }
            if ((this.onEndFindFullRequestDelegate == null)) {
                this.onEndFindFullRequestDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndFindFullRequest);
            }
            if ((this.onFindFullRequestCompletedDelegate == null)) {
                this.onFindFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginFindFullRequestDelegate, new object[] {
                        parameters,
                        parametersType,
                        reportName,
                        findOptions}, this.onEndFindFullRequestDelegate, this.onFindFullRequestCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetReportsList(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReportsList(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<string> IReportService.EndGetReportsList(System.IAsyncResult result) {
            return base.Channel.EndGetReportsList(result);
        }
        
        private System.IAsyncResult OnBeginGetReportsList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IReportService)(this)).BeginGetReportsList(callback, asyncState);
        }
        
        private object[] OnEndGetReportsList(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<string> retVal = ((IReportService)(this)).EndGetReportsList(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetReportsListCompleted(object state) {
            if ((this.GetReportsListCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetReportsListCompleted(this, new GetReportsListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetReportsListAsync() {
            this.GetReportsListAsync(null);
        }
        
        public void GetReportsListAsync(object userState) {
            if ((this.onBeginGetReportsListDelegate == null)) {
                this.onBeginGetReportsListDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginGetReportsList);
            }
            if ((this.onEndGetReportsListDelegate == null)) {
                this.onEndGetReportsListDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndGetReportsList);
            }
            if ((this.onGetReportsListCompletedDelegate == null)) {
                this.onGetReportsListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReportsListCompleted);
            }
            base.InvokeAsync(this.onBeginGetReportsListDelegate, null, this.onEndGetReportsListDelegate, this.onGetReportsListCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetEncodings(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEncodings(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<EncodingDescriptor> IReportService.EndGetEncodings(System.IAsyncResult result) {
            return base.Channel.EndGetEncodings(result);
        }
        
        private System.IAsyncResult OnBeginGetEncodings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IReportService)(this)).BeginGetEncodings(callback, asyncState);
        }
        
        private object[] OnEndGetEncodings(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<EncodingDescriptor> retVal = ((IReportService)(this)).EndGetEncodings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetEncodingsCompleted(object state) {
            if ((this.GetEncodingsCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetEncodingsCompleted(this, new GetEncodingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetEncodingsAsync() {
            this.GetEncodingsAsync(null);
        }
        
        public void GetEncodingsAsync(object userState) {
            if ((this.onBeginGetEncodingsDelegate == null)) {
                this.onBeginGetEncodingsDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginGetEncodings);
            }
            if ((this.onEndGetEncodingsDelegate == null)) {
                this.onEndGetEncodingsDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndGetEncodings);
            }
            if ((this.onGetEncodingsCompletedDelegate == null)) {
                this.onGetEncodingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetEncodingsCompleted);
            }
            base.InvokeAsync(this.onBeginGetEncodingsDelegate, null, this.onEndGetEncodingsDelegate, this.onGetEncodingsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetPageThumbnail(int pageNumber, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPageThumbnail(pageNumber, id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ThumbnailInfo IReportService.EndGetPageThumbnail(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetPageThumbnail(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginGetPageThumbnail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int pageNumber = ((int)(inValues[0]));
            string id = ((string)(inValues[1]));
            return ((IReportService)(this)).BeginGetPageThumbnail(pageNumber, id, callback, asyncState);
        }
        
        private object[] OnEndGetPageThumbnail(System.IAsyncResult result) {
            ExceptionDetailBase ReportError;
            ThumbnailInfo retVal = ((IReportService)(this)).EndGetPageThumbnail(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnGetPageThumbnailCompleted(object state) {
            if ((this.GetPageThumbnailCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPageThumbnailCompleted(this, new GetPageThumbnailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPageThumbnailAsync(int pageNumber, string id) {
            this.GetPageThumbnailAsync(pageNumber, id, null);
        }
        
        public void GetPageThumbnailAsync(int pageNumber, string id, object userState) {
            if ((this.onBeginGetPageThumbnailDelegate == null)) {
                this.onBeginGetPageThumbnailDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginGetPageThumbnail);
            }
            if ((this.onEndGetPageThumbnailDelegate == null)) {
                this.onEndGetPageThumbnailDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndGetPageThumbnail);
            }
            if ((this.onGetPageThumbnailCompletedDelegate == null)) {
                this.onGetPageThumbnailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPageThumbnailCompleted);
            }
            base.InvokeAsync(this.onBeginGetPageThumbnailDelegate, new object[] {
                        pageNumber,
                        id}, this.onEndGetPageThumbnailDelegate, this.onGetPageThumbnailCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetPageThumbnailFullRequest(string parameters, string parametersType, string reportName, int pageNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPageThumbnailFullRequest(parameters, parametersType, reportName, pageNumber, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ThumbnailInfo IReportService.EndGetPageThumbnailFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetPageThumbnailFullRequest(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginGetPageThumbnailFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string parameters = ((string)(inValues[0]));
            string parametersType = ((string)(inValues[1]));
            string reportName = ((string)(inValues[2]));
            int pageNumber = ((int)(inValues[3]));
            return ((IReportService)(this)).BeginGetPageThumbnailFullRequest(parameters, parametersType, reportName, pageNumber, callback, asyncState);
        }
        
        private object[] OnEndGetPageThumbnailFullRequest(System.IAsyncResult result) {
            ExceptionDetailBase ReportError;
            ThumbnailInfo retVal = ((IReportService)(this)).EndGetPageThumbnailFullRequest(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnGetPageThumbnailFullRequestCompleted(object state) {
            if ((this.GetPageThumbnailFullRequestCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPageThumbnailFullRequestCompleted(this, new GetPageThumbnailFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPageThumbnailFullRequestAsync(string parameters, string parametersType, string reportName, int pageNumber) {
            this.GetPageThumbnailFullRequestAsync(parameters, parametersType, reportName, pageNumber, null);
        }
        
        public void GetPageThumbnailFullRequestAsync(string parameters, string parametersType, string reportName, int pageNumber, object userState) {
            if ((this.onBeginGetPageThumbnailFullRequestDelegate == null)) {
                this.onBeginGetPageThumbnailFullRequestDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginGetPageThumbnailFullRequest);
            }
            if ((this.onEndGetPageThumbnailFullRequestDelegate == null)) {
                this.onEndGetPageThumbnailFullRequestDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndGetPageThumbnailFullRequest);
            }
            if ((this.onGetPageThumbnailFullRequestCompletedDelegate == null)) {
                this.onGetPageThumbnailFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPageThumbnailFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginGetPageThumbnailFullRequestDelegate, new object[] {
                        parameters,
                        parametersType,
                        reportName,
                        pageNumber}, this.onEndGetPageThumbnailFullRequestDelegate, this.onGetPageThumbnailFullRequestCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginExportToStream(string id, string format, System.Collections.Generic.Dictionary<string, object> options, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExportToStream(id, format, options, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ExportResult IReportService.EndExportToStream(System.IAsyncResult result) {
            return base.Channel.EndExportToStream(result);
        }
        
        private System.IAsyncResult OnBeginExportToStream(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string format = ((string)(inValues[1]));
            System.Collections.Generic.Dictionary<string, object> options = ((System.Collections.Generic.Dictionary<string, object>)(inValues[2]));
            return ((IReportService)(this)).BeginExportToStream(id, format, options, callback, asyncState);
        }
        
        private object[] OnEndExportToStream(System.IAsyncResult result) {
            ExportResult retVal = ((IReportService)(this)).EndExportToStream(result);
            return new object[] {
                    retVal};
        }
        
        private void OnExportToStreamCompleted(object state) {
            if ((this.ExportToStreamCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.ExportToStreamCompleted(this, new ExportToStreamCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExportToStreamAsync(string id, string format, System.Collections.Generic.Dictionary<string, object> options) {
            this.ExportToStreamAsync(id, format, options, null);
        }
        
        public void ExportToStreamAsync(string id, string format, System.Collections.Generic.Dictionary<string, object> options, object userState) {
            if ((this.onBeginExportToStreamDelegate == null)) {
                this.onBeginExportToStreamDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginExportToStream);
            }
            if ((this.onEndExportToStreamDelegate == null)) {
                this.onEndExportToStreamDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndExportToStream);
            }
            if ((this.onExportToStreamCompletedDelegate == null)) {
                this.onExportToStreamCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportToStreamCompleted);
            }
            base.InvokeAsync(this.onBeginExportToStreamDelegate, new object[] {
                        id,
                        format,
                        options}, this.onEndExportToStreamDelegate, this.onExportToStreamCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginExportToStreamFullRequest(string parameters, string parametersType, string reportName, string format, System.Collections.Generic.Dictionary<string, object> options, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExportToStreamFullRequest(parameters, parametersType, reportName, format, options, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ExportResult IReportService.EndExportToStreamFullRequest(out ExceptionDetailBase reportError, System.IAsyncResult result) {
            return base.Channel.EndExportToStreamFullRequest(out reportError, result);
        }
        
        private System.IAsyncResult OnBeginExportToStreamFullRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string parameters = ((string)(inValues[0]));
            string parametersType = ((string)(inValues[1]));
            string reportName = ((string)(inValues[2]));
            string format = ((string)(inValues[3]));
            System.Collections.Generic.Dictionary<string, object> options = ((System.Collections.Generic.Dictionary<string, object>)(inValues[4]));
            return ((IReportService)(this)).BeginExportToStreamFullRequest(parameters, parametersType, reportName, format, options, callback, asyncState);
        }
        
        private object[] OnEndExportToStreamFullRequest(System.IAsyncResult result) {
            ExceptionDetailBase reportError;
            ExportResult retVal = ((IReportService)(this)).EndExportToStreamFullRequest(out reportError, result);
            return new object[] {
                    reportError,
                    retVal};
        }
        
        private void OnExportToStreamFullRequestCompleted(object state) {
            if ((this.ExportToStreamFullRequestCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.ExportToStreamFullRequestCompleted(this, new ExportToStreamFullRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExportToStreamFullRequestAsync(string parameters, string parametersType, string reportName, string format, System.Collections.Generic.Dictionary<string, object> options) {
            this.ExportToStreamFullRequestAsync(parameters, parametersType, reportName, format, options, null);
        }
        
        public void ExportToStreamFullRequestAsync(string parameters, string parametersType, string reportName, string format, System.Collections.Generic.Dictionary<string, object> options, object userState) {
            if ((this.onBeginExportToStreamFullRequestDelegate == null)) {
                this.onBeginExportToStreamFullRequestDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginExportToStreamFullRequest);
            }
            if ((this.onEndExportToStreamFullRequestDelegate == null)) {
                this.onEndExportToStreamFullRequestDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndExportToStreamFullRequest);
            }
            if ((this.onExportToStreamFullRequestCompletedDelegate == null)) {
                this.onExportToStreamFullRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportToStreamFullRequestCompleted);
            }
            base.InvokeAsync(this.onBeginExportToStreamFullRequestDelegate, new object[] {
                        parameters,
                        parametersType,
                        reportName,
                        format,
                        options}, this.onEndExportToStreamFullRequestDelegate, this.onExportToStreamFullRequestCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetImageByResourceID(string id, string resourceID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetImageByResourceID(id, resourceID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportService.EndGetImageByResourceID(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetImageByResourceID(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginGetImageByResourceID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string resourceID = ((string)(inValues[1]));
            return ((IReportService)(this)).BeginGetImageByResourceID(id, resourceID, callback, asyncState);
        }
        
        private object[] OnEndGetImageByResourceID(System.IAsyncResult result) {
            ExceptionDetailBase ReportError;
            byte[] retVal = ((IReportService)(this)).EndGetImageByResourceID(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnGetImageByResourceIDCompleted(object state) {
            if ((this.GetImageByResourceIDCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetImageByResourceIDCompleted(this, new GetImageByResourceIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetImageByResourceIDAsync(string id, string resourceID) {
            this.GetImageByResourceIDAsync(id, resourceID, null);
        }
        
        public void GetImageByResourceIDAsync(string id, string resourceID, object userState) {
            if ((this.onBeginGetImageByResourceIDDelegate == null)) {
                this.onBeginGetImageByResourceIDDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginGetImageByResourceID);
            }
            if ((this.onEndGetImageByResourceIDDelegate == null)) {
                this.onEndGetImageByResourceIDDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndGetImageByResourceID);
            }
            if ((this.onGetImageByResourceIDCompletedDelegate == null)) {
                this.onGetImageByResourceIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetImageByResourceIDCompleted);
            }
            base.InvokeAsync(this.onBeginGetImageByResourceIDDelegate, new object[] {
                        id,
                        resourceID}, this.onEndGetImageByResourceIDDelegate, this.onGetImageByResourceIDCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportService.BeginGetExportFilters(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetExportFilters(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<ExportFilterDefinition> IReportService.EndGetExportFilters(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
            return base.Channel.EndGetExportFilters(out ReportError, result);
        }
        
        private System.IAsyncResult OnBeginGetExportFilters(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IReportService)(this)).BeginGetExportFilters(callback, asyncState);
        }
        
        private object[] OnEndGetExportFilters(System.IAsyncResult result) {
            ExceptionDetailBase ReportError;
            System.Collections.ObjectModel.ObservableCollection<ExportFilterDefinition> retVal = ((IReportService)(this)).EndGetExportFilters(out ReportError, result);
            return new object[] {
                    ReportError,
                    retVal};
        }
        
        private void OnGetExportFiltersCompleted(object state) {
            if ((this.GetExportFiltersCompleted != null)) {
                System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetExportFiltersCompleted(this, new GetExportFiltersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetExportFiltersAsync() {
            this.GetExportFiltersAsync(null);
        }
        
        public void GetExportFiltersAsync(object userState) {
            if ((this.onBeginGetExportFiltersDelegate == null)) {
                this.onBeginGetExportFiltersDelegate = new System.ServiceModel.ClientBase<IReportService>.BeginOperationDelegate(this.OnBeginGetExportFilters);
            }
            if ((this.onEndGetExportFiltersDelegate == null)) {
                this.onEndGetExportFiltersDelegate = new System.ServiceModel.ClientBase<IReportService>.EndOperationDelegate(this.OnEndGetExportFilters);
            }
            if ((this.onGetExportFiltersCompletedDelegate == null)) {
                this.onGetExportFiltersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetExportFiltersCompleted);
            }
            base.InvokeAsync(this.onBeginGetExportFiltersDelegate, null, this.onEndGetExportFiltersDelegate, this.onGetExportFiltersCompletedDelegate, userState);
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
            
            public System.IAsyncResult BeginGetReportParametersInfo(string reportName, string parameters, string parametersType, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = reportName;
                _args[1] = parameters;
                _args[2] = parametersType;
                System.IAsyncResult _result = base.BeginInvoke("GetReportParametersInfo", _args, callback, asyncState);
                return _result;
            }
            
            public ReportParametersInfo EndGetReportParametersInfo(out ExceptionDetailBase reportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                ReportParametersInfo _result = ((ReportParametersInfo)(base.EndInvoke("GetReportParametersInfo", _args, result)));
                reportError = ((ExceptionDetailBase)(_args[0]));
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
            
            public System.IAsyncResult BeginGetDocumentInfoFullRequest(string parameters, string parametersType, string reportName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = parameters;
                _args[1] = parametersType;
                _args[2] = reportName;
                System.IAsyncResult _result = base.BeginInvoke("GetDocumentInfoFullRequest", _args, callback, asyncState);
                return _result;
            }
            
            public DocumentInfo EndGetDocumentInfoFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                DocumentInfo _result = ((DocumentInfo)(base.EndInvoke("GetDocumentInfoFullRequest", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginRender(System.Collections.Generic.Dictionary<string, object> parameters, string reportName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = parameters;
                _args[1] = reportName;
                System.IAsyncResult _result = base.BeginInvoke("Render", _args, callback, asyncState);
                return _result;
            }
            
            public string EndRender(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                string _result = ((string)(base.EndInvoke("Render", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginRenderStringParameters(string parameters, string parametersType, string reportName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = parameters;
                _args[1] = parametersType;
                _args[2] = reportName;
                System.IAsyncResult _result = base.BeginInvoke("RenderStringParameters", _args, callback, asyncState);
                return _result;
            }
            
            public string EndRenderStringParameters(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                string _result = ((string)(base.EndInvoke("RenderStringParameters", _args, result)));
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
            
            public System.IAsyncResult BeginGetPageInfoFullRequest(string parameters, string parametersType, string reportName, int pageNumber, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = parameters;
                _args[1] = parametersType;
                _args[2] = reportName;
                _args[3] = pageNumber;
                System.IAsyncResult _result = base.BeginInvoke("GetPageInfoFullRequest", _args, callback, asyncState);
                return _result;
            }
            
            public PageInfo EndGetPageInfoFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                PageInfo _result = ((PageInfo)(base.EndInvoke("GetPageInfoFullRequest", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPageInfoForSpecificClient(string id, int pageNumber, XamlClient client, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = pageNumber;
                _args[2] = client;
                System.IAsyncResult _result = base.BeginInvoke("GetPageInfoForSpecificClient", _args, callback, asyncState);
                return _result;
            }
            
            public PageInfo EndGetPageInfoForSpecificClient(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                PageInfo _result = ((PageInfo)(base.EndInvoke("GetPageInfoForSpecificClient", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPageInfoForSpecificClientFullRequest(string parameters, string parametersType, string reportName, int pageNumber, XamlClient client, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = parameters;
                _args[1] = parametersType;
                _args[2] = reportName;
                _args[3] = pageNumber;
                _args[4] = client;
                System.IAsyncResult _result = base.BeginInvoke("GetPageInfoForSpecificClientFullRequest", _args, callback, asyncState);
                return _result;
            }
            
            public PageInfo EndGetPageInfoForSpecificClientFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                PageInfo _result = ((PageInfo)(base.EndInvoke("GetPageInfoForSpecificClientFullRequest", _args, result)));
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
            
            public System.IAsyncResult BeginFindFullRequest(string parameters, string parametersType, string reportName, FindOptions findOptions, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = parameters;
                _args[1] = parametersType;
                _args[2] = reportName;
                _args[3] = findOptions;
                System.IAsyncResult _result = base.BeginInvoke("FindFullRequest", _args, callback, asyncState);
                return _result;
            }
            
            public SearchResult EndFindFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                SearchResult _result = ((SearchResult)(base.EndInvoke("FindFullRequest", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetReportsList(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetReportsList", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<string> EndGetReportsList(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<string> _result = ((System.Collections.ObjectModel.ObservableCollection<string>)(base.EndInvoke("GetReportsList", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetEncodings(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetEncodings", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<EncodingDescriptor> EndGetEncodings(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<EncodingDescriptor> _result = ((System.Collections.ObjectModel.ObservableCollection<EncodingDescriptor>)(base.EndInvoke("GetEncodings", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPageThumbnail(int pageNumber, string id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = pageNumber;
                _args[1] = id;
                System.IAsyncResult _result = base.BeginInvoke("GetPageThumbnail", _args, callback, asyncState);
                return _result;
            }
            
            public ThumbnailInfo EndGetPageThumbnail(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                ThumbnailInfo _result = ((ThumbnailInfo)(base.EndInvoke("GetPageThumbnail", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPageThumbnailFullRequest(string parameters, string parametersType, string reportName, int pageNumber, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = parameters;
                _args[1] = parametersType;
                _args[2] = reportName;
                _args[3] = pageNumber;
                System.IAsyncResult _result = base.BeginInvoke("GetPageThumbnailFullRequest", _args, callback, asyncState);
                return _result;
            }
            
            public ThumbnailInfo EndGetPageThumbnailFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                ThumbnailInfo _result = ((ThumbnailInfo)(base.EndInvoke("GetPageThumbnailFullRequest", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginExportToStream(string id, string format, System.Collections.Generic.Dictionary<string, object> options, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = format;
                _args[2] = options;
                System.IAsyncResult _result = base.BeginInvoke("ExportToStream", _args, callback, asyncState);
                return _result;
            }
            
            public ExportResult EndExportToStream(System.IAsyncResult result) {
                object[] _args = new object[0];
                ExportResult _result = ((ExportResult)(base.EndInvoke("ExportToStream", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginExportToStreamFullRequest(string parameters, string parametersType, string reportName, string format, System.Collections.Generic.Dictionary<string, object> options, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = parameters;
                _args[1] = parametersType;
                _args[2] = reportName;
                _args[3] = format;
                _args[4] = options;
                System.IAsyncResult _result = base.BeginInvoke("ExportToStreamFullRequest", _args, callback, asyncState);
                return _result;
            }
            
            public ExportResult EndExportToStreamFullRequest(out ExceptionDetailBase reportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                ExportResult _result = ((ExportResult)(base.EndInvoke("ExportToStreamFullRequest", _args, result)));
                reportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetImageByResourceID(string id, string resourceID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = resourceID;
                System.IAsyncResult _result = base.BeginInvoke("GetImageByResourceID", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndGetImageByResourceID(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                byte[] _result = ((byte[])(base.EndInvoke("GetImageByResourceID", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
            
            public System.IAsyncResult BeginGetExportFilters(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetExportFilters", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<ExportFilterDefinition> EndGetExportFilters(out ExceptionDetailBase ReportError, System.IAsyncResult result) {
                object[] _args = new object[1];
                System.Collections.ObjectModel.ObservableCollection<ExportFilterDefinition> _result = ((System.Collections.ObjectModel.ObservableCollection<ExportFilterDefinition>)(base.EndInvoke("GetExportFilters", _args, result)));
                ReportError = ((ExceptionDetailBase)(_args[0]));
                return _result;
            }
        }
    }
}
