namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    // The results of the asynchronous calls of ReportServiceClient and ReportServiceResourcesClient, in the
    // order their OnEndX methods return them.
    
    public partial class LoadReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public LoadReportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public ReportExecutionInfo Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ReportExecutionInfo)(this.results[1]));
            }
        }
    }
    
    public partial class LoadDrillthroughTargetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public LoadDrillthroughTargetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public ReportExecutionInfo Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ReportExecutionInfo)(this.results[1]));
            }
        }
    }
    
    public partial class SetDataSourcesCredentialsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SetDataSourcesCredentialsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public ReportExecutionInfo Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ReportExecutionInfo)(this.results[1]));
            }
        }
    }
    
    public partial class SetParametersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SetParametersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public ReportExecutionInfo Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ReportExecutionInfo)(this.results[1]));
            }
        }
    }
    
    public partial class ListExportsFormatsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ListExportsFormatsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public System.Collections.ObjectModel.ObservableCollection<ExportsEnum> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.ObjectModel.ObservableCollection<ExportsEnum>)(this.results[1]));
            }
        }
    }
    
    public partial class GetDrillThroughInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetDrillThroughInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase reportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public DrillThroughInfo Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((DrillThroughInfo)(this.results[1]));
            }
        }
    }
    
    public partial class GetCustomExportFiltersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetCustomExportFiltersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public System.Collections.ObjectModel.ObservableCollection<ExportFilter> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.ObjectModel.ObservableCollection<ExportFilter>)(this.results[1]));
            }
        }
    }
    
    public partial class ExportToStreamCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ExportToStreamCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public new ExceptionDetailBase Error {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public string FileName {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string MimeType {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
        
        public byte[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[3]));
            }
        }
    }
    
    public partial class GetDocumentInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetDocumentInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public DocumentInfo Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((DocumentInfo)(this.results[1]));
            }
        }
    }
    
    public partial class SetDataSourcesCredentialsFullRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SetDataSourcesCredentialsFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public ReportExecutionInfo Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ReportExecutionInfo)(this.results[1]));
            }
        }
    }
    
    public partial class SetParametersFullRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SetParametersFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public ReportExecutionInfo Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ReportExecutionInfo)(this.results[1]));
            }
        }
    }
    
    public partial class RenderWithCultureInfoFullRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public RenderWithCultureInfoFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    public partial class GetDocumentInfoFullRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetDocumentInfoFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase reportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public DocumentInfo Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((DocumentInfo)(this.results[1]));
            }
        }
    }
    
    public partial class GetPageInfoFullRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetPageInfoFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public PageInfo Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((PageInfo)(this.results[1]));
            }
        }
    }
    
    public partial class LoadDrillthroughTargetFullRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public LoadDrillthroughTargetFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public ReportExecutionInfo Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ReportExecutionInfo)(this.results[1]));
            }
        }
    }
    
    public partial class RenderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public RenderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    public partial class RenderWithCultureInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public RenderWithCultureInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    public partial class GetPageInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetPageInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public PageInfo Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((PageInfo)(this.results[1]));
            }
        }
    }
    
    public partial class InitCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public InitCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public InitialOptions Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((InitialOptions)(this.results[0]));
            }
        }
    }
    
    public partial class InitializeRenderingOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public InitializeRenderingOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public InitialOptions Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((InitialOptions)(this.results[0]));
            }
        }
    }
    
    public partial class FindCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public FindCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public SearchResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((SearchResult)(this.results[1]));
            }
        }
    }
    
    public partial class FindFullRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public FindFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public SearchResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((SearchResult)(this.results[1]));
            }
        }
    }
    
    public partial class SortCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SortCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase reportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public int Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
    }
    
    public partial class ToggleItemCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ToggleItemCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase reportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
    }
    
    public partial class ToggleItemPageNumberCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ToggleItemPageNumberCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase reportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public int Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
    }
    
    public partial class GetPageThumbnailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetPageThumbnailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public ThumbnailInfo Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ThumbnailInfo)(this.results[1]));
            }
        }
    }
    
    public partial class RequestImageStreamCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public RequestImageStreamCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase ReportError {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
        
        public byte[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[1]));
            }
        }
    }
    
    public partial class LogonUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public LogonUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
    }
    
    public partial class LogoffCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public LogoffCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ExceptionDetailBase Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ExceptionDetailBase)(this.results[0]));
            }
        }
    }
    
    public partial class ExportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ExportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    public partial class PrintCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public PrintCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    public partial class GetHtmlImageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetHtmlImageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    public partial class GetResourceImageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetResourceImageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    public partial class GetImageStreamCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetImageStreamCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    public partial class GetFontCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetFontCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    public partial class GetResourceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetResourceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
}
