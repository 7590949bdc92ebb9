using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace GarteTo.ReportingServices.Viewer.WinRT.SSRS
{
	/// <summary>
	/// The calls of the report server's execution web service (ReportExecution2005.asmx) that the
	/// viewer makes.
	/// </summary>
	[ServiceContract(Namespace = ReportExecutionServiceSoap.Namespace, ConfigurationName = "SSRS.ReportExecutionServiceSoap")]
	[XmlSerializerFormat(Style = OperationFormatStyle.Document, Use = OperationFormatUse.Literal)]
	public interface ReportExecutionServiceSoap
	{
		/// <summary>
		/// Every SOAP action, message wrapper and header in these files takes this namespace, so a
		/// change here breaks every call against the server.
		/// </summary>
		const string Namespace = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices";

		/// <summary>
		/// ReplyAction "*" accepts the reply whatever action it carries.
		/// </summary>
		[OperationContract(Action = Namespace + "/ListRenderingExtensions", ReplyAction = "*")]
		Task<ListRenderingExtensionsResponse> ListRenderingExtensionsAsync(ListRenderingExtensionsRequest request);

		[OperationContract(Action = Namespace + "/LoadReport", ReplyAction = "*")]
		Task<LoadReportResponse> LoadReportAsync(LoadReportRequest request);

		[OperationContract(Action = Namespace + "/LoadDrillthroughTarget2", ReplyAction = "*")]
		Task<LoadDrillthroughTarget2Response> LoadDrillthroughTarget2Async(LoadDrillthroughTarget2Request request);

		[OperationContract(Action = Namespace + "/Render", ReplyAction = "*")]
		Task<RenderResponse> RenderAsync(RenderRequest request);

		[OperationContract(Action = Namespace + "/SetExecutionCredentials", ReplyAction = "*")]
		Task<SetExecutionCredentialsResponse> SetExecutionCredentialsAsync(SetExecutionCredentialsRequest request);

		[OperationContract(Action = Namespace + "/SetExecutionParameters", ReplyAction = "*")]
		Task<SetExecutionParametersResponse> SetExecutionParametersAsync(SetExecutionParametersRequest request);

		[OperationContract(Action = Namespace + "/ToggleItem", ReplyAction = "*")]
		Task<ToggleItemResponse> ToggleItemAsync(ToggleItemRequest request);

		[OperationContract(Action = Namespace + "/Sort", ReplyAction = "*")]
		Task<SortResponse> SortAsync(SortRequest request);

		[OperationContract(Action = Namespace + "/LogonUser", ReplyAction = "*")]
		Task<LogonUserResponse> LogonUserAsync(LogonUserRequest request);

		[OperationContract(Action = Namespace + "/Logoff", ReplyAction = "*")]
		Task<LogoffResponse> LogoffAsync(LogoffRequest request);
	}

	/// <summary>
	/// Client of the report server's execution web service. The execution header set on it goes
	/// with every call that works on an execution.
	/// </summary>
	public class ReportExecutionServiceSoapClient : ClientBase<ReportExecutionServiceSoap>
	{
		/// <summary>
		/// Endpoint and binding are expected to be replaced before the first call.
		/// </summary>
		public ReportExecutionServiceSoapClient()
			: base(new BasicHttpBinding(), new EndpointAddress("http://localhost/ReportServer/ReportExecution2005.asmx"))
		{
		}

		public ReportExecutionServiceSoapClient(Binding binding, EndpointAddress remoteAddress)
			: base(binding, remoteAddress)
		{
		}

		/// <summary>
		/// Header of the current execution; LoadReport and LoadDrillthroughTarget2 replace it with
		/// the one the server returns.
		/// </summary>
		public ExecutionHeader ExecutionHeaderValue { get; set; }

		/// <summary>
		/// This call sends no execution header, so it works before any report is loaded.
		/// </summary>
		public async Task<Extension[]> ListRenderingExtensionsAsync()
		{
			var response = await Channel.ListRenderingExtensionsAsync(new ListRenderingExtensionsRequest());
			return response.Extensions;
		}

		public async Task<ExecutionInfo> LoadReportAsync(string report, string historyID)
		{
			var response = await Channel.LoadReportAsync(new LoadReportRequest { Report = report, HistoryID = historyID });
			// A response header replaces the stored one only when present, so a reply without one
			// leaves the earlier execution current.
			if (response.ExecutionHeader != null)
			{
				ExecutionHeaderValue = response.ExecutionHeader;
			}
			return response.executionInfo;
		}

		public async Task<ExecutionInfo2> LoadDrillthroughTarget2Async(string drillthroughID)
		{
			// Sends the current execution's header; a returned header then replaces it, so later
			// calls work on the drillthrough target's execution.
			var response = await Channel.LoadDrillthroughTarget2Async(new LoadDrillthroughTarget2Request { ExecutionHeader = ExecutionHeaderValue, DrillthroughID = drillthroughID });
			if (response.ExecutionHeader != null)
			{
				ExecutionHeaderValue = response.ExecutionHeader;
			}
			return response.ExecutionInfo;
		}

		public Task<RenderResponse> RenderAsync(RenderRequest request)
		{
			// Overwrites whatever header the caller put on the request.
			request.ExecutionHeader = ExecutionHeaderValue;
			return Channel.RenderAsync(request);
		}

		public async Task<ExecutionInfo> SetExecutionCredentialsAsync(DataSourceCredentials[] credentials)
		{
			var response = await Channel.SetExecutionCredentialsAsync(new SetExecutionCredentialsRequest { ExecutionHeader = ExecutionHeaderValue, Credentials = credentials });
			return response.executionInfo;
		}

		public async Task<ExecutionInfo> SetExecutionParametersAsync(ParameterValue[] parameters, string parameterLanguage)
		{
			var response = await Channel.SetExecutionParametersAsync(new SetExecutionParametersRequest { ExecutionHeader = ExecutionHeaderValue, Parameters = parameters, ParameterLanguage = parameterLanguage });
			return response.executionInfo;
		}

		public async Task<bool> ToggleItemAsync(string toggleID)
		{
			var response = await Channel.ToggleItemAsync(new ToggleItemRequest { ExecutionHeader = ExecutionHeaderValue, ToggleID = toggleID });
			return response.Found;
		}

		public Task<SortResponse> SortAsync(SortRequest request)
		{
			// As with Render, the caller's request is changed in place to carry the current
			// header.
			request.ExecutionHeader = ExecutionHeaderValue;
			return Channel.SortAsync(request);
		}

		/// <summary>
		/// LogonUser and Logoff carry no execution header.
		/// </summary>
		public Task LogonUserAsync(string userName, string password, string authority)
		{
			return Channel.LogonUserAsync(new LogonUserRequest { userName = userName, password = password, authority = authority });
		}

		public Task LogoffAsync()
		{
			return Channel.LogoffAsync(new LogoffRequest());
		}
	}
}
