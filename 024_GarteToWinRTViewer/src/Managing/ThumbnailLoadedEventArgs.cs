/*
 * Event data adding a loaded BitmapImage to the page number inherited from GetThumbnailsEventArgs.
 */
using Windows.UI.Xaml.Media.Imaging;

namespace GarteTo.WinRT.Viewer.Managing
{
    internal class ThumbnailLoadedEventArgs : GetThumbnailsEventArgs
    {
        public BitmapImage ImageSource {get; set; }
    }
}
