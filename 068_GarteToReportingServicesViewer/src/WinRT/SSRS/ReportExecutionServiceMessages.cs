using System.ServiceModel;
using System.Xml.Serialization;

namespace GarteTo.ReportingServices.Viewer.WinRT.SSRS
{
	/// <summary>
	/// Each message is wrapped in an element named after the operation in the service namespace;
	/// these wrapper names are what the server matches on.
	/// </summary>
	[MessageContract(WrapperName = "ListRenderingExtensions", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class ListRenderingExtensionsRequest
	{
	}

	[MessageContract(WrapperName = "ListRenderingExtensionsResponse", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class ListRenderingExtensionsResponse
	{
		/// <summary>
		/// Order fixes the sequence of body elements, and document/literal messages are read in the
		/// server's element order.
		/// </summary>
		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 0)]
		[XmlArrayItem("Extension")]
		public Extension[] Extensions;
	}

	[MessageContract(WrapperName = "LoadReport", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class LoadReportRequest
	{
		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 0)]
		public string Report;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 1)]
		public string HistoryID;
	}

	[MessageContract(WrapperName = "LoadReportResponse", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class LoadReportResponse
	{
		/// <summary>
		/// The execution header travels as a SOAP header, not in the body; the client reads it from
		/// here after LoadReport.
		/// </summary>
		[MessageHeader(Namespace = ReportExecutionServiceSoap.Namespace)]
		public ExecutionHeader ExecutionHeader;

		/// <summary>
		/// With no Name given, the field name is the element name, so renaming this lowercase field
		/// changes the XML it reads.
		/// </summary>
		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 0)]
		public ExecutionInfo executionInfo;
	}

	[MessageContract(WrapperName = "LoadDrillthroughTarget2", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class LoadDrillthroughTarget2Request
	{
		[MessageHeader(Namespace = ReportExecutionServiceSoap.Namespace)]
		public ExecutionHeader ExecutionHeader;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 0)]
		public string DrillthroughID;
	}

	[MessageContract(WrapperName = "LoadDrillthroughTarget2Response", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class LoadDrillthroughTarget2Response
	{
		[MessageHeader(Namespace = ReportExecutionServiceSoap.Namespace)]
		public ExecutionHeader ExecutionHeader;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 0)]
		public ExecutionInfo2 ExecutionInfo;
	}

	[MessageContract(WrapperName = "Render", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class RenderRequest
	{
		[MessageHeader(Namespace = ReportExecutionServiceSoap.Namespace)]
		public ExecutionHeader ExecutionHeader;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 0)]
		public string Format;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 1)]
		public string DeviceInfo;

		/// <summary>
		/// Callers may create the request empty and fill Format and DeviceInfo later.
		/// </summary>
		public RenderRequest()
		{
		}

		public RenderRequest(string format, string deviceInfo)
		{
			Format = format;
			DeviceInfo = deviceInfo;
		}
	}

	[MessageContract(WrapperName = "RenderResponse", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class RenderResponse
	{
		/// <summary>
		/// The rendered output arrives base64-encoded in the XML and is decoded into these bytes.
		/// </summary>
		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 0)]
		[XmlElement(DataType = "base64Binary")]
		public byte[] Result;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 1)]
		public string Extension;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 2)]
		public string MimeType;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 3)]
		public string Encoding;

		/// <summary>
		/// Each stream ID is its own StreamId element inside the array element.
		/// </summary>
		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 4)]
		[XmlArrayItem("StreamId")]
		public string[] StreamIds;
	}

	[MessageContract(WrapperName = "SetExecutionCredentials", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class SetExecutionCredentialsRequest
	{
		[MessageHeader(Namespace = ReportExecutionServiceSoap.Namespace)]
		public ExecutionHeader ExecutionHeader;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 0)]
		public DataSourceCredentials[] Credentials;
	}

	[MessageContract(WrapperName = "SetExecutionCredentialsResponse", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class SetExecutionCredentialsResponse
	{
		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 0)]
		public ExecutionInfo executionInfo;
	}

	[MessageContract(WrapperName = "SetExecutionParameters", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class SetExecutionParametersRequest
	{
		[MessageHeader(Namespace = ReportExecutionServiceSoap.Namespace)]
		public ExecutionHeader ExecutionHeader;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 0)]
		public ParameterValue[] Parameters;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 1)]
		public string ParameterLanguage;
	}

	[MessageContract(WrapperName = "SetExecutionParametersResponse", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class SetExecutionParametersResponse
	{
		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 0)]
		public ExecutionInfo executionInfo;
	}

	[MessageContract(WrapperName = "ToggleItem", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class ToggleItemRequest
	{
		[MessageHeader(Namespace = ReportExecutionServiceSoap.Namespace)]
		public ExecutionHeader ExecutionHeader;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 0)]
		public string ToggleID;
	}

	[MessageContract(WrapperName = "ToggleItemResponse", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class ToggleItemResponse
	{
		/// <summary>
		/// Whether the server found the toggle item for the ID sent.
		/// </summary>
		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 0)]
		public bool Found;
	}

	[MessageContract(WrapperName = "Sort", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class SortRequest
	{
		[MessageHeader(Namespace = ReportExecutionServiceSoap.Namespace)]
		public ExecutionHeader ExecutionHeader;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 0)]
		public string SortItem;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 1)]
		public SortDirectionEnum Direction;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 2)]
		public bool Clear;
	}

	/// <summary>
	/// The first body element is named SortResult on the wire, though the field is PageNumber.
	/// </summary>
	[MessageContract(WrapperName = "SortResponse", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class SortResponse
	{
		/// <summary>
		/// Page on which the sorted item now stands.
		/// </summary>
		[MessageBodyMember(Name = "SortResult", Namespace = ReportExecutionServiceSoap.Namespace, Order = 0)]
		public int PageNumber;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 1)]
		public string ReportItem;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 2)]
		public int NumPages;
	}

	[MessageContract(WrapperName = "LogonUser", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class LogonUserRequest
	{
		/// <summary>
		/// The lowercase field names give the element names userName, password and authority;
		/// renaming a field changes the message.
		/// </summary>
		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 0)]
		public string userName;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 1)]
		public string password;

		[MessageBodyMember(Namespace = ReportExecutionServiceSoap.Namespace, Order = 2)]
		public string authority;
	}

	/// <summary>
	/// Empty reply: the task completes once the server answers, with nothing to read.
	/// </summary>
	[MessageContract(WrapperName = "LogonUserResponse", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class LogonUserResponse
	{
	}

	[MessageContract(WrapperName = "Logoff", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class LogoffRequest
	{
	}

	[MessageContract(WrapperName = "LogoffResponse", WrapperNamespace = ReportExecutionServiceSoap.Namespace, IsWrapped = true)]
	public class LogoffResponse
	{
	}
}
