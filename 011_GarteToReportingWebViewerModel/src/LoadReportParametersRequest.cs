/*
 * Asks for a report's parameters by name; LoadDocumentInfoRequest extends it with parameter
 * values.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class LoadReportParametersRequest
    {
        [PreserveCase]
        public string ReportName;
    }
}
