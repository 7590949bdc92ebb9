namespace GarteTo.ReportingServices.Viewer.WinRT.ReportService {
    // Request and response messages of the viewer's report service (its contract is ReportService.cs).
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadReport", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LoadReportRequest {
        
        /// <summary>
        /// The body element takes this field's name in this namespace, and Order fixes its place
        /// inside the LoadReport wrapper. Renaming or reordering a field therefore changes the
        /// message the service receives. The same holds for every body member in this file.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string report;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string historyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string userLanguage;
        
        /// <summary>
        /// Reading a message builds the object through this constructor and then fills the fields,
        /// so every contract here keeps one.
        /// </summary>
        public LoadReportRequest() {
        }
        
        /// <summary>
        /// Arguments follow the body Order, as in every constructor in this file.
        /// </summary>
        public LoadReportRequest(string report, string historyID, string userLanguage) {
            // this. is required because each parameter shares its field's name. A bare assignment
            // would set the parameter to itself and leave the field null.
            this.report = report;
            this.historyID = historyID;
            this.userLanguage = userLanguage;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadReportResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LoadReportResponse {
        
        /// <summary>
        /// Each response carries the result and an error detail as two body members.
        /// ExceptionDetailBase lists its derived details as known types, so a derived detail
        /// arrives as its own type.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ReportExecutionInfo LoadReportResult;
        
        /// <summary>
        /// The error member's case differs between responses: ReportError here, reportError in some
        /// others. It must match the service exactly, since XML element names are case-sensitive.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public LoadReportResponse() {
        }
        
        public LoadReportResponse(ReportExecutionInfo LoadReportResult, ExceptionDetailBase ReportError) {
            this.LoadReportResult = LoadReportResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadDrillthroughTarget", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LoadDrillthroughTargetRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string DrillthroughID;
        
        /// <summary>
        /// acceptLanuage is spelled as the service's element name, and correcting it changes that
        /// name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string acceptLanuage;
        
        public LoadDrillthroughTargetRequest() {
        }
        
        public LoadDrillthroughTargetRequest(string id, string DrillthroughID, string acceptLanuage) {
            this.id = id;
            this.DrillthroughID = DrillthroughID;
            this.acceptLanuage = acceptLanuage;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadDrillthroughTargetResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LoadDrillthroughTargetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ReportExecutionInfo LoadDrillthroughTargetResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public LoadDrillthroughTargetResponse() {
        }
        
        public LoadDrillthroughTargetResponse(ReportExecutionInfo LoadDrillthroughTargetResult, ExceptionDetailBase ReportError) {
            this.LoadDrillthroughTargetResult = LoadDrillthroughTargetResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetDataSourcesCredentials", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetDataSourcesCredentialsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        /// <summary>
        /// A collection member is written as a list element. A null collection and an empty one are
        /// written differently: nil versus an element with no items.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials;
        
        public SetDataSourcesCredentialsRequest() {
        }
        
        public SetDataSourcesCredentialsRequest(string id, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials) {
            this.id = id;
            this.credentials = credentials;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetDataSourcesCredentialsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetDataSourcesCredentialsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ReportExecutionInfo SetDataSourcesCredentialsResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public SetDataSourcesCredentialsResponse() {
        }
        
        public SetDataSourcesCredentialsResponse(ReportExecutionInfo SetDataSourcesCredentialsResult, ExceptionDetailBase ReportError) {
            this.SetDataSourcesCredentialsResult = SetDataSourcesCredentialsResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetParameters", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetParametersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string userLanguage;
        
        /// <summary>
        /// paramatersValues keeps the spelling of the service's element, like acceptLanuage above.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> paramatersValues;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string parametersLanguage;
        
        public SetParametersRequest() {
        }
        
        public SetParametersRequest(string id, string userLanguage, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> paramatersValues, string parametersLanguage) {
            this.id = id;
            this.userLanguage = userLanguage;
            this.paramatersValues = paramatersValues;
            this.parametersLanguage = parametersLanguage;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetParametersResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetParametersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ReportExecutionInfo SetParametersResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public SetParametersResponse() {
        }
        
        public SetParametersResponse(ReportExecutionInfo SetParametersResult, ExceptionDetailBase ReportError) {
            this.SetParametersResult = SetParametersResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListExportsFormats", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListExportsFormatsRequest {
        
        /// <summary>
        /// This request has no body members, so the message is only the empty ListExportsFormats
        /// wrapper.
        /// </summary>
        public ListExportsFormatsRequest() {
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListExportsFormatsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListExportsFormatsResponse {
        
        /// <summary>
        /// ExportsEnum members serialize by member name, so this enum and the service must share
        /// names, not just numbers.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Collections.ObjectModel.ObservableCollection<ExportsEnum> ListExportsFormatsResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public ListExportsFormatsResponse() {
        }
        
        public ListExportsFormatsResponse(System.Collections.ObjectModel.ObservableCollection<ExportsEnum> ListExportsFormatsResult, ExceptionDetailBase ReportError) {
            this.ListExportsFormatsResult = ListExportsFormatsResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDrillThroughInfo", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDrillThroughInfoRequest {
        
        /// <summary>
        /// Unlike the FullRequest forms, this request sends the whole execution state as nine
        /// separate members, Order 0 to 8.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string reportName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string historyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string userLanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string parametersLanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string culture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string drillThroughId;
        
        public GetDrillThroughInfoRequest() {
        }
        
        public GetDrillThroughInfoRequest(string id, string reportName, string historyID, string userLanguage, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, string drillThroughId) {
            this.id = id;
            this.reportName = reportName;
            this.historyID = historyID;
            this.userLanguage = userLanguage;
            this.credentials = credentials;
            this.parametersValues = parametersValues;
            this.parametersLanguage = parametersLanguage;
            this.culture = culture;
            this.drillThroughId = drillThroughId;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDrillThroughInfoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDrillThroughInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public DrillThroughInfo GetDrillThroughInfoResult;
        
        /// <summary>
        /// Lower-case reportError, as in the sort, toggle and full-request document info responses.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase reportError;
        
        public GetDrillThroughInfoResponse() {
        }
        
        public GetDrillThroughInfoResponse(DrillThroughInfo GetDrillThroughInfoResult, ExceptionDetailBase reportError) {
            this.GetDrillThroughInfoResult = GetDrillThroughInfoResult;
            this.reportError = reportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomExportFilters", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCustomExportFiltersRequest {
        
        /// <summary>
        /// Width and Height are int here, so the Size&lt;double&gt; the transport takes must be
        /// brought to whole numbers first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ThumbnailSize thumbnailSize;
        
        public GetCustomExportFiltersRequest() {
        }
        
        public GetCustomExportFiltersRequest(ThumbnailSize thumbnailSize) {
            this.thumbnailSize = thumbnailSize;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomExportFiltersResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetCustomExportFiltersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Collections.ObjectModel.ObservableCollection<ExportFilter> GetCustomExportFiltersResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public GetCustomExportFiltersResponse() {
        }
        
        public GetCustomExportFiltersResponse(System.Collections.ObjectModel.ObservableCollection<ExportFilter> GetCustomExportFiltersResult, ExceptionDetailBase ReportError) {
            this.GetCustomExportFiltersResult = GetCustomExportFiltersResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ExportToStream", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ExportToStreamRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string documentName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string format;
        
        public ExportToStreamRequest() {
        }
        
        public ExportToStreamRequest(string id, string documentName, string format) {
            this.id = id;
            this.documentName = documentName;
            this.format = format;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ExportToStreamResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ExportToStreamResponse {
        
        /// <summary>
        /// The exported file travels whole as one byte array inside the message.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] ExportToStreamResult;
        
        /// <summary>
        /// This response names its error member Error, not ReportError like the others.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase Error;
        
        /// <summary>
        /// FileName and MimeType follow the error at Order 2 and 3, so the error keeps Order 1 as
        /// in every other response.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string FileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string MimeType;
        
        public ExportToStreamResponse() {
        }
        
        public ExportToStreamResponse(byte[] ExportToStreamResult, ExceptionDetailBase Error, string FileName, string MimeType) {
            this.ExportToStreamResult = ExportToStreamResult;
            this.Error = Error;
            this.FileName = FileName;
            this.MimeType = MimeType;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentInfo", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDocumentInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string userLanguage;
        
        public GetDocumentInfoRequest() {
        }
        
        public GetDocumentInfoRequest(string id, string userLanguage) {
            this.id = id;
            this.userLanguage = userLanguage;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentInfoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDocumentInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public DocumentInfo GetDocumentInfoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public GetDocumentInfoResponse() {
        }
        
        public GetDocumentInfoResponse(DocumentInfo GetDocumentInfoResult, ExceptionDetailBase ReportError) {
            this.GetDocumentInfoResult = GetDocumentInfoResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetDataSourcesCredentialsFullRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetDataSourcesCredentialsFullRequestRequest {
        
        /// <summary>
        /// The FullRequest operations send one FullRequestParameters in place of separate language,
        /// culture and DPI members.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public FullRequestParameters parameters;
        
        public SetDataSourcesCredentialsFullRequestRequest() {
        }
        
        public SetDataSourcesCredentialsFullRequestRequest(FullRequestParameters parameters) {
            this.parameters = parameters;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetDataSourcesCredentialsFullRequestResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetDataSourcesCredentialsFullRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ReportExecutionInfo SetDataSourcesCredentialsFullRequestResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public SetDataSourcesCredentialsFullRequestResponse() {
        }
        
        public SetDataSourcesCredentialsFullRequestResponse(ReportExecutionInfo SetDataSourcesCredentialsFullRequestResult, ExceptionDetailBase ReportError) {
            this.SetDataSourcesCredentialsFullRequestResult = SetDataSourcesCredentialsFullRequestResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetParametersFullRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetParametersFullRequestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public FullRequestParameters parameters;
        
        public SetParametersFullRequestRequest() {
        }
        
        public SetParametersFullRequestRequest(FullRequestParameters parameters) {
            this.parameters = parameters;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetParametersFullRequestResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetParametersFullRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ReportExecutionInfo SetParametersFullRequestResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public SetParametersFullRequestResponse() {
        }
        
        public SetParametersFullRequestResponse(ReportExecutionInfo SetParametersFullRequestResult, ExceptionDetailBase ReportError) {
            this.SetParametersFullRequestResult = SetParametersFullRequestResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenderWithCultureInfoFullRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RenderWithCultureInfoFullRequestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public FullRequestParameters parameters;
        
        public RenderWithCultureInfoFullRequestRequest() {
        }
        
        public RenderWithCultureInfoFullRequestRequest(FullRequestParameters parameters) {
            this.parameters = parameters;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenderWithCultureInfoFullRequestResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RenderWithCultureInfoFullRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string RenderWithCultureInfoFullRequestResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public RenderWithCultureInfoFullRequestResponse() {
        }
        
        public RenderWithCultureInfoFullRequestResponse(string RenderWithCultureInfoFullRequestResult, ExceptionDetailBase ReportError) {
            this.RenderWithCultureInfoFullRequestResult = RenderWithCultureInfoFullRequestResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentInfoFullRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDocumentInfoFullRequestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public FullRequestParameters parameters;
        
        public GetDocumentInfoFullRequestRequest() {
        }
        
        public GetDocumentInfoFullRequestRequest(FullRequestParameters parameters) {
            this.parameters = parameters;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentInfoFullRequestResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDocumentInfoFullRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public DocumentInfo GetDocumentInfoFullRequestResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase reportError;
        
        public GetDocumentInfoFullRequestResponse() {
        }
        
        public GetDocumentInfoFullRequestResponse(DocumentInfo GetDocumentInfoFullRequestResult, ExceptionDetailBase reportError) {
            this.GetDocumentInfoFullRequestResult = GetDocumentInfoFullRequestResult;
            this.reportError = reportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageInfoFullRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPageInfoFullRequestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public FullRequestParameters parameters;
        
        /// <summary>
        /// pageNumber is an int, so a missing element leaves it 0 rather than null.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int pageNumber;
        
        public GetPageInfoFullRequestRequest() {
        }
        
        public GetPageInfoFullRequestRequest(FullRequestParameters parameters, int pageNumber) {
            this.parameters = parameters;
            this.pageNumber = pageNumber;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageInfoFullRequestResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPageInfoFullRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public PageInfo GetPageInfoFullRequestResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public GetPageInfoFullRequestResponse() {
        }
        
        public GetPageInfoFullRequestResponse(PageInfo GetPageInfoFullRequestResult, ExceptionDetailBase ReportError) {
            this.GetPageInfoFullRequestResult = GetPageInfoFullRequestResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadDrillthroughTargetFullRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LoadDrillthroughTargetFullRequestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public FullRequestParameters parameters;
        
        /// <summary>
        /// The drill-through ID travels beside FullRequestParameters, which has no member for it.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string drillThroughId;
        
        public LoadDrillthroughTargetFullRequestRequest() {
        }
        
        public LoadDrillthroughTargetFullRequestRequest(FullRequestParameters parameters, string drillThroughId) {
            this.parameters = parameters;
            this.drillThroughId = drillThroughId;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="LoadDrillthroughTargetFullRequestResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LoadDrillthroughTargetFullRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ReportExecutionInfo LoadDrillthroughTargetFullRequestResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public LoadDrillthroughTargetFullRequestResponse() {
        }
        
        public LoadDrillthroughTargetFullRequestResponse(ReportExecutionInfo LoadDrillthroughTargetFullRequestResult, ExceptionDetailBase ReportError) {
            this.LoadDrillthroughTargetFullRequestResult = LoadDrillthroughTargetFullRequestResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="Render", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RenderRequest {
        
        /// <summary>
        /// This render carries only the ID and language. Culture, target client and DPI go through
        /// RenderWithCultureInfo.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string userLanguage;
        
        public RenderRequest() {
        }
        
        public RenderRequest(string id, string userLanguage) {
            this.id = id;
            this.userLanguage = userLanguage;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenderResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RenderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string RenderResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public RenderResponse() {
        }
        
        public RenderResponse(string RenderResult, ExceptionDetailBase ReportError) {
            this.RenderResult = RenderResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenderWithCultureInfo", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RenderWithCultureInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string culture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string userLanguage;
        
        /// <summary>
        /// xamlTargetClient has no counterpart in IReportService.RenderAsync, which takes culture,
        /// language and DPI only.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xamlTargetClient;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int xDpi;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int yDpi;
        
        public RenderWithCultureInfoRequest() {
        }
        
        public RenderWithCultureInfoRequest(string id, string culture, string userLanguage, string xamlTargetClient, int xDpi, int yDpi) {
            this.id = id;
            this.culture = culture;
            this.userLanguage = userLanguage;
            this.xamlTargetClient = xamlTargetClient;
            this.xDpi = xDpi;
            this.yDpi = yDpi;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenderWithCultureInfoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RenderWithCultureInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string RenderWithCultureInfoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public RenderWithCultureInfoResponse() {
        }
        
        public RenderWithCultureInfoResponse(string RenderWithCultureInfoResult, ExceptionDetailBase ReportError) {
            this.RenderWithCultureInfoResult = RenderWithCultureInfoResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageInfo", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPageInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string userLanguage;
        
        /// <summary>
        /// The page number comes after the ID and language here, but first in
        /// GetPageThumbnailRequest.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int pageNumber;
        
        public GetPageInfoRequest() {
        }
        
        public GetPageInfoRequest(string id, string userLanguage, int pageNumber) {
            this.id = id;
            this.userLanguage = userLanguage;
            this.pageNumber = pageNumber;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageInfoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPageInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public PageInfo GetPageInfoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public GetPageInfoResponse() {
        }
        
        public GetPageInfoResponse(PageInfo GetPageInfoResult, ExceptionDetailBase ReportError) {
            this.GetPageInfoResult = GetPageInfoResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="Find", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class FindRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string userLanguage;
        
        /// <summary>
        /// FindOptions can carry a previous hit as StartLocation, a whole SearchResult, so a
        /// follow-on search sends the earlier result back.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public FindOptions findOptions;
        
        public FindRequest() {
        }
        
        public FindRequest(string id, string userLanguage, FindOptions findOptions) {
            this.id = id;
            this.userLanguage = userLanguage;
            this.findOptions = findOptions;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class FindResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public SearchResult FindResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public FindResponse() {
        }
        
        public FindResponse(SearchResult FindResult, ExceptionDetailBase ReportError) {
            this.FindResult = FindResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindFullRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class FindFullRequestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public FullRequestParameters parameters;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public FindOptions findOptions;
        
        public FindFullRequestRequest() {
        }
        
        public FindFullRequestRequest(FullRequestParameters parameters, FindOptions findOptions) {
            this.parameters = parameters;
            this.findOptions = findOptions;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="FindFullRequestResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class FindFullRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public SearchResult FindFullRequestResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public FindFullRequestResponse() {
        }
        
        public FindFullRequestResponse(SearchResult FindFullRequestResult, ExceptionDetailBase ReportError) {
            this.FindFullRequestResult = FindFullRequestResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="Sort", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SortRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string elementId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public SortDirectionEnum sortDirection;
        
        public SortRequest() {
        }
        
        public SortRequest(string id, string elementId, SortDirectionEnum sortDirection) {
            this.id = id;
            this.elementId = elementId;
            this.sortDirection = sortDirection;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SortResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SortResponse {
        
        /// <summary>
        /// The int result matches the Task&lt;int&gt; of IReportService.SortAsync.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int SortResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase reportError;
        
        public SortResponse() {
        }
        
        public SortResponse(int SortResult, ExceptionDetailBase reportError) {
            this.SortResult = SortResult;
            this.reportError = reportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ToggleItem", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ToggleItemRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string elementId;
        
        public ToggleItemRequest() {
        }
        
        public ToggleItemRequest(string id, string elementId) {
            this.id = id;
            this.elementId = elementId;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ToggleItemResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ToggleItemResponse {
        
        /// <summary>
        /// A missing element leaves this false, the same as a real false answer. An error reply has
        /// to be told apart through reportError.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool ToggleItemResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase reportError;
        
        public ToggleItemResponse() {
        }
        
        public ToggleItemResponse(bool ToggleItemResult, ExceptionDetailBase reportError) {
            this.ToggleItemResult = ToggleItemResult;
            this.reportError = reportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ToggleItemPageNumber", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ToggleItemPageNumberRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string userLanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string elementId;
        
        public ToggleItemPageNumberRequest() {
        }
        
        public ToggleItemPageNumberRequest(string id, string userLanguage, string elementId) {
            this.id = id;
            this.userLanguage = userLanguage;
            this.elementId = elementId;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ToggleItemPageNumberResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ToggleItemPageNumberResponse {
        
        /// <summary>
        /// ToggleItem answers with a bool, but this form returns an int, and its request also
        /// carries the user language.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int ToggleItemPageNumberResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase reportError;
        
        public ToggleItemPageNumberResponse() {
        }
        
        public ToggleItemPageNumberResponse(int ToggleItemPageNumberResult, ExceptionDetailBase reportError) {
            this.ToggleItemPageNumberResult = ToggleItemPageNumberResult;
            this.reportError = reportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageThumbnail", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPageThumbnailRequest {
        
        /// <summary>
        /// The page number comes first here, unlike GetPageInfoRequest, where it is last.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int pageNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string userLanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string id;
        
        public GetPageThumbnailRequest() {
        }
        
        /// <summary>
        /// userLanguage and id are both strings, so swapping them still compiles. The order is
        /// page, language, ID.
        /// </summary>
        public GetPageThumbnailRequest(int pageNumber, string userLanguage, string id) {
            this.pageNumber = pageNumber;
            this.userLanguage = userLanguage;
            this.id = id;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPageThumbnailResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPageThumbnailResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ThumbnailInfo GetPageThumbnailResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public GetPageThumbnailResponse() {
        }
        
        public GetPageThumbnailResponse(ThumbnailInfo GetPageThumbnailResult, ExceptionDetailBase ReportError) {
            this.GetPageThumbnailResult = GetPageThumbnailResult;
            this.ReportError = ReportError;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RequestImageStream", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RequestImageStreamRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string resourceId;
        
        public RequestImageStreamRequest() {
        }
        
        public RequestImageStreamRequest(string id, string resourceId) {
            this.id = id;
            this.resourceId = resourceId;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RequestImageStreamResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RequestImageStreamResponse {
        
        /// <summary>
        /// The image arrives as raw bytes in the message body, and the error member keeps Order 1
        /// as elsewhere.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] RequestImageStreamResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public ExceptionDetailBase ReportError;
        
        public RequestImageStreamResponse() {
        }
        
        public RequestImageStreamResponse(byte[] RequestImageStreamResult, ExceptionDetailBase ReportError) {
            this.RequestImageStreamResult = RequestImageStreamResult;
            this.ReportError = ReportError;
        }
    }
}
