namespace GarteTo.ReportingServices.Viewer.WinRT.ReportService {
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ReportService.IReportService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IReportService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/LoadReport", ReplyAction="http://tempuri.org/IReportService/LoadReportResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.LoadReportResponse> LoadReportAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.LoadReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/LoadDrillthroughTarget", ReplyAction="http://tempuri.org/IReportService/LoadDrillthroughTargetResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.LoadDrillthroughTargetResponse> LoadDrillthroughTargetAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.LoadDrillthroughTargetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/SetDataSourcesCredentials", ReplyAction="http://tempuri.org/IReportService/SetDataSourcesCredentialsResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.SetDataSourcesCredentialsResponse> SetDataSourcesCredentialsAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.SetDataSourcesCredentialsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/SetParameters", ReplyAction="http://tempuri.org/IReportService/SetParametersResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.SetParametersResponse> SetParametersAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.SetParametersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/ListExportsFormats", ReplyAction="http://tempuri.org/IReportService/ListExportsFormatsResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.ListExportsFormatsResponse> ListExportsFormatsAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.ListExportsFormatsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetDrillThroughInfo", ReplyAction="http://tempuri.org/IReportService/GetDrillThroughInfoResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.GetDrillThroughInfoResponse> GetDrillThroughInfoAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.GetDrillThroughInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetCustomExportFilters", ReplyAction="http://tempuri.org/IReportService/GetCustomExportFiltersResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.GetCustomExportFiltersResponse> GetCustomExportFiltersAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.GetCustomExportFiltersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/ExportToStream", ReplyAction="http://tempuri.org/IReportService/ExportToStreamResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.ExportToStreamResponse> ExportToStreamAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.ExportToStreamRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetDocumentInfo", ReplyAction="http://tempuri.org/IReportService/GetDocumentInfoResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.GetDocumentInfoResponse> GetDocumentInfoAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.GetDocumentInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/SetDataSourcesCredentialsFullRequest", ReplyAction="http://tempuri.org/IReportService/SetDataSourcesCredentialsFullRequestResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.SetDataSourcesCredentialsFullRequestResponse> SetDataSourcesCredentialsFullRequestAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.SetDataSourcesCredentialsFullRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/SetParametersFullRequest", ReplyAction="http://tempuri.org/IReportService/SetParametersFullRequestResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.SetParametersFullRequestResponse> SetParametersFullRequestAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.SetParametersFullRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/RenderWithCultureInfoFullRequest", ReplyAction="http://tempuri.org/IReportService/RenderWithCultureInfoFullRequestResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.RenderWithCultureInfoFullRequestResponse> RenderWithCultureInfoFullRequestAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.RenderWithCultureInfoFullRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetDocumentInfoFullRequest", ReplyAction="http://tempuri.org/IReportService/GetDocumentInfoFullRequestResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.GetDocumentInfoFullRequestResponse> GetDocumentInfoFullRequestAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.GetDocumentInfoFullRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetPageInfoFullRequest", ReplyAction="http://tempuri.org/IReportService/GetPageInfoFullRequestResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.GetPageInfoFullRequestResponse> GetPageInfoFullRequestAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.GetPageInfoFullRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/LoadDrillthroughTargetFullRequest", ReplyAction="http://tempuri.org/IReportService/LoadDrillthroughTargetFullRequestResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.LoadDrillthroughTargetFullRequestResponse> LoadDrillthroughTargetFullRequestAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.LoadDrillthroughTargetFullRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/Render", ReplyAction="http://tempuri.org/IReportService/RenderResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.RenderResponse> RenderAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.RenderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/RenderWithCultureInfo", ReplyAction="http://tempuri.org/IReportService/RenderWithCultureInfoResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.RenderWithCultureInfoResponse> RenderWithCultureInfoAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.RenderWithCultureInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetPageInfo", ReplyAction="http://tempuri.org/IReportService/GetPageInfoResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.GetPageInfoResponse> GetPageInfoAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.GetPageInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/Init", ReplyAction="http://tempuri.org/IReportService/InitResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.InitialOptions> InitAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/InitializeRenderingOptions", ReplyAction="http://tempuri.org/IReportService/InitializeRenderingOptionsResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.InitialOptions> InitializeRenderingOptionsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/Find", ReplyAction="http://tempuri.org/IReportService/FindResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.FindResponse> FindAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.FindRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/FindFullRequest", ReplyAction="http://tempuri.org/IReportService/FindFullRequestResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.FindFullRequestResponse> FindFullRequestAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.FindFullRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/Sort", ReplyAction="http://tempuri.org/IReportService/SortResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.SortResponse> SortAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.SortRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/ToggleItem", ReplyAction="http://tempuri.org/IReportService/ToggleItemResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.ToggleItemResponse> ToggleItemAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.ToggleItemRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/ToggleItemPageNumber", ReplyAction="http://tempuri.org/IReportService/ToggleItemPageNumberResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.ToggleItemPageNumberResponse> ToggleItemPageNumberAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.ToggleItemPageNumberRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/GetPageThumbnail", ReplyAction="http://tempuri.org/IReportService/GetPageThumbnailResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.GetPageThumbnailResponse> GetPageThumbnailAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.GetPageThumbnailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/RequestImageStream", ReplyAction="http://tempuri.org/IReportService/RequestImageStreamResponse")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.RequestImageStreamResponse> RequestImageStreamAsync(GarteTo.ReportingServices.Viewer.WinRT.ReportService.RequestImageStreamRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/LogonUser", ReplyAction="http://tempuri.org/IReportService/LogonUserResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ReportError")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.ExceptionDetailBase> LogonUserAsync(string userName, string password, string authority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportService/Logoff", ReplyAction="http://tempuri.org/IReportService/LogoffResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ReportError")]
        System.Threading.Tasks.Task<GarteTo.ReportingServices.Viewer.WinRT.ReportService.ExceptionDetailBase> LogoffAsync();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ReportService.IReportServiceResources")]
    public interface IReportServiceResources {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportServiceResources/Export", ReplyAction="http://tempuri.org/IReportServiceResources/ExportResponse")]
        System.Threading.Tasks.Task<byte[]> ExportAsync(string id, string documentName, string format);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportServiceResources/Print", ReplyAction="http://tempuri.org/IReportServiceResources/PrintResponse")]
        System.Threading.Tasks.Task<byte[]> PrintAsync(string id, string documentName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportServiceResources/GetHtmlImage", ReplyAction="http://tempuri.org/IReportServiceResources/GetHtmlImageResponse")]
        System.Threading.Tasks.Task<byte[]> GetHtmlImageAsync(string executionId, string guid, string imageId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportServiceResources/GetResourceImage", ReplyAction="http://tempuri.org/IReportServiceResources/GetResourceImageResponse")]
        System.Threading.Tasks.Task<byte[]> GetResourceImageAsync(string imageId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportServiceResources/GetImageStream", ReplyAction="http://tempuri.org/IReportServiceResources/GetImageStreamResponse")]
        System.Threading.Tasks.Task<byte[]> GetImageStreamAsync(string id, string resourceId, string guid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportServiceResources/GetFont", ReplyAction="http://tempuri.org/IReportServiceResources/GetFontResponse")]
        System.Threading.Tasks.Task<byte[]> GetFontAsync(string resourceKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReportServiceResources/GetResource", ReplyAction="http://tempuri.org/IReportServiceResources/GetResourceResponse")]
        System.Threading.Tasks.Task<byte[]> GetResourceAsync(string culture);
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ParameterStateEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ParameterTypeEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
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
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchDirectionEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum SearchDirectionEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Forward = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Backward = 1,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchTypeEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum SearchTypeEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Reporting = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Shooter = 1,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SortDirectionEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum SortDirectionEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ascending = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Descending = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 2,
    }
}
