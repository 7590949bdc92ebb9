/*
 * Bundle of report name, history ID, parameters, service URL and drill-through flag, which callers
 * can read but not reassign.
 */
using System.Collections.Generic;

namespace GarteTo.ReportingServices.Viewer.WPF
{
	internal class LoadReportParameters
	{
		public LoadReportParameters(string reportName, string historyID, List<Parameter> parameters, string serviceUrl, bool isDrillThru)
		{
			ReportName = reportName;
			HistoryID = historyID;
			// The list reference is stored as given, so later changes the caller makes to it show
			// through.
			Parameters = parameters;
			ServiceUrl = serviceUrl;
			IsDrillThroug = isDrillThru;
		}

		public string ReportName
		{
			get;
			private set;
		}

		public string HistoryID
		{
			get;
			private set;
		}

		public List<Parameter> Parameters
		{
			get;
			private set;
		}

		public string ServiceUrl
		{
			get;
			private set;
		}

		public bool IsDrillThroug
		{
			get;
			private set;
		}
	}
}
