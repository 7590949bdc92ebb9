using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.ReportingServices.Viewer.WinRT.Model
{
	/// <summary>
	/// Everything a request may need to rebuild an execution: report, history, languages,
	/// credentials, parameter values and rendering settings.
	/// </summary>
	public class FullRequestParameters
	{
		public string ReportName { get; set; }
		public string HistoryId { get; set; }
		public string AcceptLanguage { get; set; }
		public string UserLanguage { get; set; }
		public string ParametersLanguage { get; set; }
		public string Culture { get; set; }
		public string XamlTargetClient { get; set; }
		public int XDpi { get; set; }
		public int YDpi { get; set; }
		public ReportDataSourceCredential[] DataSourceCredentials { get; set; }
		public ReportParameterValue[] ReportParameterValues { get; set; }
	}
}
