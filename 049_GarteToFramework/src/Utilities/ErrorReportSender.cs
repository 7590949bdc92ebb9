/*
 * Posts one error report to the support service as form-encoded text and logs the server's reply.
 * The constructor holds the report text and exception name. SendReport builds the request, writes
 * the body, reads the whole response and logs it. Any failure along the way is logged and
 * swallowed, so callers never see an exception from here.
 */
using System;
using System.Text;
using GarteTo.Framework.Logging;
using System.Net;
using System.IO;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Utilities
{
    /// <summary>
    /// Send report to the support
    /// </summary>
    class ErrorReportSender
    {
        private const string ErrorReportUrl = "http://support.example/AutomaticMessageHandler.ashx/";
        private const string RequestMethod = "POST";
        /// <summary>
        /// Request timeout in milliseconds: 12000 is 12 seconds.
        /// </summary>
        private const int TimeoutRequest = 12000;
        private const string RequestContentType = "application/x-www-form-urlencoded";

        /// <summary>
        /// Report text; exactly String.Empty means there is nothing to send.
        /// </summary>
        string _bugReport;
        string _exceptionName;

        public ErrorReportSender(string bugReport, string exceptionName)
        {
            _bugReport = bugReport;
            _exceptionName = exceptionName;
        }

        public void SendReport()
        {
            // Only the empty string is skipped; a null report passes this check and String.Format
            // writes it as empty text.
            if (_bugReport == String.Empty)
                return;

            try
            {
                // Create the web request  
                HttpWebRequest request = CreateHttpRequest();

                // Create POST data and convert it to a byte array.
                string postData = String.Format("ExceptionName = {0};BugReport = {1};", _exceptionName, _bugReport);

                // ContentLength must be the byte count, not the character count, since non-ASCII
                // characters take more than one UTF-8 byte.
                byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                request.ContentLength = byteArray.Length;

                // Get the request stream.
                Stream dataStream = request.GetRequestStream();

                // Write the data to the request stream.
                dataStream.Write(byteArray, 0, byteArray.Length);

                // Close the Stream object.
                dataStream.Close();

                // Get the response.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                // Open the response stream.
                StreamReader reader = new StreamReader(response.GetResponseStream());

                // Read the content.
                string responseFromServer = reader.ReadToEnd();
                // The server's reply is logged through the error channel even when the post
                // succeeds.
                Logger.WriteError("Send email status " + responseFromServer);

            }
            catch (Exception ex)
            {
                // Network, timeout and server errors all end here, so the caller carries on
                // regardless.
                Logger.WriteError("Send email was fail " + ex.Message);
            }

        }

        private HttpWebRequest CreateHttpRequest()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ErrorReportUrl);
            // Replaces the default system proxy with a freshly constructed WebProxy object.
            request.Proxy = new WebProxy();
            request.Method = RequestMethod;
            request.Timeout = TimeoutRequest;
            request.ContentType = RequestContentType;

            return request;
        }
    }
}  
