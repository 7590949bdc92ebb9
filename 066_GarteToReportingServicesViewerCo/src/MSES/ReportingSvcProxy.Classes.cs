namespace MSES {

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
public enum ExtensionTypeEnum {

    /// <remarks/>
    Delivery,

    /// <remarks/>
    Render,

    /// <remarks/>
    Data,

    /// <remarks/>
    All,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
public enum ParameterStateEnum {

    /// <remarks/>
    HasValidValue,

    /// <remarks/>
    MissingValidValue,

    /// <remarks/>
    HasOutstandingDependencies,

    /// <remarks/>
    DynamicValuesUnavailable,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
public enum ParameterTypeEnum {

    /// <remarks/>
    Boolean,

    /// <remarks/>
    DateTime,

    /// <remarks/>
    Integer,

    /// <remarks/>
    Float,

    /// <remarks/>
    String,
}
}
