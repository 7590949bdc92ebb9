/*
 * Wraps a client-side exception as an ErrorBase, copying its message into Message and putting the
 * whole exception into the client error text.
 */
using System;
namespace GarteTo.Reporting.WebViewer.Client
{
    public class ClientError : ErrorBase
    {
        private Exception _exception;
        public ClientError(Exception exception)
        {
            Message = exception.Message;
            _exception = exception;
        }
        public Exception GetInformation()
        {
            return _exception;
        }

        public override string GetErrorDescription()
        {
            return string.Format(ErrorLocalizeProvider.ClientErrorMessage(), _exception);
        }
    }
}
