/*
 * Maps a page break to its location, returning None when the break is absent, its Disabled value
 * is unset, or it is disabled.
 */
using Microsoft.ReportingServices.OnDemandReportRendering;

namespace GarteTo.ReportingServices.XamlRendering.Infrastructure
{
    internal class R2PageBreakAnalyzer : IPageBreakAnalyzer
    {
        public PageBreakLocation Analyze(PageBreak pageBreak)
        {
            if (pageBreak == null || pageBreak.Disabled == null || pageBreak.Disabled.Value)
                return PageBreakLocation.None;
            return pageBreak.BreakLocation;
        }
    }
}
