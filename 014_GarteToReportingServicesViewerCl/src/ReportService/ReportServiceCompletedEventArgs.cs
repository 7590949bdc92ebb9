namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    
    /// <summary>
    /// The results of an asynchronous call of ReportServiceClient or ReportServiceResourcesClient, in the order
    /// its OnEndX method returns them.
    /// </summary>
    public abstract class ServiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Held by reference and not copied. Each property reads a fixed slot, so the slot order
        /// must match what the client's OnEndX method packs, or the cast in Get throws.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// results may be null or short when the call failed or was cancelled. Nothing indexes it
        /// until Get has checked exception and cancelled.
        /// </summary>
        protected ServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Reads slot index as T. If an exception was given, this throws TargetInvocationException
        /// wrapping it, and if the call was cancelled it throws InvalidOperationException.
        /// Otherwise an index past the array end throws IndexOutOfRangeException, and a slot
        /// holding another type throws InvalidCastException.
        /// </summary>
        protected T Get<T>(int index) {
            // Must run before the array access. On a failed or cancelled call, indexing first
            // would hide the real error behind an unrelated exception.
            base.RaiseExceptionIfNecessary();
            // A null slot passes through for reference types. For value types such as int and bool
            // it cannot be unboxed and throws NullReferenceException.
            return ((T)(this.results[index]));
        }
    }
    
    public partial class LoadReportCompletedEventArgs : ServiceCompletedEventArgs {
        
        public LoadReportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        /// <summary>
        /// Slot 0 carries the error detail the service reports inside its reply, apart from the
        /// transport Exception in Error. Slot 1 is the payload, and most classes below use this
        /// two-slot layout.
        /// </summary>
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public ReportExecutionInfo Result { get { return this.Get<ReportExecutionInfo>(1); } }
    }
    
    public partial class LoadDrillthroughTargetCompletedEventArgs : ServiceCompletedEventArgs {
        
        public LoadDrillthroughTargetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public ReportExecutionInfo Result { get { return this.Get<ReportExecutionInfo>(1); } }
    }
    
    public partial class SetDataSourcesCredentialsCompletedEventArgs : ServiceCompletedEventArgs {
        
        public SetDataSourcesCredentialsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public ReportExecutionInfo Result { get { return this.Get<ReportExecutionInfo>(1); } }
    }
    
    public partial class SetParametersCompletedEventArgs : ServiceCompletedEventArgs {
        
        public SetParametersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public ReportExecutionInfo Result { get { return this.Get<ReportExecutionInfo>(1); } }
    }
    
    public partial class ListExportsFormatsCompletedEventArgs : ServiceCompletedEventArgs {
        
        public ListExportsFormatsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        /// <summary>
        /// The collection returned is the instance stored in the array, so changes to it are seen
        /// by every later reader of Result.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ExportsEnum> Result { get { return this.Get<System.Collections.ObjectModel.ObservableCollection<ExportsEnum>>(1); } }
    }
    
    public partial class GetDrillThroughInfoCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetDrillThroughInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase reportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public DrillThroughInfo Result { get { return this.Get<DrillThroughInfo>(1); } }
    }
    
    public partial class GetCustomExportFiltersCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetCustomExportFiltersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public System.Collections.ObjectModel.ObservableCollection<ExportFilter> Result { get { return this.Get<System.Collections.ObjectModel.ObservableCollection<ExportFilter>>(1); } }
    }
    
    public partial class ExportToStreamCompletedEventArgs : ServiceCompletedEventArgs {
        
        public ExportToStreamCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        /// <summary>
        /// Hides the inherited Error with the service's detail from slot 0. Code holding this
        /// object as AsyncCompletedEventArgs still gets the transport exception, and
        /// RaiseExceptionIfNecessary checks that inherited one too.
        /// </summary>
        public new ExceptionDetailBase Error { get { return this.Get<ExceptionDetailBase>(0); } }
        /// <summary>
        /// This call has four slots: error detail at 0, then file name, MIME type and the exported
        /// bytes at 3.
        /// </summary>
        public string FileName { get { return this.Get<string>(1); } }
        public string MimeType { get { return this.Get<string>(2); } }
        /// <summary>
        /// The array returned is the stored one, so writing into it changes what later reads of
        /// Result return.
        /// </summary>
        public byte[] Result { get { return this.Get<byte[]>(3); } }
    }
    
    public partial class GetDocumentInfoCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetDocumentInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public DocumentInfo Result { get { return this.Get<DocumentInfo>(1); } }
    }
    
    public partial class SetDataSourcesCredentialsFullRequestCompletedEventArgs : ServiceCompletedEventArgs {
        
        public SetDataSourcesCredentialsFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public ReportExecutionInfo Result { get { return this.Get<ReportExecutionInfo>(1); } }
    }
    
    public partial class SetParametersFullRequestCompletedEventArgs : ServiceCompletedEventArgs {
        
        public SetParametersFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public ReportExecutionInfo Result { get { return this.Get<ReportExecutionInfo>(1); } }
    }
    
    public partial class RenderWithCultureInfoFullRequestCompletedEventArgs : ServiceCompletedEventArgs {
        
        public RenderWithCultureInfoFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public string Result { get { return this.Get<string>(1); } }
    }
    
    public partial class GetDocumentInfoFullRequestCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetDocumentInfoFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase reportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public DocumentInfo Result { get { return this.Get<DocumentInfo>(1); } }
    }
    
    public partial class GetPageInfoFullRequestCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetPageInfoFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public PageInfo Result { get { return this.Get<PageInfo>(1); } }
    }
    
    public partial class LoadDrillthroughTargetFullRequestCompletedEventArgs : ServiceCompletedEventArgs {
        
        public LoadDrillthroughTargetFullRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public ReportExecutionInfo Result { get { return this.Get<ReportExecutionInfo>(1); } }
    }
    
    public partial class RenderCompletedEventArgs : ServiceCompletedEventArgs {
        
        public RenderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public string Result { get { return this.Get<string>(1); } }
    }
    
    public partial class RenderWithCultureInfoCompletedEventArgs : ServiceCompletedEventArgs {
        
        public RenderWithCultureInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    public partial class InitCompletedEventArgs : ServiceCompletedEventArgs {
        
        public InitCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        /// <summary>
        /// There is no error-detail slot here. The result sits at index 0, and failures show only
        /// through the inherited Error.
        /// </summary>
        public InitialOptions Result { get { return this.Get<InitialOptions>(0); } }
    }
    
    public partial class InitializeRenderingOptionsCompletedEventArgs : ServiceCompletedEventArgs {
        
        public InitializeRenderingOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public InitialOptions Result { get { return this.Get<InitialOptions>(0); } }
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
    
    public partial class SortCompletedEventArgs : ServiceCompletedEventArgs {
        
        public SortCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase reportError { get { return this.Get<ExceptionDetailBase>(0); } }
        /// <summary>
        /// Unboxed from slot 1, so a null slot throws rather than giving 0.
        /// </summary>
        public int Result { get { return this.Get<int>(1); } }
    }
    
    public partial class ToggleItemCompletedEventArgs : ServiceCompletedEventArgs {
        
        public ToggleItemCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase reportError { get { return this.Get<ExceptionDetailBase>(0); } }
        /// <summary>
        /// Unboxed from slot 1, so a null slot throws rather than giving false.
        /// </summary>
        public bool Result { get { return this.Get<bool>(1); } }
    }
    
    public partial class ToggleItemPageNumberCompletedEventArgs : ServiceCompletedEventArgs {
        
        public ToggleItemPageNumberCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase reportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public int Result { get { return this.Get<int>(1); } }
    }
    
    public partial class GetPageThumbnailCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetPageThumbnailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public ThumbnailInfo Result { get { return this.Get<ThumbnailInfo>(1); } }
    }
    
    public partial class RequestImageStreamCompletedEventArgs : ServiceCompletedEventArgs {
        
        public RequestImageStreamCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase ReportError { get { return this.Get<ExceptionDetailBase>(0); } }
        public byte[] Result { get { return this.Get<byte[]>(1); } }
    }
    
    public partial class LogonUserCompletedEventArgs : ServiceCompletedEventArgs {
        
        public LogonUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        /// <summary>
        /// The error detail is itself the result at slot 0, and there is no payload slot.
        /// </summary>
        public ExceptionDetailBase Result { get { return this.Get<ExceptionDetailBase>(0); } }
    }
    
    public partial class LogoffCompletedEventArgs : ServiceCompletedEventArgs {
        
        public LogoffCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public ExceptionDetailBase Result { get { return this.Get<ExceptionDetailBase>(0); } }
    }
    
    public partial class ExportCompletedEventArgs : ServiceCompletedEventArgs {
        
        public ExportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        /// <summary>
        /// Single-slot layout with the bytes at 0 and no service error detail.
        /// </summary>
        public byte[] Result { get { return this.Get<byte[]>(0); } }
    }
    
    public partial class PrintCompletedEventArgs : ServiceCompletedEventArgs {
        
        public PrintCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public byte[] Result { get { return this.Get<byte[]>(0); } }
    }
    
    public partial class GetHtmlImageCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetHtmlImageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public byte[] Result { get { return this.Get<byte[]>(0); } }
    }
    
    public partial class GetResourceImageCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetResourceImageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public byte[] Result { get { return this.Get<byte[]>(0); } }
    }
    
    public partial class GetImageStreamCompletedEventArgs : ServiceCompletedEventArgs {
        
        public GetImageStreamCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
}
