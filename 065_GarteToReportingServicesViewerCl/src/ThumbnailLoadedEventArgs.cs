/*
 * Event data for thumbnails: a request carries only a page number, and the loaded variant adds the
 * bitmap for that page.
 */
using System;
using System.Windows.Media.Imaging;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class GetThumbnailsEventArgs : EventArgs
    {
        public int PageNumber { get; set; }
    }

    internal class ThumbnailLoadedEventArgs : GetThumbnailsEventArgs
    {
        public BitmapImage ImageSource { get; set; }
    }
}
