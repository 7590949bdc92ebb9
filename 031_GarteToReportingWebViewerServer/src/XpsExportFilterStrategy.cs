/*
 * Export strategy that simply installs a default XpsExportFilter as exportFilter.
 */
using System.ServiceModel.Web;
using GarteTo.Reporting.Export.Xps;

namespace GarteTo.Reporting.WebViewer.Server
{
	internal class XpsExportFilterStrategy : BaseExportFilterStrategy
	{
		public XpsExportFilterStrategy()
		{
			exportFilter = new XpsExportFilter();
		}
	}
}
