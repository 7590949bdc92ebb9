/*
 * Adds the loaded BitmapImage to the page-number event data.
 */
using System.Windows.Media.Imaging;

namespace GarteTo.ReportingServices.Viewer.WPF
{
	internal class ThumbnailLoadedEventArgs : GetThumbnailsEventArgs
	{
        public BitmapImage ImageSource { get; set; }
    }
}
