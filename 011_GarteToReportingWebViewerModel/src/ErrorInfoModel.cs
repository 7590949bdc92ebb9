/*
 * Error details carried in BaseResponseModel.Error: a message, extra information, and an
 * ExceptionType code.
 */
using System.Runtime.CompilerServices;

namespace GarteTo.Reporting.WebViewer.Model
{
    public class ErrorInfoModel
    {
        [PreserveCase]
        public string Message;
        [PreserveCase]
        public string ErrorInformation;
        /// <summary>
        /// DocumentGonedError has the same value as OutOfCache, so the two compare equal.
        /// </summary>
        [PreserveCase]
        public ExceptionType ErrorType;
    }
}
