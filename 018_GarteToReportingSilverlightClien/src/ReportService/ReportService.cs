#pragma warning disable 1591

namespace GarteTo.Reporting.Silverlight.Client.ReportService {
    using System.Runtime.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParameterType", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server")]
    public enum ParameterType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        String = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Integer = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Float = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Boolean = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateTime = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchDirection", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server")]
    public enum SearchDirection : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Forward = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Backward = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="XamlClient", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server")]
    public enum XamlClient : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Silverlight = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WinRT = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExportStatus", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server" +
        "")]
    public enum ExportStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Succeed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorDuringExport = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ReportService.IReportService")]
    public interface IReportService {
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetReportParametersInfo", ReplyAction="http://tempuri.org/IReportService/GetReportParametersInfoResponse")]
		System.IAsyncResult BeginGetReportParametersInfo(string reportName, string parameters, string parametersType, System.AsyncCallback callback, object asyncState);
		
		GarteTo.Reporting.Silverlight.Client.ReportService.ReportParametersInfo EndGetReportParametersInfo(out GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase reportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetDocumentInfo", ReplyAction="http://tempuri.org/IReportService/GetDocumentInfoResponse")]
		System.IAsyncResult BeginGetDocumentInfo(string id, System.AsyncCallback callback, object asyncState);
		
		GarteTo.Reporting.Silverlight.Client.ReportService.DocumentInfo EndGetDocumentInfo(out GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetDocumentInfoFullRequest", ReplyAction="http://tempuri.org/IReportService/GetDocumentInfoFullRequestResponse")]
		System.IAsyncResult BeginGetDocumentInfoFullRequest(string parameters, string parametersType, string reportName, System.AsyncCallback callback, object asyncState);
		
		GarteTo.Reporting.Silverlight.Client.ReportService.DocumentInfo EndGetDocumentInfoFullRequest(out GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/Render", ReplyAction="http://tempuri.org/IReportService/RenderResponse")]
		System.IAsyncResult BeginRender(System.Collections.Generic.Dictionary<string, object> parameters, string reportName, System.AsyncCallback callback, object asyncState);
		
		string EndRender(out GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/RenderStringParameters", ReplyAction="http://tempuri.org/IReportService/RenderStringParametersResponse")]
		System.IAsyncResult BeginRenderStringParameters(string parameters, string parametersType, string reportName, System.AsyncCallback callback, object asyncState);
		
		string EndRenderStringParameters(out GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetPageInfo", ReplyAction="http://tempuri.org/IReportService/GetPageInfoResponse")]
		System.IAsyncResult BeginGetPageInfo(string id, int pageNumber, System.AsyncCallback callback, object asyncState);
		
		GarteTo.Reporting.Silverlight.Client.ReportService.PageInfo EndGetPageInfo(out GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetPageInfoFullRequest", ReplyAction="http://tempuri.org/IReportService/GetPageInfoFullRequestResponse")]
		System.IAsyncResult BeginGetPageInfoFullRequest(string parameters, string parametersType, string reportName, int pageNumber, System.AsyncCallback callback, object asyncState);
		
		GarteTo.Reporting.Silverlight.Client.ReportService.PageInfo EndGetPageInfoFullRequest(out GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetPageInfoForSpecificClient", ReplyAction="http://tempuri.org/IReportService/GetPageInfoForSpecificClientResponse")]
		System.IAsyncResult BeginGetPageInfoForSpecificClient(string id, int pageNumber, GarteTo.Reporting.Silverlight.Client.ReportService.XamlClient client, System.AsyncCallback callback, object asyncState);
		
		GarteTo.Reporting.Silverlight.Client.ReportService.PageInfo EndGetPageInfoForSpecificClient(out GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetPageInfoForSpecificClientFullRequest", ReplyAction="http://tempuri.org/IReportService/GetPageInfoForSpecificClientFullRequestResponse")]
		System.IAsyncResult BeginGetPageInfoForSpecificClientFullRequest(string parameters, string parametersType, string reportName, int pageNumber, GarteTo.Reporting.Silverlight.Client.ReportService.XamlClient client, System.AsyncCallback callback, object asyncState);
		
		GarteTo.Reporting.Silverlight.Client.ReportService.PageInfo EndGetPageInfoForSpecificClientFullRequest(out GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/Init", ReplyAction="http://tempuri.org/IReportService/InitResponse")]
		System.IAsyncResult BeginInit(System.AsyncCallback callback, object asyncState);
		
		void EndInit(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/Find", ReplyAction="http://tempuri.org/IReportService/FindResponse")]
		System.IAsyncResult BeginFind(string id, GarteTo.Reporting.Silverlight.Client.ReportService.FindOptions findOptions, System.AsyncCallback callback, object asyncState);
		
		GarteTo.Reporting.Silverlight.Client.ReportService.SearchResult EndFind(out GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/FindFullRequest", ReplyAction="http://tempuri.org/IReportService/FindFullRequestResponse")]
		System.IAsyncResult BeginFindFullRequest(string parameters, string parametersType, string reportName, GarteTo.Reporting.Silverlight.Client.ReportService.FindOptions findOptions, System.AsyncCallback callback, object asyncState);
		
		GarteTo.Reporting.Silverlight.Client.ReportService.SearchResult EndFindFullRequest(out GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetReportsList", ReplyAction="http://tempuri.org/IReportService/GetReportsListResponse")]
		System.IAsyncResult BeginGetReportsList(System.AsyncCallback callback, object asyncState);
		
		System.Collections.ObjectModel.ObservableCollection<string> EndGetReportsList(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetEncodings", ReplyAction="http://tempuri.org/IReportService/GetEncodingsResponse")]
		System.IAsyncResult BeginGetEncodings(System.AsyncCallback callback, object asyncState);
		
		System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.Client.ReportService.EncodingDescriptor> EndGetEncodings(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetPageThumbnail", ReplyAction="http://tempuri.org/IReportService/GetPageThumbnailResponse")]
		System.IAsyncResult BeginGetPageThumbnail(int pageNumber, string id, System.AsyncCallback callback, object asyncState);
		
		GarteTo.Reporting.Silverlight.Client.ReportService.ThumbnailInfo EndGetPageThumbnail(out GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetPageThumbnailFullRequest", ReplyAction="http://tempuri.org/IReportService/GetPageThumbnailFullRequestResponse")]
		System.IAsyncResult BeginGetPageThumbnailFullRequest(string parameters, string parametersType, string reportName, int pageNumber, System.AsyncCallback callback, object asyncState);
		
		GarteTo.Reporting.Silverlight.Client.ReportService.ThumbnailInfo EndGetPageThumbnailFullRequest(out GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/ExportToStream", ReplyAction="http://tempuri.org/IReportService/ExportToStreamResponse")]
		System.IAsyncResult BeginExportToStream(string id, string format, System.Collections.Generic.Dictionary<string, object> options, System.AsyncCallback callback, object asyncState);
		
		GarteTo.Reporting.Silverlight.Client.ReportService.ExportResult EndExportToStream(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/ExportToStreamFullRequest", ReplyAction="http://tempuri.org/IReportService/ExportToStreamFullRequestResponse")]
		System.IAsyncResult BeginExportToStreamFullRequest(string parameters, string parametersType, string reportName, string format, System.Collections.Generic.Dictionary<string, object> options, System.AsyncCallback callback, object asyncState);
		
		GarteTo.Reporting.Silverlight.Client.ReportService.ExportResult EndExportToStreamFullRequest(out GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase reportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetImageByResourceID", ReplyAction="http://tempuri.org/IReportService/GetImageByResourceIDResponse")]
		System.IAsyncResult BeginGetImageByResourceID(string id, string resourceID, System.AsyncCallback callback, object asyncState);
		
		byte[] EndGetImageByResourceID(out GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetExportFilters", ReplyAction="http://tempuri.org/IReportService/GetExportFiltersResponse")]
		System.IAsyncResult BeginGetExportFilters(System.AsyncCallback callback, object asyncState);
		
		System.Collections.ObjectModel.ObservableCollection<GarteTo.Reporting.Silverlight.Client.ReportService.ExportFilterDefinition> EndGetExportFilters(out GarteTo.Reporting.Silverlight.Client.ReportService.ExceptionDetailBase ReportError, System.IAsyncResult result);
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(ConfigurationName="ReportService.IReportServiceResources")]
	public interface IReportServiceResources {
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/Export", ReplyAction="http://tempuri.org/IReportServiceResources/ExportResponse")]
		System.IAsyncResult BeginExport(string id, string format, System.AsyncCallback callback, object asyncState);
		
		byte[] EndExport(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/ExportExcel", ReplyAction="http://tempuri.org/IReportServiceResources/ExportExcelResponse")]
		System.IAsyncResult BeginExportExcel(string id, string pr, string em, string ac, string pb, System.AsyncCallback callback, object asyncState);
		
		byte[] EndExportExcel(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/ExportCsv", ReplyAction="http://tempuri.org/IReportServiceResources/ExportCsvResponse")]
		System.IAsyncResult BeginExportCsv(string id, string pr, string sep, string enc, System.AsyncCallback callback, object asyncState);
		
		byte[] EndExportCsv(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/ExportXlsx", ReplyAction="http://tempuri.org/IReportServiceResources/ExportXlsxResponse")]
		System.IAsyncResult BeginExportXlsx(string id, string pagesRange, string resolution, string pictureQuality, string splitSettings, string exportWithoutPageDelimiters, string exportAsData, System.AsyncCallback callback, object asyncState);
		
		byte[] EndExportXlsx(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/ExportPdf", ReplyAction="http://tempuri.org/IReportServiceResources/ExportPdfResponse")]
		System.IAsyncResult BeginExportPdf(string id, string pr, string ko, string cr, string iq, string co, string ef, string nlh, string apri, string acom, string acha, string acop, string dop, string cpp, string ri, System.AsyncCallback callback, object asyncState);
		
		byte[] EndExportPdf(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/Print", ReplyAction="http://tempuri.org/IReportServiceResources/PrintResponse")]
		System.IAsyncResult BeginPrint(string id, System.AsyncCallback callback, object asyncState);
		
		byte[] EndPrint(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/GetImage", ReplyAction="http://tempuri.org/IReportServiceResources/GetImageResponse")]
		System.IAsyncResult BeginGetImage(string id, int pageIndex, int controlIndex, System.AsyncCallback callback, object asyncState);
		
		byte[] EndGetImage(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/GetFont", ReplyAction="http://tempuri.org/IReportServiceResources/GetFontResponse")]
		System.IAsyncResult BeginGetFont(string resourceKey, System.AsyncCallback callback, object asyncState);
		
		byte[] EndGetFont(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/GetResource", ReplyAction="http://tempuri.org/IReportServiceResources/GetResourceResponse")]
		System.IAsyncResult BeginGetResource(string culture, System.AsyncCallback callback, object asyncState);
		
		byte[] EndGetResource(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/GetControlFill", ReplyAction="http://tempuri.org/IReportServiceResources/GetControlFillResponse")]
		System.IAsyncResult BeginGetControlFill(string documentId, int pageNumber, int controlIndex, int width, int height, System.AsyncCallback callback, object asyncState);
		
		byte[] EndGetControlFill(System.IAsyncResult result);
	}
}

#pragma warning restore 1591
