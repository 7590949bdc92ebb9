namespace GarteTo.Reporting.Silverlight.Client.ReportService {
    
    /// <summary>
    /// The results of an asynchronous call of ReportServiceClient or ReportServiceResourcesClient, in the order
    /// its OnEndX method returns them.
    /// </summary>
    public abstract class ServiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Kept as given, in the order the service's end method returns them; each subclass reads
        /// it by a fixed index.
        /// </summary>
        private object[] results;
        
        protected ServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Throws first when the call failed (the error wrapped in TargetInvocationException) or
        /// was cancelled (InvalidOperationException), so no getter reads results from such a call.
        /// An entry of the wrong type throws InvalidCastException, and a null entry comes back as
        /// null.
        /// </summary>
        protected T Get<T>(int index) {
            base.RaiseExceptionIfNecessary();
            // An index past the end of results throws IndexOutOfRangeException.
            return ((T)(this.results[index]));
        }
    }
    
    public partial class GetReportParametersInfoCompletedEventArgs : ServiceCompletedEventArgs {
        
        /// <summary>
        /// Arguments go straight to the base. The array is not checked against the layout the
        /// getters expect, so a short or reordered array fails only when a getter is read.
        /// </summary>
        public GetReportParametersInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        /// <summary>
        /// Index 0 holds the service's error detail and index 1 the result. Because both getters
        /// call RaiseExceptionIfNecessary, this detail can be read only when the call itself
        /// completed; a failed or cancelled call throws instead.
        /// </summary>
        public ExceptionDetailBase reportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public ReportParametersInfo Result { get { return this.Get<ReportParametersInfo>(1); } }
    }
    
    public partial class GetDocumentInfoCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetDocumentInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        /// <summary>
        /// Same two-slot layout as the other report calls: error detail at 0, result at 1.
        /// </summary>
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public DocumentInfo Result { get { return this.Get<DocumentInfo>(1); } }
    }
    
    public partial class GetDocumentInfoFullRequestCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetDocumentInfoFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        /// <summary>
        /// The full-request variant keeps the same layout as GetDocumentInfo, so the indexes must
        /// stay in step.
        /// </summary>
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public DocumentInfo Result { get { return this.Get<DocumentInfo>(1); } }
    }
    
    public partial class RenderCompletedEventArgs : ServiceCompletedEventArgs {
        
        public RenderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public string Result { get { return this.Get<string>(1); } }
    }
    
    public partial class RenderStringParametersCompletedEventArgs : ServiceCompletedEventArgs {
        
        public RenderStringParametersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public string Result { get { return this.Get<string>(1); } }
    }
    
    public partial class GetPageInfoCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetPageInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public PageInfo Result { get { return this.Get<PageInfo>(1); } }
    }
    
    public partial class GetPageInfoFullRequestCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetPageInfoFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public PageInfo Result { get { return this.Get<PageInfo>(1); } }
    }
    
    public partial class GetPageInfoForSpecificClientCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetPageInfoForSpecificClientCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public PageInfo Result { get { return this.Get<PageInfo>(1); } }
    }
    
    public partial class GetPageInfoForSpecificClientFullRequestCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetPageInfoForSpecificClientFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public PageInfo Result { get { return this.Get<PageInfo>(1); } }
    }
    
    public partial class FindCompletedEventArgs : ServiceCompletedEventArgs {
        
        public FindCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public SearchResult Result { get { return this.Get<SearchResult>(1); } }
    }
    
    public partial class FindFullRequestCompletedEventArgs : ServiceCompletedEventArgs {
        
        public FindFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public SearchResult Result { get { return this.Get<SearchResult>(1); } }
    }
    
    public partial class GetReportsListCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetReportsListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        /// <summary>
        /// This call returns no error detail, so the list sits at index 0.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<string> Result { get { return this.Get<System.Collections.ObjectModel.ObservableCollection<string>>(0); } }
    }
    
    public partial class GetEncodingsCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetEncodingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        /// <summary>
        /// Same as GetReportsList: no error slot, and the result is at index 0.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<EncodingDescriptor> Result { get { return this.Get<System.Collections.ObjectModel.ObservableCollection<EncodingDescriptor>>(0); } }
    }
    
    public partial class GetPageThumbnailCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetPageThumbnailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public ThumbnailInfo Result { get { return this.Get<ThumbnailInfo>(1); } }
    }
    
    public partial class GetPageThumbnailFullRequestCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetPageThumbnailFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public ThumbnailInfo Result { get { return this.Get<ThumbnailInfo>(1); } }
    }
    
    public partial class ExportToStreamCompletedEventArgs : ServiceCompletedEventArgs {
        
        public ExportToStreamCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        /// <summary>
        /// Unlike ExportToStreamFullRequest below, this call returns no error detail, so the result
        /// is at index 0. Moving code between the two needs the index changed.
        /// </summary>
        public ExportResult Result { get { return this.Get<ExportResult>(0); } }
    }
    
    public partial class ExportToStreamFullRequestCompletedEventArgs : ServiceCompletedEventArgs {
        
        public ExportToStreamFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        /// <summary>
        /// Error detail at 0 and result at 1, one slot later than in ExportToStream.
        /// </summary>
        public ExceptionDetailBase reportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public ExportResult Result { get { return this.Get<ExportResult>(1); } }
    }
    
    public partial class GetImageByResourceIDCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetImageByResourceIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        /// <summary>
        /// The image bytes follow the error detail, at index 1.
        /// </summary>
        public byte[] Result { get { return this.Get<byte[]>(1); } }
    }
    
    public partial class GetExportFiltersCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetExportFiltersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        /// <summary>
        /// The filter list is at index 1, after the error detail.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ExportFilterDefinition> Result { get { return this.Get<System.Collections.ObjectModel.ObservableCollection<ExportFilterDefinition>>(1); } }
    }
    
    public partial class ExportCompletedEventArgs : ServiceCompletedEventArgs {
        
        public ExportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        /// <summary>
        /// The export, print, image, font, resource and control-fill calls from here on each return
        /// a single byte array at index 0, with no error detail.
        /// </summary>
        public byte[] Result { get { return this.Get<byte[]>(0); } }
    }
    
    public partial class ExportExcelCompletedEventArgs : ServiceCompletedEventArgs {
        
        public ExportExcelCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public byte[] Result { get { return this.Get<byte[]>(0); } }
    }
    
    public partial class ExportCsvCompletedEventArgs : ServiceCompletedEventArgs {
        
        public ExportCsvCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public byte[] Result { get { return this.Get<byte[]>(0); } }
    }
    
    public partial class ExportXlsxCompletedEventArgs : ServiceCompletedEventArgs {
        
        public ExportXlsxCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public byte[] Result { get { return this.Get<byte[]>(0); } }
    }
    
    public partial class ExportPdfCompletedEventArgs : ServiceCompletedEventArgs {
        
        public ExportPdfCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public byte[] Result { get { return this.Get<byte[]>(0); } }
    }
    
    public partial class PrintCompletedEventArgs : ServiceCompletedEventArgs {
        
        public PrintCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public byte[] Result { get { return this.Get<byte[]>(0); } }
    }
    
    public partial class GetImageCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetImageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public byte[] Result { get { return this.Get<byte[]>(0); } }
    }
    
    public partial class GetFontCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetFontCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public byte[] Result { get { return this.Get<byte[]>(0); } }
    }
    
    public partial class GetResourceCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetResourceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public byte[] Result { get { return this.Get<byte[]>(0); } }
    }
    
    public partial class GetControlFillCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetControlFillCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public byte[] Result { get { return this.Get<byte[]>(0); } }
    }
}
