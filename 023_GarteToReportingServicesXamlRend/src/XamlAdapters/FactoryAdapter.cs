/*
 * Picks an adapter for a report item: Map items get a new MapAdapter, and every other item,
 * including null, gets a NullXamlAdapter.
 */
using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.XamlRendering.XamlAdapters;

namespace GarteTo.ReportingServices.XamlRendering.XamlAdapters
{
    public class FactoryAdapter : IAdapterFactory
    {
        public ReportItemAdapter CreateReportItemAdapter(ReportItem item)
        {
            if (item is Map)
            {
                return new MapAdapter();
            }
            return new NullXamlAdapter();
        }
    }
}
