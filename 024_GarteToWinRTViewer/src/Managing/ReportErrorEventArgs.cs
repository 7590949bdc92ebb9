/*
 * Event data for a report error, carrying the exception detail and a Handled flag.
 */
using System;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Managing
{
    public class ReportErrorEventArgs : EventArgs
    {
        public ExceptionDetailBase Exception { get; set; }

        public bool Handled { get; set; }
    }
}
