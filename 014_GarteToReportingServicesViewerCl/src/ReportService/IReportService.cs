namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExportsEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    public enum ExportsEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pdf = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rtf = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Html = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Xps = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Excel = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Word = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Image = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Csv = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mhtml = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Xml = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Null = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OpenXMLExcel = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OpenXMLWord = 12,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParameterTypeEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    public enum ParameterTypeEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Boolean = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateTime = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Float = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Integer = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        String = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParameterStateEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    public enum ParameterStateEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DynamicValuesUnavailable = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HasOutstandingDependencies = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HasValidValue = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MissingValidValue = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SortDirectionEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    public enum SortDirectionEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ascending = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Descending = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchTypeEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    public enum SearchTypeEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Reporting = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Shooter = 1,
        
        // The viewer's name for Reporting: the server finds the page, the viewer the text on it.
        ClientSideNoChecking = Reporting,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchDirectionEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    public enum SearchDirectionEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Forward = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Backward = 1,
        
        // The viewer's name for Forward.
        Down = Forward,
    }

    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ReportService.IReportService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IReportService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/LoadReport", ReplyAction="http://tempuri.org/IReportService/LoadReportResponse")]
        System.IAsyncResult BeginLoadReport(string report, string historyID, string userLanguage, System.AsyncCallback callback, object asyncState);

        ReportExecutionInfo EndLoadReport(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/LoadDrillthroughTarget", ReplyAction="http://tempuri.org/IReportService/LoadDrillthroughTargetResponse")]
        System.IAsyncResult BeginLoadDrillthroughTarget(string id, string DrillthroughID, string acceptLanuage, System.AsyncCallback callback, object asyncState);
        
        ReportExecutionInfo EndLoadDrillthroughTarget(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/SetDataSourcesCredentials", ReplyAction="http://tempuri.org/IReportService/SetDataSourcesCredentialsResponse")]
        System.IAsyncResult BeginSetDataSourcesCredentials(string id, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.AsyncCallback callback, object asyncState);
        
        ReportExecutionInfo EndSetDataSourcesCredentials(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/SetParameters", ReplyAction="http://tempuri.org/IReportService/SetParametersResponse")]
        System.IAsyncResult BeginSetParameters(string id, string userLanguage, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> paramatersValues, string parametersLanguage, System.AsyncCallback callback, object asyncState);
        
        ReportExecutionInfo EndSetParameters(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/ListExportsFormats", ReplyAction="http://tempuri.org/IReportService/ListExportsFormatsResponse")]
        System.IAsyncResult BeginListExportsFormats(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<ExportsEnum> EndListExportsFormats(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetDrillThroughInfo", ReplyAction="http://tempuri.org/IReportService/GetDrillThroughInfoResponse")]
        System.IAsyncResult BeginGetDrillThroughInfo(string id, string reportName, string historyID, string userLanguage, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, string drillThroughId, System.AsyncCallback callback, object asyncState);
        
        DrillThroughInfo EndGetDrillThroughInfo(out ExceptionDetailBase reportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetCustomExportFilters", ReplyAction="http://tempuri.org/IReportService/GetCustomExportFiltersResponse")]
        System.IAsyncResult BeginGetCustomExportFilters(ThumbnailSize thumbnailSize, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<ExportFilter> EndGetCustomExportFilters(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/ExportToStream", ReplyAction="http://tempuri.org/IReportService/ExportToStreamResponse")]
        System.IAsyncResult BeginExportToStream(string id, string documentName, string format, System.AsyncCallback callback, object asyncState);
        
        byte[] EndExportToStream(out ExceptionDetailBase Error, out string FileName, out string MimeType, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetDocumentInfo", ReplyAction="http://tempuri.org/IReportService/GetDocumentInfoResponse")]
        System.IAsyncResult BeginGetDocumentInfo(string id, string userLanguage, System.AsyncCallback callback, object asyncState);
        
        DocumentInfo EndGetDocumentInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/SetDataSourcesCredentialsFullRequest", ReplyAction="http://tempuri.org/IReportService/SetDataSourcesCredentialsFullRequestResponse")]
        System.IAsyncResult BeginSetDataSourcesCredentialsFullRequest(FullRequestParameters parameters, System.AsyncCallback callback, object asyncState);
        
        ReportExecutionInfo EndSetDataSourcesCredentialsFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/SetParametersFullRequest", ReplyAction="http://tempuri.org/IReportService/SetParametersFullRequestResponse")]
        System.IAsyncResult BeginSetParametersFullRequest(FullRequestParameters parameters, System.AsyncCallback callback, object asyncState);
        
        ReportExecutionInfo EndSetParametersFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/RenderWithCultureInfoFullRequest", ReplyAction="http://tempuri.org/IReportService/RenderWithCultureInfoFullRequestResponse")]
        System.IAsyncResult BeginRenderWithCultureInfoFullRequest(FullRequestParameters parameters, System.AsyncCallback callback, object asyncState);
        
        string EndRenderWithCultureInfoFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetDocumentInfoFullRequest", ReplyAction="http://tempuri.org/IReportService/GetDocumentInfoFullRequestResponse")]
        System.IAsyncResult BeginGetDocumentInfoFullRequest(FullRequestParameters parameters, System.AsyncCallback callback, object asyncState);
        
        DocumentInfo EndGetDocumentInfoFullRequest(out ExceptionDetailBase reportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetPageInfoFullRequest", ReplyAction="http://tempuri.org/IReportService/GetPageInfoFullRequestResponse")]
        System.IAsyncResult BeginGetPageInfoFullRequest(FullRequestParameters parameters, int pageNumber, System.AsyncCallback callback, object asyncState);
        
        PageInfo EndGetPageInfoFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/LoadDrillthroughTargetFullRequest", ReplyAction="http://tempuri.org/IReportService/LoadDrillthroughTargetFullRequestResponse")]
        System.IAsyncResult BeginLoadDrillthroughTargetFullRequest(FullRequestParameters parameters, string drillThroughId, System.AsyncCallback callback, object asyncState);
        
        ReportExecutionInfo EndLoadDrillthroughTargetFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/Render", ReplyAction="http://tempuri.org/IReportService/RenderResponse")]
        System.IAsyncResult BeginRender(string id, string userLanguage, System.AsyncCallback callback, object asyncState);
        
        string EndRender(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/RenderWithCultureInfo", ReplyAction="http://tempuri.org/IReportService/RenderWithCultureInfoResponse")]
        System.IAsyncResult BeginRenderWithCultureInfo(string id, string culture, string userLanguage, string xamlTargetClient, int xDpi, int yDpi, System.AsyncCallback callback, object asyncState);
        
        string EndRenderWithCultureInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetPageInfo", ReplyAction="http://tempuri.org/IReportService/GetPageInfoResponse")]
        System.IAsyncResult BeginGetPageInfo(string id, string userLanguage, int pageNumber, System.AsyncCallback callback, object asyncState);
        
        PageInfo EndGetPageInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/Init", ReplyAction="http://tempuri.org/IReportService/InitResponse")]
        System.IAsyncResult BeginInit(System.AsyncCallback callback, object asyncState);
        
        InitialOptions EndInit(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/InitializeRenderingOptions", ReplyAction="http://tempuri.org/IReportService/InitializeRenderingOptionsResponse")]
        System.IAsyncResult BeginInitializeRenderingOptions(System.AsyncCallback callback, object asyncState);
        
        InitialOptions EndInitializeRenderingOptions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/Find", ReplyAction="http://tempuri.org/IReportService/FindResponse")]
        System.IAsyncResult BeginFind(string id, string userLanguage, FindOptions findOptions, System.AsyncCallback callback, object asyncState);
        
        SearchResult EndFind(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/FindFullRequest", ReplyAction="http://tempuri.org/IReportService/FindFullRequestResponse")]
        System.IAsyncResult BeginFindFullRequest(FullRequestParameters parameters, FindOptions findOptions, System.AsyncCallback callback, object asyncState);
        
        SearchResult EndFindFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/Sort", ReplyAction="http://tempuri.org/IReportService/SortResponse")]
        System.IAsyncResult BeginSort(string id, string elementId, SortDirectionEnum sortDirection, System.AsyncCallback callback, object asyncState);
        
        int EndSort(out ExceptionDetailBase reportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/ToggleItem", ReplyAction="http://tempuri.org/IReportService/ToggleItemResponse")]
        System.IAsyncResult BeginToggleItem(string id, string elementId, System.AsyncCallback callback, object asyncState);
        
        bool EndToggleItem(out ExceptionDetailBase reportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/ToggleItemPageNumber", ReplyAction="http://tempuri.org/IReportService/ToggleItemPageNumberResponse")]
        System.IAsyncResult BeginToggleItemPageNumber(string id, string userLanguage, string elementId, System.AsyncCallback callback, object asyncState);
        
        int EndToggleItemPageNumber(out ExceptionDetailBase reportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetPageThumbnail", ReplyAction="http://tempuri.org/IReportService/GetPageThumbnailResponse")]
        System.IAsyncResult BeginGetPageThumbnail(int pageNumber, string userLanguage, string id, System.AsyncCallback callback, object asyncState);
        
        ThumbnailInfo EndGetPageThumbnail(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/RequestImageStream", ReplyAction="http://tempuri.org/IReportService/RequestImageStreamResponse")]
        System.IAsyncResult BeginRequestImageStream(string id, string resourceId, System.AsyncCallback callback, object asyncState);
        
        byte[] EndRequestImageStream(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/LogonUser", ReplyAction="http://tempuri.org/IReportService/LogonUserResponse")]
        System.IAsyncResult BeginLogonUser(string userName, string password, string authority, System.AsyncCallback callback, object asyncState);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="ReportError")]
        ExceptionDetailBase EndLogonUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/Logoff", ReplyAction="http://tempuri.org/IReportService/LogoffResponse")]
        System.IAsyncResult BeginLogoff(System.AsyncCallback callback, object asyncState);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="ReportError")]
        ExceptionDetailBase EndLogoff(System.IAsyncResult result);
    }
}
