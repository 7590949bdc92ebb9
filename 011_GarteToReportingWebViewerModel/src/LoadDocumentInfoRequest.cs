/*
 * Request to load a document: the report name inherited from LoadReportParametersRequest plus a
 * list of parameter values.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class LoadDocumentInfoRequest : LoadReportParametersRequest
    {
        [PreserveCase]
        public List<ParameterModel> Parameters;
    }
}
