// Stand-in for the page-break part of the Reporting Services report object model
// (Microsoft.ReportingServices.OnDemandReportRendering), which the report server hands to a
// rendering extension. Plain data classes that a test or an example host fills.
namespace Microsoft.ReportingServices.OnDemandReportRendering
{
	/// <summary>
	/// Where a page break falls around a report item.
	/// </summary>
	public enum PageBreakLocation
	{
		None,
		Start,
		End,
		StartAndEnd,
		Between
	}

	/// <summary>
	/// A boolean report property: a constant value.
	/// </summary>
	public class ReportBoolProperty
	{
		public ReportBoolProperty(bool value)
		{
			Value = value;
		}

		public bool Value { get; set; }
	}

	/// <summary>
	/// The page break of a report item or group.
	/// </summary>
	public class PageBreak
	{
		public PageBreakLocation BreakLocation { get; set; }

		public ReportBoolProperty Disabled { get; set; }
	}
}
