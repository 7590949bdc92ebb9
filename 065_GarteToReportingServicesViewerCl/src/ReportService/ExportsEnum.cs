namespace GarteTo.ReportingServices.Viewer.Client.ReportService {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExportsEnum", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer" +
        ".Server")]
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
    }
}
