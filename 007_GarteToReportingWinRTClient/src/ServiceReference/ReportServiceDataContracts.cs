// The Silverlight viewer (018) compiles these contracts too: all but SearchResult, which its own SearchResult.cs holds.
#if SILVERLIGHT
namespace GarteTo.Reporting.Silverlight.Client.ReportService {
#else
namespace GarteTo.Reporting.WinRT.Client.ServiceReference {
#endif
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExceptionDetailBase", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NoCachedDocumentExceptionDetail))]
    public partial class ExceptionDetailBase {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Details { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ExceptionDetailBase InnerException { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NoCachedDocumentExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server")]
    public partial class NoCachedDocumentExceptionDetail : ExceptionDetailBase {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExportResult", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server")]
    public partial class ExportResult {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ExceptionDetailBase ExceptionDetails { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] ExportBytes { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ExportStatus ExportStatus { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileExtension { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MimeType { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocumentInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server")]
    public partial class DocumentInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<SizeF> PagesSizes { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ThumbnailSize ThumbnailSize { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tree { get; set; }
    }
    
    /// <summary>
    /// A page size as the server's System.Drawing.SizeF serializes it: by its fields, hence the lower-case names.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SizeF", Namespace="http://schemas.datacontract.org/2004/07/System.Drawing")]
    public partial struct SizeF {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public float height { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public float width { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ThumbnailSize", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server.Cache")]
    public partial class ThumbnailSize {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Height { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Width { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PageInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server")]
    public partial class PageInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, byte[]> AdditionalResources { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] CompresedXamlPage { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DocumentId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ThumbnailInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server")]
    public partial class ThumbnailInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageNumber { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] ThumbnailImage { get; set; }
    }
    
#if !SILVERLIGHT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchResult", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server")]
    public partial class SearchResult {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ControlIndex { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Height { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OtherResultsOnCurrentPage { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageIndex { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TextFound { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Width { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double X { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Y { get; set; }
    }
#endif
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FindOptions", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server")]
    public partial class FindOptions {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SearchDirection Direction { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FindText { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SearchResult StartLocation { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExportFilterDefinition", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server.Export")]
    public partial class ExportFilterDefinition {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FilterName { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReportParametersInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server")]
    public partial class ReportParametersInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllParametersValidatedSuccessfully { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<ParameterInfo> Parameters { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParameterInfo", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server")]
    public partial class ParameterInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultValue { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsValid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowOnPanel { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ParameterType Type { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ValidationErrorMessage { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<ParameterValue> Values { get; set; }
    }
    
    /// <summary>
    /// One value offered for a parameter: the text shown and the value sent.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParameterValue", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Server")]
    public partial class ParameterValue {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Label { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
    }
}
