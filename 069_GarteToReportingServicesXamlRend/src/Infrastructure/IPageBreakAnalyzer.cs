/*
 * Declares a contract that maps a rendering-model PageBreak to a PageBreakLocation value.
 */
using Microsoft.ReportingServices.OnDemandReportRendering;

namespace GarteTo.ReportingServices.XamlRendering.Infrastructure
{
    public interface IPageBreakAnalyzer
    {
        PageBreakLocation Analyze(PageBreak pageBreak);
    }
}
