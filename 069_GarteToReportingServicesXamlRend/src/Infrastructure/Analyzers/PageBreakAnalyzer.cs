using Microsoft.ReportingServices.OnDemandReportRendering;

namespace GarteTo.ReportingServices.XamlRendering.Infrastructure.Analyzers
{
	/// <summary>
	/// Analyzes page breaks with the analyzer registered in <see cref="XamlRendering.Analyzers"/>.
	/// </summary>
	public static class PageBreakAnalyzer
	{
		/// <summary>
		/// Maps a report page break to the location where the rendered page splits.
		/// </summary>
		public static PageBreakLocation Analyze(PageBreak pageBreak)
		{
			return XamlRendering.Analyzers.PageBreak.Analyze(pageBreak);
		}
	}
}
