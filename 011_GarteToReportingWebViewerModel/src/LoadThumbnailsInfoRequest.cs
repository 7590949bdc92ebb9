/*
 * Asks for a document's thumbnails at the width and height given in ThumbnailSize.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class LoadThumbnailsInfoRequest : DocumentIdModel
    {
        [PreserveCase]
        public ThumbnailSizeModel ThumbnailSize;
    }
}
