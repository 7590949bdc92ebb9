using System;
using System.Collections.Generic;

#if SILVERLIGHT
using GarteTo.ReportingServices.Viewer.Client.ReportService;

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
