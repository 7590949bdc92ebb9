/*
 * Supplies the fixed English error texts through one accessor per text, each returning a private
 * static string. Three of them are templates that the error classes pass to string.Format: the
 * communication text takes the exception, the status and the response body; the server text takes
 * the message and its details; the client text takes the exception.
 */
using System;
namespace GarteTo.Reporting.WebViewer.Client
{
    public static class ErrorLocalizeProvider
    {
        static string ReportNameNotDefined = "Report name not defined.";
        static string ServiceUrlNotDefined = "Service url not defined.";
        static string IndexOutOfRange = "Index was outside the bounds of the array.";
        static string EmptyResponse = "Server response is empty.";
        static string EmptyResult = "Response contains empty result.";
        static string EmptyDocumentId = "DocumentId is empty.";
        static string DocumentNotLoaded = "Document not loaded.";
        /// <summary>
        /// Placeholders {0} to {2} must stay in the argument order used by
        /// CommunicationError.GetErrorDescription: the exception, the status, then the body.
        /// </summary>
        static string CommunicationErrorText = "Communication error: {0}. Response status: {1}, Response text: {2}";
        /// <summary>
        /// {0} is the server's message and {1} its error information, as ServerError passes them.
        /// </summary>
        static string ServerErrorText = "Server error: {0}. {1}";
        static string ClientErrorText = "Client error: {0}.";

        public static string ReportNameNotDefinedMessage()
        {
            return ReportNameNotDefined;
        }

        public static string ServiceUrlNotDefinedMessage()
        {
            return ServiceUrlNotDefined;
        }

        public static string IndexOutOfRangeMessage()
        {
            return IndexOutOfRange;
        }

        public static string EmptyResponseMessage()
        {
            return EmptyResponse;
        }

        public static string EmptyResultMessage()
        {
            return EmptyResult;
        }

        public static string EmptyDocumentIdMessage()
        {
            return EmptyDocumentId;
        }

        public static string DocumentNotLoadedMessage()
        {
            return DocumentNotLoaded;
        }

        public static string CommunicationErrorMessage()
        {
            return CommunicationErrorText;
        }

        public static string ServerErrorMessage()
        {
            return ServerErrorText;
        }

        public static string ClientErrorMessage()
        {
            return ClientErrorText;
        }
    }
}
