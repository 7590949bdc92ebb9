namespace GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService
{
    using System;
	using System.Collections.ObjectModel;
	using System.ServiceModel;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(ConfigurationName="ReportService.IReportService")]
	public interface IReportService
	{
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/LoadReport", ReplyAction="http://tempuri.org/IReportService/LoadReportResponse")]
        System.IAsyncResult BeginLoadReport(string report, AsyncCallback callback, object asyncState);
		
		ReportExecutionInfo EndLoadReport(out ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/LoadDrillthroughTarget", ReplyAction="http://tempuri.org/IReportService/LoadDrillthroughTargetResponse")]
        System.IAsyncResult BeginLoadDrillthroughTarget(string id, string DrillthroughID, AsyncCallback callback, object asyncState);
		
		ReportExecutionInfo EndLoadDrillthroughTarget(out ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/SetDataSourcesCredentials", ReplyAction="http://tempuri.org/IReportService/SetDataSourcesCredentialsResponse")]
        System.IAsyncResult BeginSetDataSourcesCredentials(string id, ObservableCollection<ReportDataSourceCredential> credentials, AsyncCallback callback, object asyncState);
		
		ReportExecutionInfo EndSetDataSourcesCredentials(out ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/SetParameters", ReplyAction="http://tempuri.org/IReportService/SetParametersResponse")]
        System.IAsyncResult BeginSetParameters(string id, ObservableCollection<ReportParameterValue> paramatersValues, string parametersLanguage, AsyncCallback callback, object asyncState);
		
		ReportExecutionInfo EndSetParameters(out ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/ListExportsFormats", ReplyAction="http://tempuri.org/IReportService/ListExportsFormatsResponse")]
        System.IAsyncResult BeginListExportsFormats(AsyncCallback callback, object asyncState);
		
        ObservableCollection<ExportsEnum> EndListExportsFormats(out ExceptionDetailBase ReportError, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IReportService/GetDocumentInfo", ReplyAction = "http://tempuri.org/IReportService/GetDocumentInfoResponse")]
        System.IAsyncResult BeginGetDocumentInfo(string id, AsyncCallback callback, object asyncState);

        DocumentInfo EndGetDocumentInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/Render", ReplyAction="http://tempuri.org/IReportService/RenderResponse")]
        System.IAsyncResult BeginRender(string id, AsyncCallback callback, object asyncState);
		
		string EndRender(out ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/GetPageInfo", ReplyAction="http://tempuri.org/IReportService/GetPageInfoResponse")]
        System.IAsyncResult BeginGetPageInfo(string id, int pageNumber, AsyncCallback callback, object asyncState);
		
		PageInfo EndGetPageInfo(out ExceptionDetailBase ReportError, System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/Init", ReplyAction="http://tempuri.org/IReportService/InitResponse")]
        System.IAsyncResult BeginInit(AsyncCallback callback, object asyncState);
		
		void EndInit(System.IAsyncResult result);
		
		[System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportService/Find", ReplyAction="http://tempuri.org/IReportService/FindResponse")]
        System.IAsyncResult BeginFind(string id, FindOptions findOptions, AsyncCallback callback, object asyncState);
		
		SearchResult EndFind(out ExceptionDetailBase ReportError, System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IReportService/Sort", ReplyAction = "http://tempuri.org/IReportService/SortResponse")]
        System.IAsyncResult BeginSort(string id, string elementId, SortDirectionEnum sortDirection, AsyncCallback callback, object asyncState);

        int EndSort(out ExceptionDetailBase reportError, System.IAsyncResult result);

	}
}
