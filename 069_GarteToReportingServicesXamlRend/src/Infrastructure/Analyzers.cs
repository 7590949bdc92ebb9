using GarteTo.ReportingServices.XamlRendering.Infrastructure;

namespace GarteTo.ReportingServices.XamlRendering
{
	/// <summary>
	/// Holds the analyzers that the extension manager of the server version registers.
	/// </summary>
	public static class Analyzers
	{
		/// <summary>
		/// The registered page break analyzer.
		/// </summary>
		public static IPageBreakAnalyzer PageBreak { get; private set; }

		/// <summary>
		/// Registers the page break analyzer used by all adapters.
		/// </summary>
		public static void SetPageBreakAnalyzer(IPageBreakAnalyzer analyzer)
		{
			PageBreak = analyzer;
		}
	}
}
