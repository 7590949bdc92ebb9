/*
 * Records a failed jQuery request as an ErrorBase, keeping the request, status text and exception
 * for callers and using the response body as Message.
 */
using System;
using jQueryApi;
namespace GarteTo.Reporting.WebViewer.Client
{
    public class CommunicationError : ErrorBase
    {
        private jQueryXmlHttpRequest _request;
        private string _textStatus;
        private Exception _error;
        public CommunicationError(jQueryXmlHttpRequest request, string textStatus, Exception error)
        {
            this._request = request;
            this._textStatus = textStatus;
            this._error = error;
            // The request must not be null, because its ResponseText is read here.
            this.Message = this._request.ResponseText;
        }

        public jQueryXmlHttpRequest GetRequest()
        {
            return this._request;
        }

        public string GetTextStatus()
        {
            return this._textStatus;
        }

        public Exception GetError()
        {
            return this._error;
        }

        public override string GetErrorDescription()
        {
            // Arguments fill the template in order: exception, status text, response body.
            return string.Format(ErrorLocalizeProvider.CommunicationErrorMessage(), _error, this._textStatus, this._request.ResponseText);
        }
    }
}
