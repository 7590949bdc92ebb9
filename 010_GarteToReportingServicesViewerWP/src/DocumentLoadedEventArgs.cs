/*
 * Event data that carries one Document to its handlers.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class DocumentLoadedEventArgs : EventArgs
    {
        public Document Document { get; set; }
    }
}
