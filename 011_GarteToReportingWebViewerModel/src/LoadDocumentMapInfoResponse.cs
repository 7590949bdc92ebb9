/*
 * Response wrapping DocumentMapInfoModel as Result, alongside the inherited Error.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class LoadDocumentMapInfoResponse : BaseResponseModel
    {
        [PreserveCase]
        public DocumentMapInfoModel Result;
    }
}
