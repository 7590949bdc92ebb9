/*
 * Base class of the response types here; Error holds failure details.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class BaseResponseModel
    {
        [PreserveCase]
        public ErrorInfoModel Error;
    }
}
