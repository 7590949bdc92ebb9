/*
 * Integer width and height for thumbnails, set through the constructor; it is sent in thumbnail
 * requests and returned with thumbnail links.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class ThumbnailSizeModel
    {
        public ThumbnailSizeModel(int width, int height)
        {
            Width = width;
            Height = height;
        }

        [PreserveCase]
        public int Width;
        [PreserveCase]
        public int Height;
    }
}
