// The Silverlight viewer (014) compiles these contracts too: the ones its own ReportService.cs lacks.
#if SILVERLIGHT
namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
#else
namespace GarteTo.ReportingServices.Viewer.WinRT.ReportService {
#endif
    // Data contracts of the viewer's report service (its client is ReportService.cs).
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ExceptionDetailBase", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Server")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExecutionNotFoundExceptionDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExecutionOutOfCacheExceptionDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NoCachedDocumentExceptionDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ProcessingExceptionDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceTypeNotFoundExceptionDetail))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ExceptionDetailBase : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ExceptionDetailBase InnerException { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ExecutionNotFoundExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Server")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ExecutionNotFoundExceptionDetail : ExceptionDetailBase {
    }
    
#if !SILVERLIGHT
    [System.Runtime.Serialization.DataContractAttribute(Name="ExecutionOutOfCacheExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Server")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ExecutionOutOfCacheExceptionDetail : ExceptionDetailBase {
    }
#endif
    
    [System.Runtime.Serialization.DataContractAttribute(Name="NoCachedDocumentExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Server")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class NoCachedDocumentExceptionDetail : ExceptionDetailBase {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessingExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Server")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ProcessingExceptionDetail : ExceptionDetailBase {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceTypeNotFoundExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Server")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ServiceTypeNotFoundExceptionDetail : ExceptionDetailBase {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportExecutionInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ReportExecutionInfo : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CredentialsRequired { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<ReportDataSource> DataSourcePrompts { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ExecutionDateTime { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExecutionID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ExpirationDateTime { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HistoryID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NeedProcessing { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<ReportParameter> Parameters { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ParametersRequired { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReportName { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportDataSource", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ReportDataSource : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataSourceID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Prompt { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportParameter", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ReportParameter : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowBlank { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> DefaultValues { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> Dependencies { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MultiValue { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Nullable { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Prompt { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PromptUser { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ParameterStateEnum State { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ParameterTypeEnum Type { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<ValidValue> ValidValues { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Visibility { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidValue", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ValidValue : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Label { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportParameterValue", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ReportParameterValue : ValidValue {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }
    
#if !SILVERLIGHT
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportDataSourceCredential", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ReportDataSourceCredential : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataSourceName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ExportFilter", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ExportFilter : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExportFilterName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Picture { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ThumbnailSize", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ThumbnailSize : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Height { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Width { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SizeF", Namespace="http://schemas.datacontract.org/2004/07/System.Drawing")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class SizeF : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float height { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float width { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class DocumentInfo : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, int> Bookmark { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MarginBottom { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MarginLeft { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MarginRight { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MarginTop { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<SizeF> PagesSizes { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ThumbnailSize ThumbnailSize { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tree { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="PageInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class PageInfo : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] CompresedXamlPage { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageNumber { get; set; }
    }
#endif
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ThumbnailInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ThumbnailInfo : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageNumber { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] ThumbnailImage { get; set; }
    }
    
#if !SILVERLIGHT
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchResult", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class SearchResult : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object ClientSideControl { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ControlIndex { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SearchDirectionEnum Direction { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EndPageIndex { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FindText { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FromBegining { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Height { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageIndex { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SearchTypeEnum SearchType { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TextFound { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Windows.UI.Xaml.Media.Transform Transformation { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Width { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double X { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Y { get; set; }
    }
#endif
    
    [System.Runtime.Serialization.DataContractAttribute(Name="FindOptions", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class FindOptions : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SearchDirectionEnum Direction { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FindText { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FromBegining { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SearchResult StartLocation { get; set; }
    }
    
#if !SILVERLIGHT
    [System.Runtime.Serialization.DataContractAttribute(Name="FullRequestParameters", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class FullRequestParameters : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AcceptLanguage { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Culture { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<ReportDataSourceCredential> DataSourceCredentials { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HistoryId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParametersLanguage { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<ReportParameterValue> ReportParameterValues { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReportName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserLanguage { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string XamlTargetClient { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int XDpi { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int YDpi { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DrillThroughInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class DrillThroughInfo : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DrillThroughId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReportExecutionInfo ExecutionInformation { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="InitialOptions", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Server")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class InitialOptions : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResourceServiceURL { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ExportsEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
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
#endif
}
