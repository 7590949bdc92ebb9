using System;

#if SILVERLIGHT
using GarteTo.ReportingServices.Viewer.Client.Model;

namespace GarteTo.ReportingServices.Viewer.Client
#else
using GarteTo.ReportingServices.Viewer.WPF.Model;

namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
    /// <summary>
    /// Raised with the accepted parameter values before they are sent. A handler may change them, cancel
    /// the render, and with it ask for the parameters panel again.
    /// </summary>
    public class ParametersProcessingEventArgs : EventArgs
    {
        public ReportParameterValueList Collection { get; set; }

        public bool CancelRender { get; set; }

        public bool ShowParametersPanel { get; set; }
    }
}
