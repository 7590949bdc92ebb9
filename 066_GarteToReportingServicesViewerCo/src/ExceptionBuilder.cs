/*
 * Builds the viewer's exceptions. Factory methods return typed exceptions whose text is looked up
 * through Language.CurrentLanguage using the "Common.Exceptions" section, a key and an English
 * default. GetConcreteException maps a SOAP fault onto a narrower exception by searching its
 * message for known server exception type names. Three plain serializable exception types are also
 * declared here.
 */
using System;
using System.Web.Services.Protocols;
using GarteTo.Framework.Localization;

namespace GarteTo.ReportingServices.Viewer.Core
{
    public static class ExceptionBuilder
    {
        /// <summary>
        /// Fully qualified server exception type names, searched for inside a SOAP fault message.
        /// </summary>
        private static readonly string ExecutionNotFound = "Microsoft.ReportingServices.Diagnostics.Utilities.ExecutionNotFoundException";
        private static readonly string SqlException = "System.Data.SqlClient.SqlException";
        private static readonly string DataProviderException = "Microsoft.ReportingServices.DataExtensions.ReportServerDataProvider.RSDPException";
        private static readonly string ParameterTypeMismatchException = "Microsoft.ReportingServices.Diagnostics.Utilities.ReportParameterTypeMismatchException";

        public static Exception DocumentOutOfCache()
        {
            return new NoCachedDocumentException(
                Language.CurrentLanguage.GetString("Common.Exceptions", "OutOfCache", "The document is expired. Please refresh your document.")
                );
        }

        public static Exception DocumentNotFound()
        {
            return new NoDocumentException(
                Language.CurrentLanguage.GetString("Common.Exceptions", "DocumentNotFound", "The report is not found")
                );
        }

        /// <summary>
        /// Uses the same default text as DocumentOutOfCache, but a distinct localization key and
        /// exception type.
        /// </summary>
        public static Exception ExecutionOutOfCache()
        {
            return new ExecutionOutOfCacheException(
                Language.CurrentLanguage.GetString("Common.Exceptions", "ExecutionOutOfCache", "The document is expired. Please refresh your document.")
                );
        }

        public static Exception ServiceTypeNotFound(string typeName)
        {
            return new ServiceTypeNotFoundException(String.Format(
                Language.CurrentLanguage.GetString("Common.Exceptions", "ServiceTypeNotFound", "Configuration section of the \"{0}\" service type is not found."),
                typeName));
        }

        /// <summary>
        /// Only SoapException is inspected. Checks run in order and the first name found wins, so a
        /// message naming both ExecutionNotFoundException and SqlException becomes
        /// ExecutionNotFoundException. Any other exception, or a fault naming none of them, is
        /// returned unchanged.
        /// </summary>
        public static Exception GetConcreteException(Exception exception)
        {
            if (exception is SoapException)
            {
                var detailedMessage = exception.Message;
                if (detailedMessage.Contains(ExecutionNotFound))
                {
                    return new ExecutionNotFoundException(Language.CurrentLanguage.GetString("Common.Exceptions", "ExecutionNotFound", "The document is expired. Please refresh your document."));
                }
                if (detailedMessage.Contains(SqlException))
                {
                    return CreateProcessingException(detailedMessage, SqlException);
                }
                if (detailedMessage.Contains(DataProviderException))
                {
                    return CreateProcessingException(detailedMessage, DataProviderException);
                }
                if (detailedMessage.Contains(ParameterTypeMismatchException))
                {
                    // Parameter-mismatch text ends at the first period instead of at "--- ".
                    return CreateProcessingException(detailedMessage, ParameterTypeMismatchException, ".");
                }
            }
            return exception;
        }

        /// <summary>
        /// Cuts out the text after exceptionKey. It starts two characters past the name, skipping a
        /// separator such as ": ", and runs to the next token or to the end. For example,
        /// "...SqlException: Login failed. --- at ..." yields "Login failed." after trimming.
        /// </summary>
        private static ReportProcessingException CreateProcessingException(string message, string exceptionKey, string token)
        {
            int startIndex = message.IndexOf(exceptionKey) + exceptionKey.Length + 2;
            int endIndex = message.IndexOf(token, startIndex);
            // IndexOf returns -1 when the token is absent, which is below startIndex, so the cut
            // runs to the end of the message.
            if (endIndex < startIndex)
            {
                endIndex = message.Length;
            }
            return new ReportProcessingException(message.Substring(startIndex, endIndex - startIndex).Trim());
        }

        private static ReportProcessingException CreateProcessingException(string message, string exceptionKey)
        {
            return CreateProcessingException(message, exceptionKey, "--- ");
        }
    }

    [Serializable]
    public class ExecutionNotFoundException : Exception
    {
        public ExecutionNotFoundException()
        { }
        public ExecutionNotFoundException(string message) : base(message) { }
    }

    [Serializable]
    public class InvalidParametersException : Exception
    {
        public InvalidParametersException()
        { }
        public InvalidParametersException(string message) : base(message) { }
    }

    [Serializable]
    public class ReportProcessingException : Exception
    {
        public ReportProcessingException()
        { }
        public ReportProcessingException(string message) : base(message) { }
    }
}
