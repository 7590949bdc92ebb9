/*
 * Thumbnails result for a document: a list of link strings and a ThumbnailSize giving integer
 * width and height.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class ThumbnailsInfoModel : DocumentIdModel
    {
        [PreserveCase]
        public List<string> ThumbnailsLink;
        [PreserveCase]
        public ThumbnailSizeModel ThumbnailSize;
    }
}
