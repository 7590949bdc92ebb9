using System.Threading.Tasks;
using GarteTo.ReportingServices.Viewer.WinRT.Model;
using GarteTo.ReportingServices.Viewer.WinRT.SSRS;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.ReportingServices.Viewer.WinRT.Internal
{
	/// <summary>
	/// Report calls answered on the device from a report server's results.
	/// </summary>
	internal interface IReportService
	{
		Task<ExportsEnum[]> ListExportsFormatsAsync();

		Task<ReportExecutionInfo> LoadReportAsync(string report, string historyID, string userLanguage);

		Task<string> RenderAsync(string id, string culture, string userLanguage, int xDpi, int yDpi);

		Task<DocumentInfo> GetDocumentInfoAsync(string id, string userLanguage);

		Task<PageInfo> GetPageInfoAsync(string id, string userLanguage, int pageNumber);

		Task<ExportResult> ExportToStream(ReportExecutionInfo executionInfo, string format);

		Task<ReportExecutionInfo> SetDataSourcesCredentialsAsync(string id, DataSourceCredentials[] credentials);

		Task<ReportExecutionInfo> SetParametersAsync(string id, string userLanguage, ReportParameterValue[] paramatersValues, string parametersLanguage);

		Task<ReportExecutionInfo> LoadDrillthroughTargetAsync(string id, string DrillthroughID);

		Task<bool> ToggleItemAsync(string id, string elementId);

		/// <summary>
		/// Takes the SSRS sort direction, not the model enum the transport uses. It returns the
		/// service's int, where the transport's SortAsync returns no value.
		/// </summary>
		Task<int> SortAsync(string id, string elementId, SSRS.SortDirectionEnum sortDirection);

		Task<byte[]> GetImageStreamAsync(string id, string resourceId);

		/// <summary>
		/// The page number comes before the ID here, the reverse of GetPageInfoAsync and the other
		/// methods.
		/// </summary>
		Task<ThumbnailInfo> GetPageThumbnail(int pageNumber, string id);

		Task<SearchResult> Find(ReportExecutionInfo executionInfo, string userLanguage, FindOptions options);

		Task LogonUserAsync(string userName, string password, string authority);

		Task LogoffAsync();
	}
}
