/*
 * Event data for thumbnail requests, holding a page number; the loaded variant also carries that
 * page's bitmap.
 */
using System;
using System.Windows.Media.Imaging;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class GetThumbnailsEventArgs : EventArgs
    {
        public int PageNumber { get; set; }
    }

    class ThumbnailLoadedEventArgs : GetThumbnailsEventArgs
    {
        public BitmapImage ImageSource { get; set; }
    }
}
