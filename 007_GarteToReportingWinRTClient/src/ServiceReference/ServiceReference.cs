namespace GarteTo.Reporting.WinRT.Client.ServiceReference {
	using System.Runtime.Serialization;
	using System;
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ExportStatus", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Ser" +
		"ver")]
	public enum ExportStatus : int {
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Failed = 0,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Succeed = 1,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		ErrorDuringExport = 2,
	}



[System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference.IReportService")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public interface IReportService
{
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetReportParametersInfo", ReplyAction="http://tempuri.org/IReportService/GetReportParametersInfoResponse")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetReportParametersInfoResponse> GetReportParametersInfoAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetReportParametersInfoRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetDocumentInfo", ReplyAction="http://tempuri.org/IReportService/GetDocumentInfoResponse")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetDocumentInfoResponse> GetDocumentInfoAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetDocumentInfoRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetDocumentInfoFullRequest", ReplyAction="http://tempuri.org/IReportService/GetDocumentInfoFullRequestResponse")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetDocumentInfoFullRequestResponse> GetDocumentInfoFullRequestAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetDocumentInfoFullRequestRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/Render", ReplyAction="http://tempuri.org/IReportService/RenderResponse")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.RenderResponse> RenderAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.RenderRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/RenderStringParameters", ReplyAction="http://tempuri.org/IReportService/RenderStringParametersResponse")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.RenderStringParametersResponse> RenderStringParametersAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.RenderStringParametersRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetPageInfo", ReplyAction="http://tempuri.org/IReportService/GetPageInfoResponse")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageInfoResponse> GetPageInfoAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageInfoRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetPageInfoFullRequest", ReplyAction="http://tempuri.org/IReportService/GetPageInfoFullRequestResponse")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageInfoFullRequestResponse> GetPageInfoFullRequestAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageInfoFullRequestRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetPageInfoForSpecificClient", ReplyAction="http://tempuri.org/IReportService/GetPageInfoForSpecificClientResponse")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageInfoForSpecificClientResponse> GetPageInfoForSpecificClientAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageInfoForSpecificClientRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetPageInfoForSpecificClientFullRequest", ReplyAction="http://tempuri.org/IReportService/GetPageInfoForSpecificClientFullRequestResponse" +
        "")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageInfoForSpecificClientFullRequestResponse> GetPageInfoForSpecificClientFullRequestAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageInfoForSpecificClientFullRequestRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/Init", ReplyAction="http://tempuri.org/IReportService/InitResponse")]
    System.Threading.Tasks.Task InitAsync();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/Find", ReplyAction="http://tempuri.org/IReportService/FindResponse")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.FindResponse> FindAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.FindRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/FindFullRequest", ReplyAction="http://tempuri.org/IReportService/FindFullRequestResponse")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.FindFullRequestResponse> FindFullRequestAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.FindFullRequestRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetReportsList", ReplyAction="http://tempuri.org/IReportService/GetReportsListResponse")]
    System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<string>> GetReportsListAsync();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetPageThumbnail", ReplyAction="http://tempuri.org/IReportService/GetPageThumbnailResponse")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageThumbnailResponse> GetPageThumbnailAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageThumbnailRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetPageThumbnailFullRequest", ReplyAction="http://tempuri.org/IReportService/GetPageThumbnailFullRequestResponse")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageThumbnailFullRequestResponse> GetPageThumbnailFullRequestAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetPageThumbnailFullRequestRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/ExportToStream", ReplyAction="http://tempuri.org/IReportService/ExportToStreamResponse")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.ExportResult> ExportToStreamAsync(string id, string format, System.Collections.Generic.Dictionary<string, object> options);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/ExportToStreamFullRequest", ReplyAction="http://tempuri.org/IReportService/ExportToStreamFullRequestResponse")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.ExportToStreamFullRequestResponse> ExportToStreamFullRequestAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.ExportToStreamFullRequestRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetImageByResourceID", ReplyAction="http://tempuri.org/IReportService/GetImageByResourceIDResponse")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetImageByResourceIDResponse> GetImageByResourceIDAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetImageByResourceIDRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetExportFilters", ReplyAction="http://tempuri.org/IReportService/GetExportFiltersResponse")]
    System.Threading.Tasks.Task<GarteTo.Reporting.WinRT.Client.ServiceReference.GetExportFiltersResponse> GetExportFiltersAsync(GarteTo.Reporting.WinRT.Client.ServiceReference.GetExportFiltersRequest request);
}

[System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference.IReportServiceResources")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public interface IReportServiceResources
{
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportServiceResources/Export", ReplyAction="http://tempuri.org/IReportServiceResources/ExportResponse")]
    System.Threading.Tasks.Task<byte[]> ExportAsync(string id, string format);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportServiceResources/ExportExcel", ReplyAction="http://tempuri.org/IReportServiceResources/ExportExcelResponse")]
    System.Threading.Tasks.Task<byte[]> ExportExcelAsync(string id, string pr, string em, string ac, string pb);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportServiceResources/ExportXlsx", ReplyAction="http://tempuri.org/IReportServiceResources/ExportXlsxResponse")]
    System.Threading.Tasks.Task<byte[]> ExportXlsxAsync(string id, string pagesRange, string resolution, string pictureQuality, string inOnePage, string exportWithoutPageDelimiters);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportServiceResources/ExportPdf", ReplyAction="http://tempuri.org/IReportServiceResources/ExportPdfResponse")]
    System.Threading.Tasks.Task<byte[]> ExportPdfAsync(string id, string pr, string ko, string cr, string iq, string co, string ef, string nlh, string apri, string acom, string acha, string acop, string dop, string cpp, string ri);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportServiceResources/Print", ReplyAction="http://tempuri.org/IReportServiceResources/PrintResponse")]
    System.Threading.Tasks.Task<byte[]> PrintAsync(string id);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportServiceResources/GetImage", ReplyAction="http://tempuri.org/IReportServiceResources/GetImageResponse")]
    System.Threading.Tasks.Task<byte[]> GetImageAsync(string id, int pageIndex, int controlIndex);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportServiceResources/GetFont", ReplyAction="http://tempuri.org/IReportServiceResources/GetFontResponse")]
    System.Threading.Tasks.Task<byte[]> GetFontAsync(string resourceKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportServiceResources/GetResource", ReplyAction="http://tempuri.org/IReportServiceResources/GetResourceResponse")]
    System.Threading.Tasks.Task<byte[]> GetResourceAsync(string culture);
}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="ParameterType", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Se" +
		"rver")]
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
	[System.Runtime.Serialization.DataContractAttribute(Name="SearchDirection", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Ser" +
		"ver")]
	public enum SearchDirection : int {
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Forward = 0,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Backward = 1,
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Runtime.Serialization.DataContractAttribute(Name="XamlClient", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Ser" +
		"ver")]
	public enum XamlClient : int {
		[System.Runtime.Serialization.EnumMemberAttribute()]
		Silverlight = 0,
		[System.Runtime.Serialization.EnumMemberAttribute()]
		WinRT = 1,
	}
}
