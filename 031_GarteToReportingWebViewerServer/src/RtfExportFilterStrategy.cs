/*
 * Export strategy that simply installs a default RtfExportFilter as exportFilter.
 */
using System.ServiceModel.Web;
using GarteTo.Reporting.Export.Rtf;

namespace GarteTo.Reporting.WebViewer.Server
{
	internal class RtfExportFilterStrategy : BaseExportFilterStrategy
	{
		public RtfExportFilterStrategy()
		{
			exportFilter = new RtfExportFilter();
		}
	}
}
