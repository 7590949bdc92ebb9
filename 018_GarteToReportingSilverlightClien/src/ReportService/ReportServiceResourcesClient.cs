namespace GarteTo.Reporting.Silverlight.Client.ReportService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReportServiceResourcesClient : System.ServiceModel.ClientBase<IReportServiceResources>, IReportServiceResources {
        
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an H" +
                            "ttpCookieContainerBindingElement.");
                }
            }
        }

        public event System.EventHandler<ExportCompletedEventArgs> ExportCompleted;
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate onBeginExportDelegate;
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate onEndExportDelegate;
        private System.Threading.SendOrPostCallback onExportCompletedDelegate;

        public event System.EventHandler<ExportExcelCompletedEventArgs> ExportExcelCompleted;
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate onBeginExportExcelDelegate;
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate onEndExportExcelDelegate;
        private System.Threading.SendOrPostCallback onExportExcelCompletedDelegate;

        public event System.EventHandler<ExportCsvCompletedEventArgs> ExportCsvCompleted;
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate onBeginExportCsvDelegate;
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate onEndExportCsvDelegate;
        private System.Threading.SendOrPostCallback onExportCsvCompletedDelegate;

        public event System.EventHandler<ExportXlsxCompletedEventArgs> ExportXlsxCompleted;
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate onBeginExportXlsxDelegate;
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate onEndExportXlsxDelegate;
        private System.Threading.SendOrPostCallback onExportXlsxCompletedDelegate;

        public event System.EventHandler<ExportPdfCompletedEventArgs> ExportPdfCompleted;
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate onBeginExportPdfDelegate;
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate onEndExportPdfDelegate;
        private System.Threading.SendOrPostCallback onExportPdfCompletedDelegate;

        public event System.EventHandler<PrintCompletedEventArgs> PrintCompleted;
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate onBeginPrintDelegate;
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate onEndPrintDelegate;
        private System.Threading.SendOrPostCallback onPrintCompletedDelegate;

        public event System.EventHandler<GetImageCompletedEventArgs> GetImageCompleted;
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate onBeginGetImageDelegate;
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate onEndGetImageDelegate;
        private System.Threading.SendOrPostCallback onGetImageCompletedDelegate;

        public event System.EventHandler<GetFontCompletedEventArgs> GetFontCompleted;
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate onBeginGetFontDelegate;
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate onEndGetFontDelegate;
        private System.Threading.SendOrPostCallback onGetFontCompletedDelegate;

        public event System.EventHandler<GetResourceCompletedEventArgs> GetResourceCompleted;
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate onBeginGetResourceDelegate;
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate onEndGetResourceDelegate;
        private System.Threading.SendOrPostCallback onGetResourceCompletedDelegate;

        public event System.EventHandler<GetControlFillCompletedEventArgs> GetControlFillCompleted;
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate onBeginGetControlFillDelegate;
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate onEndGetControlFillDelegate;
        private System.Threading.SendOrPostCallback onGetControlFillCompletedDelegate;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate onBeginOpenDelegate;
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate onEndOpenDelegate;
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        private System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate onBeginCloseDelegate;
        private System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate onEndCloseDelegate;
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportServiceResources.BeginExport(string id, string format, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExport(id, format, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportServiceResources.EndExport(System.IAsyncResult result) {
            return base.Channel.EndExport(result);
        }
        
        private System.IAsyncResult OnBeginExport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string format = ((string)(inValues[1]));
            return ((IReportServiceResources)(this)).BeginExport(id, format, callback, asyncState);
        }
        
        private object[] OnEndExport(System.IAsyncResult result) {
            byte[] retVal = ((IReportServiceResources)(this)).EndExport(result);
            return new object[] {
                    retVal};
        }
        
        private void OnExportCompleted(object state) {
            if ((this.ExportCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExportCompleted(this, new ExportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExportAsync(string id, string format) {
            this.ExportAsync(id, format, null);
        }
        
        public void ExportAsync(string id, string format, object userState) {
            if ((this.onBeginExportDelegate == null)) {
                this.onBeginExportDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginExport);
            }
            if ((this.onEndExportDelegate == null)) {
                this.onEndExportDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndExport);
            }
            if ((this.onExportCompletedDelegate == null)) {
                this.onExportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportCompleted);
            }
            base.InvokeAsync(this.onBeginExportDelegate, new object[] {
                        id,
                        format}, this.onEndExportDelegate, this.onExportCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportServiceResources.BeginExportExcel(string id, string pr, string em, string ac, string pb, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExportExcel(id, pr, em, ac, pb, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportServiceResources.EndExportExcel(System.IAsyncResult result) {
            return base.Channel.EndExportExcel(result);
        }
        
        private System.IAsyncResult OnBeginExportExcel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string pr = ((string)(inValues[1]));
            string em = ((string)(inValues[2]));
            string ac = ((string)(inValues[3]));
            string pb = ((string)(inValues[4]));
            return ((IReportServiceResources)(this)).BeginExportExcel(id, pr, em, ac, pb, callback, asyncState);
        }
        
        private object[] OnEndExportExcel(System.IAsyncResult result) {
            byte[] retVal = ((IReportServiceResources)(this)).EndExportExcel(result);
            return new object[] {
                    retVal};
        }
        
        private void OnExportExcelCompleted(object state) {
            if ((this.ExportExcelCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExportExcelCompleted(this, new ExportExcelCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExportExcelAsync(string id, string pr, string em, string ac, string pb) {
            this.ExportExcelAsync(id, pr, em, ac, pb, null);
        }
        
        public void ExportExcelAsync(string id, string pr, string em, string ac, string pb, object userState) {
            if ((this.onBeginExportExcelDelegate == null)) {
                this.onBeginExportExcelDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginExportExcel);
            }
            if ((this.onEndExportExcelDelegate == null)) {
                this.onEndExportExcelDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndExportExcel);
            }
            if ((this.onExportExcelCompletedDelegate == null)) {
                this.onExportExcelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportExcelCompleted);
            }
            base.InvokeAsync(this.onBeginExportExcelDelegate, new object[] {
                        id,
                        pr,
                        em,
                        ac,
                        pb}, this.onEndExportExcelDelegate, this.onExportExcelCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportServiceResources.BeginExportCsv(string id, string pr, string sep, string enc, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExportCsv(id, pr, sep, enc, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportServiceResources.EndExportCsv(System.IAsyncResult result) {
            return base.Channel.EndExportCsv(result);
        }
        
        private System.IAsyncResult OnBeginExportCsv(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string pr = ((string)(inValues[1]));
            string sep = ((string)(inValues[2]));
            string enc = ((string)(inValues[3]));
            return ((IReportServiceResources)(this)).BeginExportCsv(id, pr, sep, enc, callback, asyncState);
        }
        
        private object[] OnEndExportCsv(System.IAsyncResult result) {
            byte[] retVal = ((IReportServiceResources)(this)).EndExportCsv(result);
            return new object[] {
                    retVal};
        }
        
        private void OnExportCsvCompleted(object state) {
            if ((this.ExportCsvCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExportCsvCompleted(this, new ExportCsvCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExportCsvAsync(string id, string pr, string sep, string enc) {
            this.ExportCsvAsync(id, pr, sep, enc, null);
        }
        
        public void ExportCsvAsync(string id, string pr, string sep, string enc, object userState) {
            if ((this.onBeginExportCsvDelegate == null)) {
                this.onBeginExportCsvDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginExportCsv);
            }
            if ((this.onEndExportCsvDelegate == null)) {
                this.onEndExportCsvDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndExportCsv);
            }
            if ((this.onExportCsvCompletedDelegate == null)) {
                this.onExportCsvCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportCsvCompleted);
            }
            base.InvokeAsync(this.onBeginExportCsvDelegate, new object[] {
                        id,
                        pr,
                        sep,
                        enc}, this.onEndExportCsvDelegate, this.onExportCsvCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportServiceResources.BeginExportXlsx(string id, string pagesRange, string resolution, string pictureQuality, string splitSettings, string exportWithoutPageDelimiters, string exportAsData, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExportXlsx(id, pagesRange, resolution, pictureQuality, splitSettings, exportWithoutPageDelimiters, exportAsData, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportServiceResources.EndExportXlsx(System.IAsyncResult result) {
            return base.Channel.EndExportXlsx(result);
        }
        
        private System.IAsyncResult OnBeginExportXlsx(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string pagesRange = ((string)(inValues[1]));
            string resolution = ((string)(inValues[2]));
            string pictureQuality = ((string)(inValues[3]));
            string splitSettings = ((string)(inValues[4]));
            string exportWithoutPageDelimiters = ((string)(inValues[5]));
            string exportAsData = ((string)(inValues[6]));
            return ((IReportServiceResources)(this)).BeginExportXlsx(id, pagesRange, resolution, pictureQuality, splitSettings, exportWithoutPageDelimiters, exportAsData, callback, asyncState);
        }
        
        private object[] OnEndExportXlsx(System.IAsyncResult result) {
            byte[] retVal = ((IReportServiceResources)(this)).EndExportXlsx(result);
            return new object[] {
                    retVal};
        }
        
        private void OnExportXlsxCompleted(object state) {
            if ((this.ExportXlsxCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExportXlsxCompleted(this, new ExportXlsxCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExportXlsxAsync(string id, string pagesRange, string resolution, string pictureQuality, string splitSettings, string exportWithoutPageDelimiters, string exportAsData) {
            this.ExportXlsxAsync(id, pagesRange, resolution, pictureQuality, splitSettings, exportWithoutPageDelimiters, exportAsData, null);
        }
        
        public void ExportXlsxAsync(string id, string pagesRange, string resolution, string pictureQuality, string splitSettings, string exportWithoutPageDelimiters, string exportAsData, object userState) {
            if ((this.onBeginExportXlsxDelegate == null)) {
                this.onBeginExportXlsxDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginExportXlsx);
            }
            if ((this.onEndExportXlsxDelegate == null)) {
                this.onEndExportXlsxDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndExportXlsx);
            }
            if ((this.onExportXlsxCompletedDelegate == null)) {
                this.onExportXlsxCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportXlsxCompleted);
            }
            base.InvokeAsync(this.onBeginExportXlsxDelegate, new object[] {
                        id,
                        pagesRange,
                        resolution,
                        pictureQuality,
                        splitSettings,
                        exportWithoutPageDelimiters,
                        exportAsData}, this.onEndExportXlsxDelegate, this.onExportXlsxCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportServiceResources.BeginExportPdf(string id, string pr, string ko, string cr, string iq, string co, string ef, string nlh, string apri, string acom, string acha, string acop, string dop, string cpp, string ri, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExportPdf(id, pr, ko, cr, iq, co, ef, nlh, apri, acom, acha, acop, dop, cpp, ri, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportServiceResources.EndExportPdf(System.IAsyncResult result) {
            return base.Channel.EndExportPdf(result);
        }
        
        private System.IAsyncResult OnBeginExportPdf(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            string pr = ((string)(inValues[1]));
            string ko = ((string)(inValues[2]));
            string cr = ((string)(inValues[3]));
            string iq = ((string)(inValues[4]));
            string co = ((string)(inValues[5]));
            string ef = ((string)(inValues[6]));
            string nlh = ((string)(inValues[7]));
            string apri = ((string)(inValues[8]));
            string acom = ((string)(inValues[9]));
            string acha = ((string)(inValues[10]));
            string acop = ((string)(inValues[11]));
            string dop = ((string)(inValues[12]));
            string cpp = ((string)(inValues[13]));
            string ri = ((string)(inValues[14]));
            return ((IReportServiceResources)(this)).BeginExportPdf(id, pr, ko, cr, iq, co, ef, nlh, apri, acom, acha, acop, dop, cpp, ri, callback, asyncState);
        }
        
        private object[] OnEndExportPdf(System.IAsyncResult result) {
            byte[] retVal = ((IReportServiceResources)(this)).EndExportPdf(result);
            return new object[] {
                    retVal};
        }
        
        private void OnExportPdfCompleted(object state) {
            if ((this.ExportPdfCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExportPdfCompleted(this, new ExportPdfCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExportPdfAsync(string id, string pr, string ko, string cr, string iq, string co, string ef, string nlh, string apri, string acom, string acha, string acop, string dop, string cpp, string ri) {
            this.ExportPdfAsync(id, pr, ko, cr, iq, co, ef, nlh, apri, acom, acha, acop, dop, cpp, ri, null);
        }
        
        public void ExportPdfAsync(string id, string pr, string ko, string cr, string iq, string co, string ef, string nlh, string apri, string acom, string acha, string acop, string dop, string cpp, string ri, object userState) {
            if ((this.onBeginExportPdfDelegate == null)) {
                this.onBeginExportPdfDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginExportPdf);
            }
            if ((this.onEndExportPdfDelegate == null)) {
                this.onEndExportPdfDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndExportPdf);
            }
            if ((this.onExportPdfCompletedDelegate == null)) {
                this.onExportPdfCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExportPdfCompleted);
            }
            base.InvokeAsync(this.onBeginExportPdfDelegate, new object[] {
                        id,
                        pr,
                        ko,
                        cr,
                        iq,
                        co,
                        ef,
                        nlh,
                        apri,
                        acom,
                        acha,
                        acop,
                        dop,
                        cpp,
                        ri}, this.onEndExportPdfDelegate, this.onExportPdfCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportServiceResources.BeginPrint(string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPrint(id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportServiceResources.EndPrint(System.IAsyncResult result) {
            return base.Channel.EndPrint(result);
        }
        
        private System.IAsyncResult OnBeginPrint(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            return ((IReportServiceResources)(this)).BeginPrint(id, callback, asyncState);
        }
        
        private object[] OnEndPrint(System.IAsyncResult result) {
            byte[] retVal = ((IReportServiceResources)(this)).EndPrint(result);
            return new object[] {
                    retVal};
        }
        
        private void OnPrintCompleted(object state) {
            if ((this.PrintCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.PrintCompleted(this, new PrintCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PrintAsync(string id) {
            this.PrintAsync(id, null);
        }
        
        public void PrintAsync(string id, object userState) {
            if ((this.onBeginPrintDelegate == null)) {
                this.onBeginPrintDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginPrint);
            }
            if ((this.onEndPrintDelegate == null)) {
                this.onEndPrintDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndPrint);
            }
            if ((this.onPrintCompletedDelegate == null)) {
                this.onPrintCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPrintCompleted);
            }
            base.InvokeAsync(this.onBeginPrintDelegate, new object[] {
                        id}, this.onEndPrintDelegate, this.onPrintCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportServiceResources.BeginGetImage(string id, int pageIndex, int controlIndex, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetImage(id, pageIndex, controlIndex, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportServiceResources.EndGetImage(System.IAsyncResult result) {
            return base.Channel.EndGetImage(result);
        }
        
        private System.IAsyncResult OnBeginGetImage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            int pageIndex = ((int)(inValues[1]));
            int controlIndex = ((int)(inValues[2]));
            return ((IReportServiceResources)(this)).BeginGetImage(id, pageIndex, controlIndex, callback, asyncState);
        }
        
        private object[] OnEndGetImage(System.IAsyncResult result) {
            byte[] retVal = ((IReportServiceResources)(this)).EndGetImage(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetImageCompleted(object state) {
            if ((this.GetImageCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetImageCompleted(this, new GetImageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetImageAsync(string id, int pageIndex, int controlIndex) {
            this.GetImageAsync(id, pageIndex, controlIndex, null);
        }
        
        public void GetImageAsync(string id, int pageIndex, int controlIndex, object userState) {
            if ((this.onBeginGetImageDelegate == null)) {
                this.onBeginGetImageDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginGetImage);
            }
            if ((this.onEndGetImageDelegate == null)) {
                this.onEndGetImageDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndGetImage);
            }
            if ((this.onGetImageCompletedDelegate == null)) {
                this.onGetImageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetImageCompleted);
            }
            base.InvokeAsync(this.onBeginGetImageDelegate, new object[] {
                        id,
                        pageIndex,
                        controlIndex}, this.onEndGetImageDelegate, this.onGetImageCompletedDelegate, userState);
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
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetFontCompleted(this, new GetFontCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFontAsync(string resourceKey) {
            this.GetFontAsync(resourceKey, null);
        }
        
        public void GetFontAsync(string resourceKey, object userState) {
            if ((this.onBeginGetFontDelegate == null)) {
                this.onBeginGetFontDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginGetFont);
            }
            if ((this.onEndGetFontDelegate == null)) {
                this.onEndGetFontDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndGetFont);
            }
            if ((this.onGetFontCompletedDelegate == null)) {
                this.onGetFontCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFontCompleted);
            }
            base.InvokeAsync(this.onBeginGetFontDelegate, new object[] {
                        resourceKey}, this.onEndGetFontDelegate, this.onGetFontCompletedDelegate, userState);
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
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetResourceCompleted(this, new GetResourceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetResourceAsync(string culture) {
            this.GetResourceAsync(culture, null);
        }
        
        public void GetResourceAsync(string culture, object userState) {
            if ((this.onBeginGetResourceDelegate == null)) {
                this.onBeginGetResourceDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginGetResource);
            }
            if ((this.onEndGetResourceDelegate == null)) {
                this.onEndGetResourceDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndGetResource);
            }
            if ((this.onGetResourceCompletedDelegate == null)) {
                this.onGetResourceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetResourceCompleted);
            }
            base.InvokeAsync(this.onBeginGetResourceDelegate, new object[] {
                        culture}, this.onEndGetResourceDelegate, this.onGetResourceCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IReportServiceResources.BeginGetControlFill(string documentId, int pageNumber, int controlIndex, int width, int height, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetControlFill(documentId, pageNumber, controlIndex, width, height, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        byte[] IReportServiceResources.EndGetControlFill(System.IAsyncResult result) {
            return base.Channel.EndGetControlFill(result);
        }
        
        private System.IAsyncResult OnBeginGetControlFill(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string documentId = ((string)(inValues[0]));
            int pageNumber = ((int)(inValues[1]));
            int controlIndex = ((int)(inValues[2]));
            int width = ((int)(inValues[3]));
            int height = ((int)(inValues[4]));
            return ((IReportServiceResources)(this)).BeginGetControlFill(documentId, pageNumber, controlIndex, width, height, callback, asyncState);
        }
        
        private object[] OnEndGetControlFill(System.IAsyncResult result) {
            byte[] retVal = ((IReportServiceResources)(this)).EndGetControlFill(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetControlFillCompleted(object state) {
            if ((this.GetControlFillCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetControlFillCompleted(this, new GetControlFillCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetControlFillAsync(string documentId, int pageNumber, int controlIndex, int width, int height) {
            this.GetControlFillAsync(documentId, pageNumber, controlIndex, width, height, null);
        }
        
        public void GetControlFillAsync(string documentId, int pageNumber, int controlIndex, int width, int height, object userState) {
            if ((this.onBeginGetControlFillDelegate == null)) {
                this.onBeginGetControlFillDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginGetControlFill);
            }
            if ((this.onEndGetControlFillDelegate == null)) {
                this.onEndGetControlFillDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndGetControlFill);
            }
            if ((this.onGetControlFillCompletedDelegate == null)) {
                this.onGetControlFillCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetControlFillCompleted);
            }
            base.InvokeAsync(this.onBeginGetControlFillDelegate, new object[] {
                        documentId,
                        pageNumber,
                        controlIndex,
                        width,
                        height}, this.onEndGetControlFillDelegate, this.onGetControlFillCompletedDelegate, userState);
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
        
        /// <summary>
        /// Begins an asynchronous operation to open the <see cref="T:System.ServiceModel.ICommunicationObject" /> that is associated with this <see cref="T:System.ServiceModel.Channels.IChannel" /> in the current communication state.
        /// </summary>
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        /// <summary>
        /// Begins an asynchronous operation to open the <see cref="T:System.ServiceModel.ICommunicationObject" /> that is associated with this <see cref="T:System.ServiceModel.Channels.IChannel" /> in the current communication state.
        /// </summary>
        /// <param name="userState">A user-defined object that is passed to the method's callback.</param>
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndOpen);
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
        
        /// <summary>
        /// Begins an asynchronous operation to close the <see cref="T:System.ServiceModel.ICommunicationObject" /> that is associated with the <see cref="T:System.ServiceModel.Channels.IChannel" />.
        /// </summary>
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        /// <summary>
        /// Begins an asynchronous operation to close the <see cref="T:System.ServiceModel.ICommunicationObject" /> that is associated with the <see cref="T:System.ServiceModel.Channels.IChannel" />.
        /// </summary>
        /// <param name="userState">A user-defined object that is passed to the method's callback.</param>
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<IReportServiceResources>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IReportServiceResources CreateChannel() {
            return new ReportServiceResourcesClientChannel(this);
        }
        
        private class ReportServiceResourcesClientChannel : System.ServiceModel.ClientBase<IReportServiceResources>.ChannelBase<IReportServiceResources>, IReportServiceResources {
            
            public ReportServiceResourcesClientChannel(System.ServiceModel.ClientBase<IReportServiceResources> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginExport(string id, string format, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = format;
                System.IAsyncResult _result = base.BeginInvoke("Export", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndExport(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("Export", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginExportExcel(string id, string pr, string em, string ac, string pb, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = id;
                _args[1] = pr;
                _args[2] = em;
                _args[3] = ac;
                _args[4] = pb;
                System.IAsyncResult _result = base.BeginInvoke("ExportExcel", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndExportExcel(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("ExportExcel", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginExportCsv(string id, string pr, string sep, string enc, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = id;
                _args[1] = pr;
                _args[2] = sep;
                _args[3] = enc;
                System.IAsyncResult _result = base.BeginInvoke("ExportCsv", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndExportCsv(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("ExportCsv", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginExportXlsx(string id, string pagesRange, string resolution, string pictureQuality, string splitSettings, string exportWithoutPageDelimiters, string exportAsData, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[7];
                _args[0] = id;
                _args[1] = pagesRange;
                _args[2] = resolution;
                _args[3] = pictureQuality;
                _args[4] = splitSettings;
                _args[5] = exportWithoutPageDelimiters;
                _args[6] = exportAsData;
                System.IAsyncResult _result = base.BeginInvoke("ExportXlsx", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndExportXlsx(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("ExportXlsx", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginExportPdf(string id, string pr, string ko, string cr, string iq, string co, string ef, string nlh, string apri, string acom, string acha, string acop, string dop, string cpp, string ri, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[15];
                _args[0] = id;
                _args[1] = pr;
                _args[2] = ko;
                _args[3] = cr;
                _args[4] = iq;
                _args[5] = co;
                _args[6] = ef;
                _args[7] = nlh;
                _args[8] = apri;
                _args[9] = acom;
                _args[10] = acha;
                _args[11] = acop;
                _args[12] = dop;
                _args[13] = cpp;
                _args[14] = ri;
                System.IAsyncResult _result = base.BeginInvoke("ExportPdf", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndExportPdf(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("ExportPdf", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginPrint(string id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = id;
                System.IAsyncResult _result = base.BeginInvoke("Print", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndPrint(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("Print", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetImage(string id, int pageIndex, int controlIndex, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = pageIndex;
                _args[2] = controlIndex;
                System.IAsyncResult _result = base.BeginInvoke("GetImage", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndGetImage(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("GetImage", _args, result)));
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
            
            public System.IAsyncResult BeginGetControlFill(string documentId, int pageNumber, int controlIndex, int width, int height, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = documentId;
                _args[1] = pageNumber;
                _args[2] = controlIndex;
                _args[3] = width;
                _args[4] = height;
                System.IAsyncResult _result = base.BeginInvoke("GetControlFill", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndGetControlFill(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("GetControlFill", _args, result)));
                return _result;
            }
        }
    }
}
