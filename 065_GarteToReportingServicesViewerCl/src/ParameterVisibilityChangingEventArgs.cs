using System;
using System.Collections.Generic;

#if SILVERLIGHT
// The Silverlight viewer's parameters panel shows the parameters parsed in the report's culture.
using ReportParameter = GarteTo.ReportingServices.Viewer.Client.Model.StoredReportParameter;

namespace GarteTo.ReportingServices.Viewer.Client
#else
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
    public class ParameterVisibilityChangingEventArgs : EventArgs
    {
        /// <summary>
        /// List of report parameters that accompanies a parameter visibility change.
        /// </summary>
        public List<ReportParameter> ParametersCollection { get; set; }
    }
}
