/*
 * Supplies, through one method, the URL string of the report service.
 */
namespace GarteTo.Reporting.WebViewer.Server
{
	internal interface IServiceUrlResolver
	{
		string GetReportServiceUrl();
	}
}
