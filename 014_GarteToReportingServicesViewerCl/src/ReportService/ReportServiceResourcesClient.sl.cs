namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReportServiceResourcesClient : System.ServiceModel.ClientBase<IReportServiceResources>, IReportServiceResources {
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate OnBeginExportDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate OnEndExportDelegate;
        
        private System.Threading.SendOrPostCallback OnExportCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate OnBeginPrintDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate OnEndPrintDelegate;
        
        private System.Threading.SendOrPostCallback OnPrintCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate OnBeginGetHtmlImageDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate OnEndGetHtmlImageDelegate;
        
        private System.Threading.SendOrPostCallback OnGetHtmlImageCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate OnBeginGetResourceImageDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate OnEndGetResourceImageDelegate;
        
        private System.Threading.SendOrPostCallback OnGetResourceImageCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate OnBeginGetImageStreamDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate OnEndGetImageStreamDelegate;
        
        private System.Threading.SendOrPostCallback OnGetImageStreamCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate OnBeginGetFontDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate OnEndGetFontDelegate;
        
        private System.Threading.SendOrPostCallback OnGetFontCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate OnBeginGetResourceDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate OnEndGetResourceDelegate;
        
        private System.Threading.SendOrPostCallback OnGetResourceCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate OnBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate OnEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback OnOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate OnBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate OnEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback OnCloseCompletedDelegate;

        #region Properties

        public System.Net.CookieContainer CookieContainer
        {
            get
            {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                return httpCookieContainerManager != null ? httpCookieContainerManager.CookieContainer : null;
            }
            set
            {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if (httpCookieContainerManager != null)
                {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else
                {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
                }
            }
        }

        #endregion


        #region Events

        public event System.EventHandler<ExportCompletedEventArgs> ExportCompleted;

        public event System.EventHandler<PrintCompletedEventArgs> PrintCompleted;

        public event System.EventHandler<GetHtmlImageCompletedEventArgs> GetHtmlImageCompleted;

        public event System.EventHandler<GetResourceImageCompletedEventArgs> GetResourceImageCompleted;

        public event System.EventHandler<GetImageStreamCompletedEventArgs> GetImageStreamCompleted;

        public event System.EventHandler<GetFontCompletedEventArgs> GetFontCompleted;

        public event System.EventHandler<GetResourceCompletedEventArgs> GetResourceCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        #endregion
        
        
        #region Constructors

        public ReportServiceResourcesClient() {
        }
        
        public ReportServiceResourcesClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ReportServiceResourcesClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReportServiceResourcesClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReportServiceResourcesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        #endregion

        #region IReportServiceResources Members

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportServiceResources.BeginExport(string id, string documentName, string format, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExport(id, documentName, format, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportServiceResources.EndExport(System.IAsyncResult result) {
            return base.Channel.EndExport(result);
        }
        
        private System.IAsyncResult OnBeginExport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string documentName = ((string)(inValues[1]));
            string format = ((string)(inValues[2]));
            return ((IReportServiceResources)(this)).BeginExport(id, documentName, format, callback, asyncState);
        }
        
        private object[] OnEndExport(System.IAsyncResult result) {
            byte[] retVal = ((IReportServiceResources)(this)).EndExport(result);
            return new object[] {
                    retVal};
        }
        
        private void OnExportCompleted(object state) {
            if ((this.ExportCompleted != null)) {
                System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs)(state));
                this.ExportCompleted(this, new ExportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExportAsync(string id, string documentName, string format) {
            this.ExportAsync(id, documentName, format, null);
        }
        
        public void ExportAsync(string id, string documentName, string format, object userState) {
            if ((this.OnBeginExportDelegate == null)) {
                this.OnBeginExportDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginExport);
            }
            if ((this.OnEndExportDelegate == null)) {
                this.OnEndExportDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndExport);
            }
            if ((this.OnExportCompletedDelegate == null)) {
                this.OnExportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportCompleted);
            }
            base.InvokeAsync(this.OnBeginExportDelegate, new object[] {
                        id,
                        documentName,
                        format}, this.OnEndExportDelegate, this.OnExportCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportServiceResources.BeginPrint(string id, string documentName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPrint(id, documentName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportServiceResources.EndPrint(System.IAsyncResult result) {
            return base.Channel.EndPrint(result);
        }
        
        private System.IAsyncResult OnBeginPrint(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string documentName = ((string)(inValues[1]));
            return ((IReportServiceResources)(this)).BeginPrint(id, documentName, callback, asyncState);
        }
        
        private object[] OnEndPrint(System.IAsyncResult result) {
            byte[] retVal = ((IReportServiceResources)(this)).EndPrint(result);
            return new object[] {
                    retVal};
        }
        
        private void OnPrintCompleted(object state) {
            if ((this.PrintCompleted != null)) {
                System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs)(state));
                this.PrintCompleted(this, new PrintCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PrintAsync(string id, string documentName) {
            this.PrintAsync(id, documentName, null);
        }
        
        public void PrintAsync(string id, string documentName, object userState) {
            if ((this.OnBeginPrintDelegate == null)) {
                this.OnBeginPrintDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginPrint);
            }
            if ((this.OnEndPrintDelegate == null)) {
                this.OnEndPrintDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndPrint);
            }
            if ((this.OnPrintCompletedDelegate == null)) {
                this.OnPrintCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPrintCompleted);
            }
            base.InvokeAsync(this.OnBeginPrintDelegate, new object[] {
                        id,
                        documentName}, this.OnEndPrintDelegate, this.OnPrintCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportServiceResources.BeginGetHtmlImage(string executionId, string guid, string imageId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetHtmlImage(executionId, guid, imageId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportServiceResources.EndGetHtmlImage(System.IAsyncResult result) {
            return base.Channel.EndGetHtmlImage(result);
        }
        
        private System.IAsyncResult OnBeginGetHtmlImage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string executionId = ((string)(inValues[0]));
            string guid = ((string)(inValues[1]));
            string imageId = ((string)(inValues[2]));
            return ((IReportServiceResources)(this)).BeginGetHtmlImage(executionId, guid, imageId, callback, asyncState);
        }
        
        private object[] OnEndGetHtmlImage(System.IAsyncResult result) {
            byte[] retVal = ((IReportServiceResources)(this)).EndGetHtmlImage(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetHtmlImageCompleted(object state) {
            if ((this.GetHtmlImageCompleted != null)) {
                System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs)(state));
                this.GetHtmlImageCompleted(this, new GetHtmlImageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetHtmlImageAsync(string executionId, string guid, string imageId) {
            this.GetHtmlImageAsync(executionId, guid, imageId, null);
        }
        
        public void GetHtmlImageAsync(string executionId, string guid, string imageId, object userState) {
            if ((this.OnBeginGetHtmlImageDelegate == null)) {
                this.OnBeginGetHtmlImageDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginGetHtmlImage);
            }
            if ((this.OnEndGetHtmlImageDelegate == null)) {
                this.OnEndGetHtmlImageDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndGetHtmlImage);
            }
            if ((this.OnGetHtmlImageCompletedDelegate == null)) {
                this.OnGetHtmlImageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetHtmlImageCompleted);
            }
            base.InvokeAsync(this.OnBeginGetHtmlImageDelegate, new object[] {
                        executionId,
                        guid,
                        imageId}, this.OnEndGetHtmlImageDelegate, this.OnGetHtmlImageCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportServiceResources.BeginGetResourceImage(string imageId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetResourceImage(imageId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportServiceResources.EndGetResourceImage(System.IAsyncResult result) {
            return base.Channel.EndGetResourceImage(result);
        }
        
        private System.IAsyncResult OnBeginGetResourceImage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string imageId = ((string)(inValues[0]));
            return ((IReportServiceResources)(this)).BeginGetResourceImage(imageId, callback, asyncState);
        }
        
        private object[] OnEndGetResourceImage(System.IAsyncResult result) {
            byte[] retVal = ((IReportServiceResources)(this)).EndGetResourceImage(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetResourceImageCompleted(object state) {
            if ((this.GetResourceImageCompleted != null)) {
                System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs)(state));
                this.GetResourceImageCompleted(this, new GetResourceImageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetResourceImageAsync(string imageId) {
            this.GetResourceImageAsync(imageId, null);
        }
        
        public void GetResourceImageAsync(string imageId, object userState) {
            if ((this.OnBeginGetResourceImageDelegate == null)) {
                this.OnBeginGetResourceImageDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginGetResourceImage);
            }
            if ((this.OnEndGetResourceImageDelegate == null)) {
                this.OnEndGetResourceImageDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndGetResourceImage);
            }
            if ((this.OnGetResourceImageCompletedDelegate == null)) {
                this.OnGetResourceImageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetResourceImageCompleted);
            }
            base.InvokeAsync(this.OnBeginGetResourceImageDelegate, new object[] {
                        imageId}, this.OnEndGetResourceImageDelegate, this.OnGetResourceImageCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportServiceResources.BeginGetImageStream(string id, string resourceId, string guid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetImageStream(id, resourceId, guid, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportServiceResources.EndGetImageStream(System.IAsyncResult result) {
            return base.Channel.EndGetImageStream(result);
        }
        
        private System.IAsyncResult OnBeginGetImageStream(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string resourceId = ((string)(inValues[1]));
            string guid = ((string)(inValues[2]));
            return ((IReportServiceResources)(this)).BeginGetImageStream(id, resourceId, guid, callback, asyncState);
        }
        
        private object[] OnEndGetImageStream(System.IAsyncResult result) {
            byte[] retVal = ((IReportServiceResources)(this)).EndGetImageStream(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetImageStreamCompleted(object state) {
            if ((this.GetImageStreamCompleted != null)) {
                System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs)(state));
                this.GetImageStreamCompleted(this, new GetImageStreamCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetImageStreamAsync(string id, string resourceId, string guid) {
            this.GetImageStreamAsync(id, resourceId, guid, null);
        }
        
        public void GetImageStreamAsync(string id, string resourceId, string guid, object userState) {
            if ((this.OnBeginGetImageStreamDelegate == null)) {
                this.OnBeginGetImageStreamDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginGetImageStream);
            }
            if ((this.OnEndGetImageStreamDelegate == null)) {
                this.OnEndGetImageStreamDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndGetImageStream);
            }
            if ((this.OnGetImageStreamCompletedDelegate == null)) {
                this.OnGetImageStreamCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetImageStreamCompleted);
            }
            base.InvokeAsync(this.OnBeginGetImageStreamDelegate, new object[] {
                        id,
                        resourceId,
                        guid}, this.OnEndGetImageStreamDelegate, this.OnGetImageStreamCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportServiceResources.BeginGetFont(string resourceKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFont(resourceKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportServiceResources.EndGetFont(System.IAsyncResult result) {
            return base.Channel.EndGetFont(result);
        }
        
        private System.IAsyncResult OnBeginGetFont(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string resourceKey = ((string)(inValues[0]));
            return ((IReportServiceResources)(this)).BeginGetFont(resourceKey, callback, asyncState);
        }
        
        private object[] OnEndGetFont(System.IAsyncResult result) {
            byte[] retVal = ((IReportServiceResources)(this)).EndGetFont(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFontCompleted(object state) {
            if ((this.GetFontCompleted != null)) {
                System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFontCompleted(this, new GetFontCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFontAsync(string resourceKey) {
            this.GetFontAsync(resourceKey, null);
        }
        
        public void GetFontAsync(string resourceKey, object userState) {
            if ((this.OnBeginGetFontDelegate == null)) {
                this.OnBeginGetFontDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginGetFont);
            }
            if ((this.OnEndGetFontDelegate == null)) {
                this.OnEndGetFontDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndGetFont);
            }
            if ((this.OnGetFontCompletedDelegate == null)) {
                this.OnGetFontCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFontCompleted);
            }
            base.InvokeAsync(this.OnBeginGetFontDelegate, new object[] {
                        resourceKey}, this.OnEndGetFontDelegate, this.OnGetFontCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportServiceResources.BeginGetResource(string culture, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetResource(culture, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportServiceResources.EndGetResource(System.IAsyncResult result) {
            return base.Channel.EndGetResource(result);
        }
        
        private System.IAsyncResult OnBeginGetResource(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string culture = ((string)(inValues[0]));
            return ((IReportServiceResources)(this)).BeginGetResource(culture, callback, asyncState);
        }
        
        private object[] OnEndGetResource(System.IAsyncResult result) {
            byte[] retVal = ((IReportServiceResources)(this)).EndGetResource(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetResourceCompleted(object state) {
            if ((this.GetResourceCompleted != null)) {
                System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs)(state));
                this.GetResourceCompleted(this, new GetResourceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetResourceAsync(string culture) {
            this.GetResourceAsync(culture, null);
        }
        
        public void GetResourceAsync(string culture, object userState) {
            if ((this.OnBeginGetResourceDelegate == null)) {
                this.OnBeginGetResourceDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginGetResource);
            }
            if ((this.OnEndGetResourceDelegate == null)) {
                this.OnEndGetResourceDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndGetResource);
            }
            if ((this.OnGetResourceCompletedDelegate == null)) {
                this.OnGetResourceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetResourceCompleted);
            }
            base.InvokeAsync(this.OnBeginGetResourceDelegate, new object[] {
                        culture}, this.OnEndGetResourceDelegate, this.OnGetResourceCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.OnBeginOpenDelegate == null)) {
                this.OnBeginOpenDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.OnEndOpenDelegate == null)) {
                this.OnEndOpenDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.OnOpenCompletedDelegate == null)) {
                this.OnOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.OnBeginOpenDelegate, null, this.OnEndOpenDelegate, this.OnOpenCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IReportServiceResources>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.OnBeginCloseDelegate == null)) {
                this.OnBeginCloseDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.OnEndCloseDelegate == null)) {
                this.OnEndCloseDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.OnCloseCompletedDelegate == null)) {
                this.OnCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.OnBeginCloseDelegate, null, this.OnEndCloseDelegate, this.OnCloseCompletedDelegate, userState);
        }

        #endregion

        #region Overrides
        protected override IReportServiceResources CreateChannel() {
            return new ReportServiceResourcesClientChannel(this);
        }
        
        #endregion


        private class ReportServiceResourcesClientChannel : System.ServiceModel.ClientBase<IReportServiceResources>.ChannelBase<IReportServiceResources>, IReportServiceResources {
            
            public ReportServiceResourcesClientChannel(System.ServiceModel.ClientBase<IReportServiceResources> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginExport(string id, string documentName, string format, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = documentName;
                _args[2] = format;
                System.IAsyncResult _result = base.BeginInvoke("Export", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndExport(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("Export", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginPrint(string id, string documentName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = documentName;
                System.IAsyncResult _result = base.BeginInvoke("Print", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndPrint(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("Print", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetHtmlImage(string executionId, string guid, string imageId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = executionId;
                _args[1] = guid;
                _args[2] = imageId;
                System.IAsyncResult _result = base.BeginInvoke("GetHtmlImage", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndGetHtmlImage(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("GetHtmlImage", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetResourceImage(string imageId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = imageId;
                System.IAsyncResult _result = base.BeginInvoke("GetResourceImage", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndGetResourceImage(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("GetResourceImage", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetImageStream(string id, string resourceId, string guid, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = resourceId;
                _args[2] = guid;
                System.IAsyncResult _result = base.BeginInvoke("GetImageStream", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndGetImageStream(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("GetImageStream", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetFont(string resourceKey, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = resourceKey;
                System.IAsyncResult _result = base.BeginInvoke("GetFont", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndGetFont(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("GetFont", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetResource(string culture, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = culture;
                System.IAsyncResult _result = base.BeginInvoke("GetResource", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndGetResource(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("GetResource", _args, result)));
                return _result;
            }
        }
    }
}
