using System;
using System.Collections.Generic;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class ParameterVisibilityChangingEventArgs : EventArgs
    {
        /// <summary>
        /// List of report parameters that accompanies a parameter visibility change.
        /// </summary>
        public List<ReportService.ReportParameter> ParametersCollection { get; set; }
    }
}
