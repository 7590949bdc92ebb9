/*
 * Holds the list of a report's parameters returned in LoadReportParametersResponse.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class ReportParametersModel
    {
        [PreserveCase]
        public List<ParameterModel> ReportParameters;
    }
}
