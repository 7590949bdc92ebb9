using Microsoft.ReportingServices.OnDemandReportRendering;

namespace GarteTo.ReportingServices.XamlRendering
{
	/// <summary>
	/// Where the adapters write: the report, the page and the position of the container on it.
	/// </summary>
	public class Context
	{
		public Context(Report report)
		{
			Report = report;
		}

		/// <summary>
		/// The context of the same report for another page or container.
		/// </summary>
		public Context(Context context, PageInfo pageInfo, CellInfo positionInContainer)
		{
			Report = context.Report;
			PageInfo = pageInfo;
			PositionInContainer = positionInContainer;
		}

		public Report Report { get; private set; }

		public PageInfo PageInfo { get; private set; }

		/// <summary>
		/// The container's top left corner on the page model, in pixels.
		/// </summary>
		public CellInfo PositionInContainer { get; private set; }
	}
}
