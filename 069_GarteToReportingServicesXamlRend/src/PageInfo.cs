using Microsoft.ReportingServices.OnDemandReportRendering;

namespace GarteTo.ReportingServices.XamlRendering
{
	/// <summary>
	/// The page being written.
	/// </summary>
	public class PageInfo
	{
		/// <param name="pageIndex">The page, from 0.</param>
		/// <param name="offset">Where the page starts in the container's items (their Top is measured from the container's top).</param>
		/// <param name="canBreak">Whether the container's items go on to the following pages; a rectangle keeps its items together.</param>
		public PageInfo(int pageIndex, ReportSize offset, bool canBreak)
		{
			PageIndex = pageIndex;
			Offset = offset;
			CanBreak = canBreak;
		}

		public int PageIndex { get; private set; }

		public ReportSize Offset { get; private set; }

		public bool CanBreak { get; private set; }
	}
}
