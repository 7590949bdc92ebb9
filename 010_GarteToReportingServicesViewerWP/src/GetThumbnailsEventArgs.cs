/*
 * Event data that carries a single page number.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class GetThumbnailsEventArgs : EventArgs
    {
        public int PageNumber { get; set; }
    }
}
