/*
 * Response wrapping ReportParametersModel, which holds the list of a report's parameters,
 * alongside the inherited Error.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class LoadReportParametersResponse : BaseResponseModel
    {
        /// <summary>Report Parameters</summary>
        [PreserveCase]
        public ReportParametersModel Result;
    }
}
