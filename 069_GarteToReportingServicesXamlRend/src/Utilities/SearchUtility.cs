using Microsoft.ReportingServices.OnDemandReportRendering;

namespace GarteTo.ReportingServices.XamlRendering.Utilities
{
	/// <summary>
	/// Finds report items of a report.
	/// </summary>
	public class SearchUtility
	{
		/// <summary>
		/// The item of the body, or of a rectangle in it, whose name or unique name is given; null when none is.
		/// </summary>
		public ReportItem FindElement(string name, Report report)
		{
			return FindElement(name, report.Body.ReportItemCollection);
		}

		private ReportItem FindElement(string name, ReportItemCollection items)
		{
			foreach (ReportItem item in items)
			{
				if (item.Name == name || item.Instance.UniqueName == name)
				{
					return item;
				}
				Rectangle rectangle = item as Rectangle;
				ReportItem found = rectangle == null ? null : FindElement(name, rectangle.ReportItemCollection);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
