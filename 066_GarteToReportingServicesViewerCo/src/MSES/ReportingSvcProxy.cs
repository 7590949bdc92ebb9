namespace MSES {
using System;
using System.Net;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using GarteTo.ReportingServices.Viewer.Core;

/// <summary>
/// Proxy of the report server's execution web service (ReportExecution2005): the members the viewer calls.
/// </summary>
[System.Web.Services.WebServiceBindingAttribute(Name="ReportExecutionServiceSoap", Namespace="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(ExecutionInfo2))]
public partial class ReportExecutionService : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <summary>
    /// This must match the namespace literal repeated in the binding and XmlType attributes. Every
    /// request and response element is serialized in it, so a mismatch makes the server or the
    /// serializer reject the message.
    /// </summary>
    private const string Ns = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices";

    /// <summary>
    /// The SOAPAction of each method is this prefix plus the method name, for example ActionPrefix
    /// + "Render" gives the namespace followed by "/Render". It is Ns with a trailing slash and has
    /// to stay in step with it.
    /// </summary>
    private const string ActionPrefix = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices/";

    /// <remarks/>
    public ReportExecutionService(string url) {
        // The endpoint is fixed per instance. Every call in this class goes to this address, with
        // the cookie handling below applied.
        this.Url = url;
    }

    /// <remarks/>
    public ExecutionHeader ExecutionHeaderValue;

    /// <summary>
    /// Keeps the report server's authentication cookie (set by LogonUser) for the viewer's session.
    /// </summary>
    public IParametersStorage ParametersStorage { get; set; }

    /// <remarks/>
    protected override WebRequest GetWebRequest(Uri uri) {
        // The cast assumes an http or https Url. Any other scheme makes base.GetWebRequest return
        // a request that is not an HttpWebRequest, and the cast throws.
        HttpWebRequest request = (HttpWebRequest)base.GetWebRequest(uri);
        if (ParametersStorage != null && ParametersStorage.AuthenticationCookie != null) {
            // A new container is built for every request, so the only cookie sent is the one held
            // in ParametersStorage. Cookies from earlier responses are not carried over by the
            // container.
            request.CookieContainer = new CookieContainer();
            request.CookieContainer.Add(uri, ParametersStorage.AuthenticationCookie);
        }
        else if (ParametersStorage != null) {
            // Without any container, HttpWebResponse.Cookies stays empty. So when no cookie is
            // stored yet, an empty container is still attached, which lets the Set-Cookie from
            // LogonUser be read in GetWebResponse. When ParametersStorage is null, no container is
            // attached and cookies are never captured.
            request.CookieContainer = new CookieContainer();
        }
        return request;
    }

    /// <remarks/>
    protected override WebResponse GetWebResponse(WebRequest request) {
        WebResponse response = base.GetWebResponse(request);
        HttpWebResponse httpResponse = response as HttpWebResponse;
        if (ParametersStorage != null && httpResponse != null && httpResponse.Cookies.Count > 0) {
            // Only the first cookie of the response is kept, and any response carrying cookies
            // overwrites the stored one, not just LogonUser. A response without cookies leaves the
            // stored cookie as it was.
            ParametersStorage.AuthenticationCookie = httpResponse.Cookies[0];
        }
        return response;
    }

    /// <remarks/>
    [SoapHeaderAttribute("ExecutionHeaderValue", Direction=SoapHeaderDirection.Out)]
    [SoapDocumentMethodAttribute(ActionPrefix + "LoadReport", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("executionInfo")]
    public ExecutionInfo LoadReport(string Report, string HistoryID) {
        // The header is Out only: nothing is sent, and the server's new ExecutionID is written
        // into ExecutionHeaderValue afterwards. This or LoadReportDefinition has to run before the
        // calls that send the header, or those calls are not bound to this execution.
        object[] results = this.Invoke("LoadReport", new object[] { Report, HistoryID });
        return ((ExecutionInfo)(results[0]));
    }

    /// <remarks/>
    [SoapHeaderAttribute("ExecutionHeaderValue", Direction=SoapHeaderDirection.Out)]
    [SoapDocumentMethodAttribute(ActionPrefix + "LoadReportDefinition", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("executionInfo")]
    public ExecutionInfo LoadReportDefinition([XmlElementAttribute(DataType="base64Binary")] byte[] Definition, out Warning[] warnings) {
        object[] results = this.Invoke("LoadReportDefinition", new object[] { Definition });
        // Invoke returns the return value at index 0, then the out parameters in their declared
        // order. Reordering the out parameters without matching these indexes fails the casts or
        // swaps the values.
        warnings = ((Warning[])(results[1]));
        return ((ExecutionInfo)(results[0]));
    }

    /// <remarks/>
    [SoapHeaderAttribute("ExecutionHeaderValue", Direction=SoapHeaderDirection.InOut)]
    [SoapDocumentMethodAttribute(ActionPrefix + "LoadDrillthroughTarget2", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("ExecutionInfo")]
    public ExecutionInfo2 LoadDrillthroughTarget2(string DrillthroughID) {
        // The header is InOut: the current ExecutionID goes out, and ExecutionHeaderValue is
        // replaced by the drillthrough target's execution. Later calls then act on the target, not
        // on the parent report.
        object[] results = this.Invoke("LoadDrillthroughTarget2", new object[] { DrillthroughID });
        return ((ExecutionInfo2)(results[0]));
    }

    /// <remarks/>
    [SoapHeaderAttribute("ExecutionHeaderValue")]
    [SoapDocumentMethodAttribute(ActionPrefix + "GetExecutionInfo", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("executionInfo")]
    public ExecutionInfo GetExecutionInfo() {
        // The header is sent as In. The call runs against whatever execution ExecutionHeaderValue
        // holds at this moment, so swapping that field moves every following call to another
        // execution.
        object[] results = this.Invoke("GetExecutionInfo", new object[0]);
        return ((ExecutionInfo)(results[0]));
    }

    /// <remarks/>
    [SoapHeaderAttribute("ExecutionHeaderValue")]
    [SoapDocumentMethodAttribute(ActionPrefix + "ResetExecution", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("executionInfo")]
    public ExecutionInfo ResetExecution() {
        object[] results = this.Invoke("ResetExecution", new object[0]);
        return ((ExecutionInfo)(results[0]));
    }

    /// <remarks/>
    [SoapHeaderAttribute("ExecutionHeaderValue")]
    [SoapDocumentMethodAttribute(ActionPrefix + "SetExecutionCredentials", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("executionInfo")]
    public ExecutionInfo SetExecutionCredentials(DataSourceCredentials[] Credentials) {
        object[] results = this.Invoke("SetExecutionCredentials", new object[] { Credentials });
        return ((ExecutionInfo)(results[0]));
    }

    /// <remarks/>
    [SoapHeaderAttribute("ExecutionHeaderValue")]
    [SoapDocumentMethodAttribute(ActionPrefix + "SetExecutionParameters", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("executionInfo")]
    public ExecutionInfo SetExecutionParameters(ParameterValue[] Parameters, string ParameterLanguage) {
        object[] results = this.Invoke("SetExecutionParameters", new object[] { Parameters, ParameterLanguage });
        return ((ExecutionInfo)(results[0]));
    }

    /// <remarks/>
    [SoapHeaderAttribute("ExecutionHeaderValue")]
    [SoapDocumentMethodAttribute(ActionPrefix + "Render", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("Result", DataType="base64Binary")]
    public byte[] Render(string Format, string DeviceInfo, out string Extension, out string MimeType, out string Encoding, out Warning[] Warnings, out string[] StreamIds) {
        object[] results = this.Invoke("Render", new object[] { Format, DeviceInfo });
        // Indexes follow the declared out order: 1 Extension, 2 MimeType, 3 Encoding, 4 Warnings,
        // 5 StreamIds. Note that MimeType comes before Encoding here, but after it in
        // RenderStream.
        Extension = ((string)(results[1]));
        MimeType = ((string)(results[2]));
        Encoding = ((string)(results[3]));
        Warnings = ((Warning[])(results[4]));
        StreamIds = ((string[])(results[5]));
        return ((byte[])(results[0]));
    }

    /// <remarks/>
    [SoapHeaderAttribute("ExecutionHeaderValue")]
    [SoapDocumentMethodAttribute(ActionPrefix + "RenderStream", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("Result", DataType="base64Binary")]
    public byte[] RenderStream(string Format, string StreamID, string DeviceInfo, out string Encoding, out string MimeType) {
        object[] results = this.Invoke("RenderStream", new object[] { Format, StreamID, DeviceInfo });
        // Here Encoding is index 1 and MimeType index 2, the reverse of their order in Render.
        Encoding = ((string)(results[1]));
        MimeType = ((string)(results[2]));
        return ((byte[])(results[0]));
    }

    /// <remarks/>
    [SoapDocumentMethodAttribute(ActionPrefix + "GetRenderResource", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("Result", DataType="base64Binary")]
    public byte[] GetRenderResource(string Format, string DeviceInfo, out string MimeType) {
        // Unlike the execution calls, this method carries no execution header, so it does not
        // depend on LoadReport having run. The same holds for ListRenderingExtensions,
        // ListSecureMethods, LogonUser and Logoff.
        object[] results = this.Invoke("GetRenderResource", new object[] { Format, DeviceInfo });
        MimeType = ((string)(results[1]));
        return ((byte[])(results[0]));
    }

    /// <remarks/>
    [SoapDocumentMethodAttribute(ActionPrefix + "ListRenderingExtensions", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlArrayAttribute("Extensions")]
    public Extension[] ListRenderingExtensions() {
        object[] results = this.Invoke("ListRenderingExtensions", new object[0]);
        return ((Extension[])(results[0]));
    }

    /// <remarks/>
    [SoapDocumentMethodAttribute(ActionPrefix + "ListSecureMethods", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlArrayAttribute("ListSecureMethodsResult")]
    public string[] ListSecureMethods() {
        object[] results = this.Invoke("ListSecureMethods", new object[0]);
        return ((string[])(results[0]));
    }

    /// <remarks/>
    [SoapDocumentMethodAttribute(ActionPrefix + "LogonUser", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public void LogonUser(string userName, string password, string authority) {
        // The authentication cookie the server sets in reply is picked up by GetWebResponse and
        // stored in ParametersStorage. Later requests send it back from GetWebRequest, as long as
        // the same ParametersStorage is assigned.
        this.Invoke("LogonUser", new object[] { userName, password, authority });
    }

    /// <remarks/>
    [SoapDocumentMethodAttribute(ActionPrefix + "Logoff", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public void Logoff() {
        this.Invoke("Logoff", new object[0]);
    }

    /// <remarks/>
    [SoapHeaderAttribute("ExecutionHeaderValue")]
    [SoapDocumentMethodAttribute(ActionPrefix + "FindString", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("PageNumber")]
    public int FindString(int StartPage, int EndPage, string FindValue) {
        object[] results = this.Invoke("FindString", new object[] { StartPage, EndPage, FindValue });
        return ((int)(results[0]));
    }

    /// <remarks/>
    [SoapHeaderAttribute("ExecutionHeaderValue")]
    [SoapDocumentMethodAttribute(ActionPrefix + "GetDocumentMap", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("result")]
    public DocumentMapNode GetDocumentMap() {
        object[] results = this.Invoke("GetDocumentMap", new object[0]);
        return ((DocumentMapNode)(results[0]));
    }

    /// <remarks/>
    [SoapHeaderAttribute("ExecutionHeaderValue")]
    [SoapDocumentMethodAttribute(ActionPrefix + "NavigateBookmark", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("PageNumber")]
    public int NavigateBookmark(string BookmarkID, out string UniqueName) {
        object[] results = this.Invoke("NavigateBookmark", new object[] { BookmarkID });
        // Index 1 holds the UniqueName out value, and the page number is at index 0.
        UniqueName = ((string)(results[1]));
        return ((int)(results[0]));
    }

    /// <remarks/>
    [SoapHeaderAttribute("ExecutionHeaderValue")]
    [SoapDocumentMethodAttribute(ActionPrefix + "NavigateDocumentMap", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("PageNumber")]
    public int NavigateDocumentMap(string DocMapID) {
        object[] results = this.Invoke("NavigateDocumentMap", new object[] { DocMapID });
        return ((int)(results[0]));
    }

    /// <remarks/>
    [SoapHeaderAttribute("ExecutionHeaderValue")]
    [SoapDocumentMethodAttribute(ActionPrefix + "Sort", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("PageNumber")]
    public int Sort(string SortItem, SortDirectionEnum Direction, bool Clear, out string ReportItem, out int NumPages) {
        object[] results = this.Invoke("Sort", new object[] { SortItem, Direction, Clear });
        // The out values come back in declared order: 1 ReportItem, 2 NumPages. Index 0 holds the
        // page number that is returned.
        ReportItem = ((string)(results[1]));
        NumPages = ((int)(results[2]));
        return ((int)(results[0]));
    }

    /// <remarks/>
    [SoapHeaderAttribute("ExecutionHeaderValue")]
    [SoapDocumentMethodAttribute(ActionPrefix + "ToggleItem", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("Found")]
    public bool ToggleItem(string ToggleID) {
        object[] results = this.Invoke("ToggleItem", new object[] { ToggleID });
        return ((bool)(results[0]));
    }
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
[XmlRootAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices", IsNullable=false)]
public partial class ExecutionHeader : SoapHeader {
    /// <remarks/>
    public string ExecutionID;
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
[XmlIncludeAttribute(typeof(ExecutionInfo2))]
public partial class ExecutionInfo {
    /// <remarks/>
    public bool HasSnapshot;
    /// <remarks/>
    public bool NeedsProcessing;
    /// <remarks/>
    public bool AllowQueryExecution;
    /// <remarks/>
    public bool CredentialsRequired;
    /// <remarks/>
    public bool ParametersRequired;
    /// <remarks/>
    public DateTime ExpirationDateTime;
    /// <remarks/>
    public DateTime ExecutionDateTime;
    /// <remarks/>
    public int NumPages;
    /// <remarks/>
    public ReportParameter[] Parameters;
    /// <remarks/>
    public DataSourcePrompt[] DataSourcePrompts;
    /// <remarks/>
    public bool HasDocumentMap;
    /// <remarks/>
    public string ExecutionID;
    /// <remarks/>
    public string ReportPath;
    /// <remarks/>
    public string HistoryID;
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
public partial class ExecutionInfo2 : ExecutionInfo {
    /// <remarks/>
    public string PageCountMode;
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
public partial class ReportParameter {
    /// <remarks/>
    public string Name;
    /// <remarks/>
    public ParameterTypeEnum Type;
    /// <remarks/>
    public bool Nullable;
    /// <remarks/>
    public bool AllowBlank;
    /// <remarks/>
    public bool MultiValue;
    /// <remarks/>
    public bool QueryParameter;
    /// <remarks/>
    public string Prompt;
    /// <remarks/>
    public bool PromptUser;
    /// <remarks/>
    [XmlArrayItemAttribute("Dependency")]
    public string[] Dependencies;
    /// <remarks/>
    public bool ValidValuesQueryBased;
    /// <remarks/>
    public ValidValue[] ValidValues;
    /// <remarks/>
    public bool DefaultValuesQueryBased;
    /// <remarks/>
    [XmlArrayItemAttribute("Value")]
    public string[] DefaultValues;
    /// <remarks/>
    public ParameterStateEnum State;
    /// <remarks/>
    public string ErrorMessage;
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
public partial class ValidValue {
    /// <remarks/>
    public string Label;
    /// <remarks/>
    public string Value;
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
public partial class DataSourcePrompt {
    /// <remarks/>
    public string Name;
    /// <remarks/>
    public string DataSourceID;
    /// <remarks/>
    public string Prompt;
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
public partial class DataSourceCredentials {
    /// <remarks/>
    public string DataSourceName;
    /// <remarks/>
    public string UserName;
    /// <remarks/>
    public string Password;
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
public partial class ParameterValue {
    /// <remarks/>
    public string Name;
    /// <remarks/>
    public string Value;
    /// <remarks/>
    public string Label;
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
public partial class Warning {
    /// <remarks/>
    public string Code;
    /// <remarks/>
    public string Severity;
    /// <remarks/>
    public string ObjectName;
    /// <remarks/>
    public string ObjectType;
    /// <remarks/>
    public string Message;
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
public partial class Extension {
    /// <remarks/>
    public ExtensionTypeEnum ExtensionType;
    /// <remarks/>
    public string Name;
    /// <remarks/>
    public string LocalizedName;
    /// <remarks/>
    public bool Visible;
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
public partial class DocumentMapNode {
    /// <remarks/>
    public string Label;
    /// <remarks/>
    public string UniqueName;
    /// <remarks/>
    public DocumentMapNode[] Children;
}
}
