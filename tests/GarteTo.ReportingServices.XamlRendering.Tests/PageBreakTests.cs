using GarteTo.ReportingServices.XamlRendering.Infrastructure.Analyzers;
using GarteTo.ReportingServices.XamlRendering.R2;
using Microsoft.ReportingServices.OnDemandReportRendering;
using Xunit;

namespace GarteTo.ReportingServices.XamlRendering.Tests
{
	public class PageBreakTests
	{
		static PageBreak Break(PageBreakLocation location, bool? disabled)
		{
			// A null disabled value leaves the break without a Disabled property.
			return new PageBreak { BreakLocation = location, Disabled = disabled == null ? null : new ReportBoolProperty(disabled.Value) };
		}

		[Fact]
		public void ManagerRegistersAnalyzerThatPassesEnabledBreaks()
		{
			// Init registers the analyzer that PageBreakAnalyzer.Analyze calls, so each test runs
			// it first.
			new RenderingExtensionManager().Init();
			Assert.Equal(PageBreakLocation.End, PageBreakAnalyzer.Analyze(Break(PageBreakLocation.End, false)));
		}

		[Fact]
		public void MissingOrDisabledBreaksGiveNone()
		{
			new RenderingExtensionManager().Init();
			Assert.Equal(PageBreakLocation.None, PageBreakAnalyzer.Analyze(null));
			// A break without a Disabled property counts as no break.
			Assert.Equal(PageBreakLocation.None, PageBreakAnalyzer.Analyze(Break(PageBreakLocation.Start, null)));
			Assert.Equal(PageBreakLocation.None, PageBreakAnalyzer.Analyze(Break(PageBreakLocation.Start, true)));
		}
	}
}
