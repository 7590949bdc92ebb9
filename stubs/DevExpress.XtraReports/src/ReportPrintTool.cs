// Stand-in for DevExpress.XtraReports.UI.ReportPrintTool (DevExpress XtraReports, not served by any
// registry). It refuses to print, as no XtraReports document is ever rendered.
using System;

namespace DevExpress.XtraReports.UI
{
	/// <summary>
	/// Stands in for the XtraReports print tool; printing is refused.
	/// </summary>
	public class ReportPrintTool
	{
		private XtraReport report;

		public ReportPrintTool(XtraReport report, bool createDocument)
		{
			this.report = report;
		}

		/// <summary>
		/// Refuses: printing needs the XtraReports engine.
		/// </summary>
		public void Print(string printerName)
		{
			throw new NotSupportedException("XtraReports is not available: this stand-in does not print to " + printerName + ".");
		}
	}
}
