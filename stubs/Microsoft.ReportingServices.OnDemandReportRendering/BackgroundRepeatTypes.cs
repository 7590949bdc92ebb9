// Stand-in for the background image repeat setting of the Reporting Services report object model
// (Microsoft.ReportingServices.OnDemandReportRendering).
namespace Microsoft.ReportingServices.OnDemandReportRendering
{
	/// <summary>
	/// How a background image fills its item.
	/// </summary>
	public enum BackgroundRepeatTypes
	{
		Repeat,
		Clip,
		RepeatX,
		RepeatY,
		Fit
	}
}
