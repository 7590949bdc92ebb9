using GarteTo.Reporting.Components;

namespace GarteTo.Examples.RSS.Core
{
	/// <summary>
	/// A sample shown by the samples center: a control holding a report and its data.
	/// </summary>
	public interface IReportControl
	{
		/// <summary>
		/// Gets the slot the sample's viewer shows; the samples center renders it.
		/// </summary>
		ReportSlot GetReportSlot();

		/// <summary>
		/// Fills the sample's data sources; called before the report is rendered.
		/// </summary>
		void PrepareData();
	}
}
