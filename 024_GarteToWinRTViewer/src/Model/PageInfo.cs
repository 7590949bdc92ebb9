using System.Collections.Generic;
using GarteTo.WinRT.Viewer.Utils;
using Windows.UI.Xaml.Media.Imaging;

namespace GarteTo.WinRT.Viewer.Model
{
    /// <summary>
    /// Wrapper for Xaml document received from server
    /// </summary>
    public class PageInfo
    {
        /// <summary>
        /// Unique identifier of document
        /// </summary>
        public string DocumentId { get; set; }

        /// <summary>
        /// Page number
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// Content of page
        /// </summary>
        public string XamlPage { get; set; }

        /// <summary>
        /// Thumbnail image of page
        /// </summary>
        public BitmapSource Thumbnail { get; set; }

        /// <summary>
        /// Additional images located in x:Page document
        /// </summary>
        public Dictionary<string, byte[]> AdditionalImages { get; set; }

        /// <summary>
        /// Create Image from binary JPEG data.
        /// </summary>
        /// <param name="data">JPEG image data.</param>
        public async void LoadThumbnail(byte[] data)
        {
            // This is async void, so callers cannot await it. Thumbnail is set only after the
            // conversion completes. A null array leaves the current Thumbnail unchanged.
            if (data != null)
            {
                Thumbnail = await BytesToImageConverter.ConvertBytes(data);
            }
        }
    }
}
