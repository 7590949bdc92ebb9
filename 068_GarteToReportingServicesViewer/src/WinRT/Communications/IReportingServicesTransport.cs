using System.Collections.Generic;
using System.Threading.Tasks;
using GarteTo.ReportingServices.Viewer.WinRT.Model;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.ReportingServices.Viewer.WinRT.Communications
{
	/// <summary>
	/// The calls a document manager makes to the report server, whatever way they travel.
	/// </summary>
	public interface IReportingServicesTransport
	{
		void SetCredentials(string userName, string password);

		/// <summary>
		/// FullRequestParameters bundles culture, user and parameter languages, DPI, data-source
		/// credentials and parameter values, so every call that can change the rendered output
		/// takes the whole set.
		/// </summary>
		Task<DocumentInfo> GetDocumentInfoAsync(string executionID, FullRequestParameters parameters);

		Task<byte[]> GetImageAsync(string documentID, string resourceID);

		Task<PageInfo> GetPageInfoAsync(string executionID, int pageNumber, FullRequestParameters parameters);

		/// <summary>
		/// Unlike page info, a thumbnail request takes only a language, not the full request
		/// parameters.
		/// </summary>
		Task<ThumbnailInfo> GetPageThumbnailAsync(string executionID, int pageNumber, string userLanguage);

		/// <summary>
		/// The wire thumbnail size holds int Width and Height, so these doubles have to become
		/// whole numbers before sending.
		/// </summary>
		Task<ICollection<ExportFilter>> GetCustomExportFiltersAsync(Size<double> thumbnailSize);

		Task<ReportExecutionInfo> LoadReportAsync(string reportName, string historyID, string userLanguage);

		Task<ReportExecutionInfo> LoadDrillthroughTargetAsync(string executionID, string drillThroughID, FullRequestParameters parameters);

		Task<ReportExecutionInfo> SetParametersAsync(string executionID, FullRequestParameters parameters);

		Task<ReportExecutionInfo> SetDataSourcesCredentialsAsync(string executionID, FullRequestParameters parameters);

		Task<bool> ToggleItemAsync(string executionID, string toggleItemID);

		Task SortAsync(string executionID, string elementID, SortDirectionEnum direction);

		Task<string> RenderAsync(string executionID, FullRequestParameters parameters);

		Task<ICollection<ExportsEnum>> ListExportsFormatsAsync();

		Task<ExportResult> ExportToStream(ReportExecutionInfo executionInfo, string format);

		Task<SearchResult> FindAsync(ReportExecutionInfo executionInfo, string userLanguage, FindOptions options);

		Task LogoffAsync();

		Task LogonUserAsync(string userName, string password, string authority);
	}
}
