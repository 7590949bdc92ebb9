/*
 * Reads the ErrorCode element from a SOAP fault's Detail to recognise report server errors.
 * WrapKnownSoapException maps "rsExecutionNotFound" to an ExecutionOutOfCacheException that wraps
 * the original fault, and returns null when the code is missing or has any other value.
 * CheckExceptionIsExecutionNotFound tests for the same code and returns a bool instead.
 */
using System;
using System.Web.Services.Protocols;

namespace GarteTo.ReportingServices.Viewer.Core.Utils
{
    public static class SoapHelper
    {
        public static Exception WrapKnownSoapException(SoapException soapExceptopn)
        {
            // The XmlNode indexer returns the first child element named ErrorCode, or null when
            // there is none.
            var errorCodeElement = soapExceptopn.Detail["ErrorCode"];
            if (errorCodeElement == null)
                return null;

            var innerText = errorCodeElement.InnerText;
            switch (innerText)
            {
                case "rsExecutionNotFound":
                    return new ExecutionOutOfCacheException("Execution is out of cache", soapExceptopn);
                default:
                    return null;
            }
        }

        public static bool CheckExceptionIsExecutionNotFound(SoapException soapExceptopn)
        {
            var errorCodeElement = soapExceptopn.Detail["ErrorCode"];
            if (errorCodeElement == null)
                return false;

            // The comparison is exact and case-sensitive, with no trimming of the element text.
            return errorCodeElement.InnerText == "rsExecutionNotFound";
        }
    }
}
