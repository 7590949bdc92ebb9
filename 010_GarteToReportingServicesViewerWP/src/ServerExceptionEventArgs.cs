/*
 * Event data that pairs an exception with a Handled flag that handlers can set.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class ServerExceptionEventArgs : EventArgs
    {
        public ServerExceptionEventArgs() {}

        public bool Handled { get; set; }
        
        public Exception Exception { get; set; }
    }
}
