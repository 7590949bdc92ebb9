namespace GarteTo.Reporting.WinRT.Client.ServiceReference {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReportParametersInfo", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetReportParametersInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string reportName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string parameters;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string parametersType;
        
        public GetReportParametersInfoRequest() {
        }
        
        public GetReportParametersInfoRequest(string reportName, string parameters, string parametersType) {
            this.reportName = reportName;
            this.parameters = parameters;
            this.parametersType = parametersType;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReportParametersInfoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetReportParametersInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ReportParametersInfo GetReportParametersInfoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase reportError;
        
        public GetReportParametersInfoResponse() {
        }
        
        public GetReportParametersInfoResponse(GarteTo.Reporting.WinRT.Client.ServiceReference.ReportParametersInfo GetReportParametersInfoResult, GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase reportError) {
            this.GetReportParametersInfoResult = GetReportParametersInfoResult;
            this.reportError = reportError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentInfo", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDocumentInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        public GetDocumentInfoRequest() {
        }
        
        public GetDocumentInfoRequest(string id) {
            this.id = id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentInfoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDocumentInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.DocumentInfo GetDocumentInfoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError;
        
        public GetDocumentInfoResponse() {
        }
        
        public GetDocumentInfoResponse(GarteTo.Reporting.WinRT.Client.ServiceReference.DocumentInfo GetDocumentInfoResult, GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError) {
            this.GetDocumentInfoResult = GetDocumentInfoResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentInfoFullRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDocumentInfoFullRequestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string parameters;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string parametersType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string reportName;
        
        public GetDocumentInfoFullRequestRequest() {
        }
        
        public GetDocumentInfoFullRequestRequest(string parameters, string parametersType, string reportName) {
            this.parameters = parameters;
            this.parametersType = parametersType;
            this.reportName = reportName;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentInfoFullRequestResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDocumentInfoFullRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.DocumentInfo GetDocumentInfoFullRequestResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError;
        
        public GetDocumentInfoFullRequestResponse() {
        }
        
        public GetDocumentInfoFullRequestResponse(GarteTo.Reporting.WinRT.Client.ServiceReference.DocumentInfo GetDocumentInfoFullRequestResult, GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError) {
            this.GetDocumentInfoFullRequestResult = GetDocumentInfoFullRequestResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Render", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RenderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Collections.Generic.Dictionary<string, object> parameters;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string reportName;
        
        public RenderRequest() {
        }
        
        public RenderRequest(System.Collections.Generic.Dictionary<string, object> parameters, string reportName) {
            this.parameters = parameters;
            this.reportName = reportName;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenderResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RenderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string RenderResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError;
        
        public RenderResponse() {
        }
        
        public RenderResponse(string RenderResult, GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError) {
            this.RenderResult = RenderResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenderStringParameters", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RenderStringParametersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string parameters;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string parametersType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string reportName;
        
        public RenderStringParametersRequest() {
        }
        
        public RenderStringParametersRequest(string parameters, string parametersType, string reportName) {
            this.parameters = parameters;
            this.parametersType = parametersType;
            this.reportName = reportName;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenderStringParametersResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RenderStringParametersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string RenderStringParametersResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError;
        
        public RenderStringParametersResponse() {
        }
        
        public RenderStringParametersResponse(string RenderStringParametersResult, GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError) {
            this.RenderStringParametersResult = RenderStringParametersResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageInfo", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPageInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int pageNumber;
        
        public GetPageInfoRequest() {
        }
        
        public GetPageInfoRequest(string id, int pageNumber) {
            this.id = id;
            this.pageNumber = pageNumber;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageInfoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPageInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.PageInfo GetPageInfoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError;
        
        public GetPageInfoResponse() {
        }
        
        public GetPageInfoResponse(GarteTo.Reporting.WinRT.Client.ServiceReference.PageInfo GetPageInfoResult, GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError) {
            this.GetPageInfoResult = GetPageInfoResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageInfoForSpecificClient", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPageInfoForSpecificClientRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int pageNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.XamlClient client;
        
        public GetPageInfoForSpecificClientRequest() {
        }
        
        public GetPageInfoForSpecificClientRequest(string id, int pageNumber, GarteTo.Reporting.WinRT.Client.ServiceReference.XamlClient client) {
            this.id = id;
            this.pageNumber = pageNumber;
            this.client = client;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Find", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class FindRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.FindOptions findOptions;
        
        public FindRequest() {
        }
        
        public FindRequest(string id, GarteTo.Reporting.WinRT.Client.ServiceReference.FindOptions findOptions) {
            this.id = id;
            this.findOptions = findOptions;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class FindResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.SearchResult FindResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError;
        
        public FindResponse() {
        }
        
        public FindResponse(GarteTo.Reporting.WinRT.Client.ServiceReference.SearchResult FindResult, GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError) {
            this.FindResult = FindResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetImageByResourceID", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetImageByResourceIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string resourceID;
        
        public GetImageByResourceIDRequest() {
        }
        
        public GetImageByResourceIDRequest(string id, string resourceID) {
            this.id = id;
            this.resourceID = resourceID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetExportFilters", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetExportFiltersRequest {
        
        public GetExportFiltersRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetExportFiltersResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetExportFiltersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.WinRT.Client.ServiceReference.ExportFilterDefinition> GetExportFiltersResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError;
        
        public GetExportFiltersResponse() {
        }
        
        public GetExportFiltersResponse(System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.WinRT.Client.ServiceReference.ExportFilterDefinition> GetExportFiltersResult, GarteTo.Reporting.WinRT.Client.ServiceReference.ExceptionDetailBase ReportError) {
            this.GetExportFiltersResult = GetExportFiltersResult;
            this.ReportError = ReportError;
        }
    }
}
