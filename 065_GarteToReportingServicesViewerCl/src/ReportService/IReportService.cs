namespace GarteTo.ReportingServices.Viewer.Client.ReportService
{
    using System;
    using System.ServiceModel;
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ReportService.IReportService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IReportService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/LoadReport", ReplyAction="http://tempuri.org/IReportService/LoadReportResponse")]
        System.IAsyncResult BeginLoadReport(string report, string historyID, System.AsyncCallback callback, object asyncState);
        
        ReportExecutionInfo EndLoadReport(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/LoadDrillthroughTarget", ReplyAction="http://tempuri.org/IReportService/LoadDrillthroughTargetResponse")]
        System.IAsyncResult BeginLoadDrillthroughTarget(string id, string DrillthroughID, System.AsyncCallback callback, object asyncState);
        
        ReportExecutionInfo EndLoadDrillthroughTarget(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/SetDataSourcesCredentials", ReplyAction="http://tempuri.org/IReportService/SetDataSourcesCredentialsResponse")]
        System.IAsyncResult BeginSetDataSourcesCredentials(string id, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.AsyncCallback callback, object asyncState);
        
        ReportExecutionInfo EndSetDataSourcesCredentials(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/SetParameters", ReplyAction="http://tempuri.org/IReportService/SetParametersResponse")]
        System.IAsyncResult BeginSetParameters(string id, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> paramatersValues, string parametersLanguage, System.AsyncCallback callback, object asyncState);
        
        ReportExecutionInfo EndSetParameters(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/ListExportsFormats", ReplyAction="http://tempuri.org/IReportService/ListExportsFormatsResponse")]
        System.IAsyncResult BeginListExportsFormats(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<ExportsEnum> EndListExportsFormats(out ExceptionDetailBase ReportError, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetDrillThroughInfo", ReplyAction="http://tempuri.org/IReportService/GetDrillThroughInfoResponse")]
        System.IAsyncResult BeginGetDrillThroughInfo(string id, string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, string drillThroughId, System.AsyncCallback callback, object asyncState);
        
        DrillThroughInfo EndGetDrillThroughInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetCustomExportFilters", ReplyAction="http://tempuri.org/IReportService/GetCustomExportFiltersResponse")]
        System.IAsyncResult BeginGetCustomExportFilters(ThumbnailSize thumbnailSize, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<ExportFilter> EndGetCustomExportFilters(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetDocumentInfo", ReplyAction="http://tempuri.org/IReportService/GetDocumentInfoResponse")]
        System.IAsyncResult BeginGetDocumentInfo(string id, System.AsyncCallback callback, object asyncState);
        
        DocumentInfo EndGetDocumentInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/SetDataSourcesCredentialsFullRequest", ReplyAction="http://tempuri.org/IReportService/SetDataSourcesCredentialsFullRequestResponse")]
        System.IAsyncResult BeginSetDataSourcesCredentialsFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.AsyncCallback callback, object asyncState);
        
        ReportExecutionInfo EndSetDataSourcesCredentialsFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/SetParametersFullRequest", ReplyAction="http://tempuri.org/IReportService/SetParametersFullRequestResponse")]
        System.IAsyncResult BeginSetParametersFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, System.AsyncCallback callback, object asyncState);
        
        ReportExecutionInfo EndSetParametersFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/RenderWithCultureInfoFullRequest", ReplyAction="http://tempuri.org/IReportService/RenderWithCultureInfoFullRequestResponse")]
        System.IAsyncResult BeginRenderWithCultureInfoFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, System.AsyncCallback callback, object asyncState);
        
        string EndRenderWithCultureInfoFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetDocumentInfoFullRequest", ReplyAction="http://tempuri.org/IReportService/GetDocumentInfoFullRequestResponse")]
        System.IAsyncResult BeginGetDocumentInfoFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, System.AsyncCallback callback, object asyncState);
        
        DocumentInfo EndGetDocumentInfoFullRequest(out ExceptionDetailBase reportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetPageInfoFullRequest", ReplyAction="http://tempuri.org/IReportService/GetPageInfoFullRequestResponse")]
        System.IAsyncResult BeginGetPageInfoFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, int pageNumber, System.AsyncCallback callback, object asyncState);
        
        PageInfo EndGetPageInfoFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/LoadDrillthroughTargetFullRequest", ReplyAction="http://tempuri.org/IReportService/LoadDrillthroughTargetFullRequestResponse")]
        System.IAsyncResult BeginLoadDrillthroughTargetFullRequest(string reportName, string historyID, System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> credentials, System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> parametersValues, string parametersLanguage, string culture, string DrillthroughID, System.AsyncCallback callback, object asyncState);
        
        ReportExecutionInfo EndLoadDrillthroughTargetFullRequest(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/Render", ReplyAction="http://tempuri.org/IReportService/RenderResponse")]
        System.IAsyncResult BeginRender(string id, System.AsyncCallback callback, object asyncState);
        
        string EndRender(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/RenderWithCultureInfo", ReplyAction="http://tempuri.org/IReportService/RenderWithCultureInfoResponse")]
        System.IAsyncResult BeginRenderWithCultureInfo(string id, string culture, System.AsyncCallback callback, object asyncState);
        
        string EndRenderWithCultureInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetPageInfo", ReplyAction="http://tempuri.org/IReportService/GetPageInfoResponse")]
        System.IAsyncResult BeginGetPageInfo(string id, int pageNumber, System.AsyncCallback callback, object asyncState);
        
        PageInfo EndGetPageInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/Init", ReplyAction="http://tempuri.org/IReportService/InitResponse")]
        System.IAsyncResult BeginInit(System.AsyncCallback callback, object asyncState);
        
        void EndInit(System.IAsyncResult result);
                
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/Find", ReplyAction="http://tempuri.org/IReportService/FindResponse")]
        System.IAsyncResult BeginFind(string id, FindOptions findOptions, System.AsyncCallback callback, object asyncState);
        
        SearchResult EndFind(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/Sort", ReplyAction="http://tempuri.org/IReportService/SortResponse")]
        System.IAsyncResult BeginSort(string id, string elementId, SortDirectionEnum sortDirection, System.AsyncCallback callback, object asyncState);
        
        int EndSort(out ExceptionDetailBase reportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/ToggleItem", ReplyAction="http://tempuri.org/IReportService/ToggleItemResponse")]
        System.IAsyncResult BeginToggleItem(string id, string elementId, System.AsyncCallback callback, object asyncState);
        
        bool EndToggleItem(out ExceptionDetailBase reportError, System.IAsyncResult result);
                
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/ToggleItemPageNumber", ReplyAction="http://tempuri.org/IReportService/ToggleItemPageNumberResponse")]
        System.IAsyncResult BeginToggleItemPageNumber(string id, string elementId, System.AsyncCallback callback, object asyncState);
        
        int EndToggleItemPageNumber(out ExceptionDetailBase reportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetPageThumbnail", ReplyAction="http://tempuri.org/IReportService/GetPageThumbnailResponse")]
        System.IAsyncResult BeginGetPageThumbnail(int pageNumber, string id, System.AsyncCallback callback, object asyncState);
        
        ThumbnailInfo EndGetPageThumbnail(out ExceptionDetailBase ReportError, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/LogonUser", ReplyAction="http://tempuri.org/IReportService/LogonUserResponse")]
        System.IAsyncResult BeginLogonUser(string userName, string password, string authority, System.AsyncCallback callback, object asyncState);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="ReportError")]
        ExceptionDetailBase EndLogonUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/Logoff", ReplyAction="http://tempuri.org/IReportService/LogoffResponse")]
        System.IAsyncResult BeginLogoff(System.AsyncCallback callback, object asyncState);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="ReportError")]
        ExceptionDetailBase EndLogoff(System.IAsyncResult result);
    }
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ReportService.IReportServiceResources")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IReportServiceResources {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/Export", ReplyAction="http://tempuri.org/IReportServiceResources/ExportResponse")]
        System.IAsyncResult BeginExport(string id, string documentName, string format, System.AsyncCallback callback, object asyncState);
        
        byte[] EndExport(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/Print", ReplyAction="http://tempuri.org/IReportServiceResources/PrintResponse")]
        System.IAsyncResult BeginPrint(string id, string documentName, System.AsyncCallback callback, object asyncState);
        
        byte[] EndPrint(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/GetHtmlImage", ReplyAction="http://tempuri.org/IReportServiceResources/GetHtmlImageResponse")]
        System.IAsyncResult BeginGetHtmlImage(string executionId, string guid, string imageId, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetHtmlImage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/GetResourceImage", ReplyAction="http://tempuri.org/IReportServiceResources/GetResourceImageResponse")]
        System.IAsyncResult BeginGetResourceImage(string imageId, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetResourceImage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/GetImageStream", ReplyAction="http://tempuri.org/IReportServiceResources/GetImageStreamResponse")]
        System.IAsyncResult BeginGetImageStream(string id, string resourceId, string guid, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetImageStream(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/GetFont", ReplyAction="http://tempuri.org/IReportServiceResources/GetFontResponse")]
        System.IAsyncResult BeginGetFont(string resourceKey, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetFont(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/GetResource", ReplyAction="http://tempuri.org/IReportServiceResources/GetResourceResponse")]
        System.IAsyncResult BeginGetResource(string culture, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetResource(System.IAsyncResult result);
    }
}
