/*
 * Response wrapping ThumbnailsInfoModel as Result, alongside the inherited Error.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class LoadThumbnailsInfoResponse : BaseResponseModel
    {
        [PreserveCase]
        public ThumbnailsInfoModel Result;
    }
}
