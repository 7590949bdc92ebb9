    namespace GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService {
        using System.Runtime.Serialization;
        using System;
        
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name="ParameterStateEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Repor" +
            "ting.Silverlight.Server.Core")]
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

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name="ParameterTypeEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Repor" +
            "ting.Silverlight.Server.Core")]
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
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name="SortDirectionEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Repor" +
            "ting.Silverlight.Server.Core")]
        public enum SortDirectionEnum : int {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Ascending = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Descending = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            None = 2,
        }
    }

namespace GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ReportService.IReportServiceResources")]
    public interface IReportServiceResources {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/Export", ReplyAction="http://tempuri.org/IReportServiceResources/ExportResponse")]
        System.IAsyncResult BeginExport(string id, string documentName, string format, System.AsyncCallback callback, object asyncState);
        
        byte[] EndExport(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/GetImage", ReplyAction="http://tempuri.org/IReportServiceResources/GetImageResponse")]
        System.IAsyncResult BeginGetImage(string id, int pageIndex, int controlIndex, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetImage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/GetImageStream", ReplyAction="http://tempuri.org/IReportServiceResources/GetImageStreamResponse")]
        System.IAsyncResult BeginGetImageStream(string id, string resourceId, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetImageStream(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/GetFont", ReplyAction="http://tempuri.org/IReportServiceResources/GetFontResponse")]
        System.IAsyncResult BeginGetFont(string resourceKey, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetFont(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IReportServiceResources/GetResource", ReplyAction="http://tempuri.org/IReportServiceResources/GetResourceResponse")]
        System.IAsyncResult BeginGetResource(string culture, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetResource(System.IAsyncResult result);
    }
}
