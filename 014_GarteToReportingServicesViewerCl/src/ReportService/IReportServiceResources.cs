namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    
    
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
