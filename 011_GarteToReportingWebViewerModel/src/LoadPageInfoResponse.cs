/*
 * Response wrapping PageInfoModel as Result, alongside the inherited Error.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class LoadPageInfoResponse : BaseResponseModel
    {
        [PreserveCase]
        public PageInfoModel Result;
    }
}
