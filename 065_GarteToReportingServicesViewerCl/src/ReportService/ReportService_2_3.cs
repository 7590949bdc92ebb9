namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    using System;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SortDirectionEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices" +
        ".Viewer.Server")]
    public enum SortDirectionEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ascending = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Descending = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchTypeEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices" +
        ".Viewer.Server")]
    public enum SearchTypeEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Reporting = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Shooter = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchDirectionEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices" +
        ".Viewer.Server")]
    public enum SearchDirectionEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Forward = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Backward = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParameterTypeEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices" +
        ".Viewer.Server")]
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ParameterStateEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices" +
        ".Viewer.Server")]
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
}
namespace GarteTo.ReportingServices.Viewer.Client.Utils {
    
    
    public enum DebugModeEnum
    {
        Full,
        Simple
    }
}
