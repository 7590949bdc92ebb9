/*
 * Pairs a thumbnails request with the DocumentInfoRequest inherited from FullRequest.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class LoadThumbnailsInfoFullRequest : FullRequest
    {
        [PreserveCase]
        public LoadThumbnailsInfoRequest ThumbnailsInfoRequest;
    }
}
