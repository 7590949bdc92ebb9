/*
 * Bundles the inputs of one report load: the report name, a history ID, the parameter values, the
 * service URL and a drill-through flag. Only the constructor can set them.
 */
using System.Collections.Generic;

namespace GarteTo.ReportingServices.Viewer.Client
{
    class LoadReportParameters
    {
        public LoadReportParameters(string reportName, string historyID, List<Parameter> parameters, string serviceUrl, bool isDrillThru)
        {
            this.ReportName = reportName;
            this.HistoryID = historyID;
            // The caller's list reference is kept as is, so later changes the caller makes to that
            // list are seen here.
            this.Parameters = parameters;
            this.ServiceUrl = serviceUrl;
            this.IsDrillThroug = isDrillThru;
        }

        public string ReportName { get; private set; }
        public string HistoryID { get; private set; }
        public List<Parameter> Parameters { get; private set; }
        public string ServiceUrl { get; private set; }
        public bool IsDrillThroug { get; private set; }
    }
}
