namespace GarteTo.Reporting.WinRT.Client.ServiceReference {
    using System;
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageInfoFullRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetPageInfoFullRequestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string parameters;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string parametersType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string reportName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int pageNumber;
        
        public GetPageInfoFullRequestRequest() {
        }
        
        public GetPageInfoFullRequestRequest(string parameters, string parametersType, string reportName, int pageNumber) {
            this.parameters = parameters;
            this.parametersType = parametersType;
            this.reportName = reportName;
            this.pageNumber = pageNumber;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageInfoFullRequestResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPageInfoFullRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.PageInfo GetPageInfoFullRequestResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError;
        
        public GetPageInfoFullRequestResponse() {
        }
        
        public GetPageInfoFullRequestResponse(GarteTo.Reporting.WinRT.Client.ServiceReference.PageInfo GetPageInfoFullRequestResult, GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError) {
            this.GetPageInfoFullRequestResult = GetPageInfoFullRequestResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageInfoForSpecificClientResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPageInfoForSpecificClientResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.PageInfo GetPageInfoForSpecificClientResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError;
        
        public GetPageInfoForSpecificClientResponse() {
        }
        
        public GetPageInfoForSpecificClientResponse(GarteTo.Reporting.WinRT.Client.ServiceReference.PageInfo GetPageInfoForSpecificClientResult, GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError) {
            this.GetPageInfoForSpecificClientResult = GetPageInfoForSpecificClientResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageInfoForSpecificClientFullRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetPageInfoForSpecificClientFullRequestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string parameters;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string parametersType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string reportName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int pageNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.XamlClient client;
        
        public GetPageInfoForSpecificClientFullRequestRequest() {
        }
        
        public GetPageInfoForSpecificClientFullRequestRequest(string parameters, string parametersType, string reportName, int pageNumber, GarteTo.Reporting.WinRT.Client.ServiceReference.XamlClient client) {
            this.parameters = parameters;
            this.parametersType = parametersType;
            this.reportName = reportName;
            this.pageNumber = pageNumber;
            this.client = client;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageInfoForSpecificClientFullRequestResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPageInfoForSpecificClientFullRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.PageInfo GetPageInfoForSpecificClientFullRequestResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError;
        
        public GetPageInfoForSpecificClientFullRequestResponse() {
        }
        
        public GetPageInfoForSpecificClientFullRequestResponse(GarteTo.Reporting.WinRT.Client.ServiceReference.PageInfo GetPageInfoForSpecificClientFullRequestResult, GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError) {
            this.GetPageInfoForSpecificClientFullRequestResult = GetPageInfoForSpecificClientFullRequestResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindFullRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FindFullRequestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string parameters;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string parametersType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string reportName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.FindOptions findOptions;
        
        public FindFullRequestRequest() {
        }
        
        public FindFullRequestRequest(string parameters, string parametersType, string reportName, GarteTo.Reporting.WinRT.Client.ServiceReference.FindOptions findOptions) {
            this.parameters = parameters;
            this.parametersType = parametersType;
            this.reportName = reportName;
            this.findOptions = findOptions;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindFullRequestResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class FindFullRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.SearchResult FindFullRequestResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError;
        
        public FindFullRequestResponse() {
        }
        
        public FindFullRequestResponse(GarteTo.Reporting.WinRT.Client.ServiceReference.SearchResult FindFullRequestResult, GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError) {
            this.FindFullRequestResult = FindFullRequestResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageThumbnail", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPageThumbnailRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int pageNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string id;
        
        public GetPageThumbnailRequest() {
        }
        
        public GetPageThumbnailRequest(int pageNumber, string id) {
            this.pageNumber = pageNumber;
            this.id = id;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageThumbnailResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetPageThumbnailResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ThumbnailInfo GetPageThumbnailResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError;
        
        public GetPageThumbnailResponse() {
        }
        
        public GetPageThumbnailResponse(GarteTo.Reporting.WinRT.Client.ServiceReference.ThumbnailInfo GetPageThumbnailResult, GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError) {
            this.GetPageThumbnailResult = GetPageThumbnailResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageThumbnailFullRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPageThumbnailFullRequestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string parameters;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string parametersType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string reportName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int pageNumber;
        
        public GetPageThumbnailFullRequestRequest() {
        }
        
        public GetPageThumbnailFullRequestRequest(string parameters, string parametersType, string reportName, int pageNumber) {
            this.parameters = parameters;
            this.parametersType = parametersType;
            this.reportName = reportName;
            this.pageNumber = pageNumber;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageThumbnailFullRequestResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPageThumbnailFullRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ThumbnailInfo GetPageThumbnailFullRequestResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError;
        
        public GetPageThumbnailFullRequestResponse() {
        }
        
        public GetPageThumbnailFullRequestResponse(GarteTo.Reporting.WinRT.Client.ServiceReference.ThumbnailInfo GetPageThumbnailFullRequestResult, GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError) {
            this.GetPageThumbnailFullRequestResult = GetPageThumbnailFullRequestResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ExportToStreamFullRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ExportToStreamFullRequestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string parameters;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string parametersType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string reportName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string format;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public System.Collections.Generic.Dictionary<string, object> options;
        
        public ExportToStreamFullRequestRequest() {
        }
        
        public ExportToStreamFullRequestRequest(string parameters, string parametersType, string reportName, string format, System.Collections.Generic.Dictionary<string, object> options) {
            this.parameters = parameters;
            this.parametersType = parametersType;
            this.reportName = reportName;
            this.format = format;
            this.options = options;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ExportToStreamFullRequestResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ExportToStreamFullRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ExportResult ExportToStreamFullRequestResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase reportError;
        
        public ExportToStreamFullRequestResponse() {
        }
        
        public ExportToStreamFullRequestResponse(ExportResult ExportToStreamFullRequestResult, GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase reportError) {
            this.ExportToStreamFullRequestResult = ExportToStreamFullRequestResult;
            this.reportError = reportError;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetImageByResourceIDResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class GetImageByResourceIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] GetImageByResourceIDResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError;
        
        public GetImageByResourceIDResponse() {
        }
        
        public GetImageByResourceIDResponse(byte[] GetImageByResourceIDResult, GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError) {
            this.GetImageByResourceIDResult = GetImageByResourceIDResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ReportServiceClient : System.ServiceModel.ClientBase<GarteTo.Reporting.WinRT.Client.ServiceReference.IReportService>, GarteTo.Reporting.WinRT.Client.ServiceReference.IReportService {
        
        public ReportServiceClient() : 
                base(ReportServiceClient.GetDefaultBinding(), ReportServiceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = ((object)(ReportServiceClient.EndpointConfiguration.BasicHttpBinding_IReportService)).ToString();
        }
        
        public ReportServiceClient(ReportServiceClient.EndpointConfiguration endpointConfiguration) : 
                base(ReportServiceClient.GetBindingForEndpoint(endpointConfiguration), ReportServiceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = ((object)(endpointConfiguration)).ToString();
        }
        
        public ReportServiceClient(ReportServiceClient.EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(ReportServiceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = ((object)(endpointConfiguration)).ToString();
        }
        
        public ReportServiceClient(ReportServiceClient.EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(ReportServiceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = ((object)(endpointConfiguration)).ToString();
        }
        
        public ReportServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetReportParametersInfoResponse> GetReportParametersInfoAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetReportParametersInfoRequest request) {
            return base.Channel.GetReportParametersInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetDocumentInfoResponse> GetDocumentInfoAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetDocumentInfoRequest request) {
            return base.Channel.GetDocumentInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetDocumentInfoFullRequestResponse> GetDocumentInfoFullRequestAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetDocumentInfoFullRequestRequest request) {
            return base.Channel.GetDocumentInfoFullRequestAsync(request);
        }
        
        public System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.RenderResponse> RenderAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.RenderRequest request) {
            return base.Channel.RenderAsync(request);
        }
        
        public System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.RenderStringParametersResponse> RenderStringParametersAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.RenderStringParametersRequest request) {
            return base.Channel.RenderStringParametersAsync(request);
        }
        
        public System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageInfoResponse> GetPageInfoAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageInfoRequest request) {
            return base.Channel.GetPageInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageInfoFullRequestResponse> GetPageInfoFullRequestAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageInfoFullRequestRequest request) {
            return base.Channel.GetPageInfoFullRequestAsync(request);
        }
        
        public System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageInfoForSpecificClientResponse> GetPageInfoForSpecificClientAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageInfoForSpecificClientRequest request) {
            return base.Channel.GetPageInfoForSpecificClientAsync(request);
        }
        
        public System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageInfoForSpecificClientFullRequestResponse> GetPageInfoForSpecificClientFullRequestAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageInfoForSpecificClientFullRequestRequest request) {
            return base.Channel.GetPageInfoForSpecificClientFullRequestAsync(request);
        }
        
        public System.Threading.Tasks.Task InitAsync() {
            return base.Channel.InitAsync();
        }
        
        public System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.FindResponse> FindAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.FindRequest request) {
            return base.Channel.FindAsync(request);
        }
        
        public System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.FindFullRequestResponse> FindFullRequestAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.FindFullRequestRequest request) {
            return base.Channel.FindFullRequestAsync(request);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<string>> GetReportsListAsync() {
            return base.Channel.GetReportsListAsync();
        }
        
        public System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageThumbnailResponse> GetPageThumbnailAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageThumbnailRequest request) {
            return base.Channel.GetPageThumbnailAsync(request);
        }
        
        public System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageThumbnailFullRequestResponse> GetPageThumbnailFullRequestAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageThumbnailFullRequestRequest request) {
            return base.Channel.GetPageThumbnailFullRequestAsync(request);
        }
        
        public System.Threading.Tasks.Task<ExportResult> ExportToStreamAsync(string id, string format, System.Collections.Generic.Dictionary<string, object> options) {
            return base.Channel.ExportToStreamAsync(id, format, options);
        }
        
        public System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.ExportToStreamFullRequestResponse> ExportToStreamFullRequestAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.ExportToStreamFullRequestRequest request) {
            return base.Channel.ExportToStreamFullRequestAsync(request);
        }
        
        public System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetImageByResourceIDResponse> GetImageByResourceIDAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetImageByResourceIDRequest request) {
            return base.Channel.GetImageByResourceIDAsync(request);
        }
        
        public System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetExportFiltersResponse> GetExportFiltersAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetExportFiltersRequest request) {
            return base.Channel.GetExportFiltersAsync(request);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(ReportServiceClient.EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == ReportServiceClient.EndpointConfiguration.BasicHttpBinding_IReportService)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(ReportServiceClient.EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == ReportServiceClient.EndpointConfiguration.BasicHttpBinding_IReportService)) {
                return new System.ServiceModel.EndpointAddress("http://localhost:5555/ReportService.svc");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return ReportServiceClient.GetBindingForEndpoint(ReportServiceClient.EndpointConfiguration.BasicHttpBinding_IReportService);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return ReportServiceClient.GetEndpointAddress(ReportServiceClient.EndpointConfiguration.BasicHttpBinding_IReportService);
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_IReportService,
        }
    }
}
