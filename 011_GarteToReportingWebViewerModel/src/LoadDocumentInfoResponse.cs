/*
 * Response wrapping DocumentInfoModel as Result, with Error inherited from BaseResponseModel.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class LoadDocumentInfoResponse : BaseResponseModel
    {
        [PreserveCase]
        public DocumentInfoModel Result;
    }
}
