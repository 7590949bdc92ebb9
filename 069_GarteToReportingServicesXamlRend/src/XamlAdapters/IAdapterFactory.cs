using Microsoft.ReportingServices.OnDemandReportRendering;

namespace GarteTo.ReportingServices.XamlRendering.XamlAdapters
{
	/// <summary>
	/// Makes the adapter of a report item.
	/// </summary>
	public interface IAdapterFactory
	{
		ReportItemAdapter CreateReportItemAdapter(ReportItem item);
	}
}
