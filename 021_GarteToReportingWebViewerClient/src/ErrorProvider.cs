/*
 * Turns each kind of failure into an ErrorModel and passes it to the ErrorEvent handler. Each
 * Raise method builds the matching ErrorBase subclass, tags it with its ErrorType and sends it
 * through OnError.
 */
using System;
using jQueryApi;
using GarteTo.Reporting.WebViewer.Model;
namespace GarteTo.Reporting.WebViewer.Client
{
    public class ErrorProvider
    {
        public ErrorCallback ErrorEvent;

        public void RaiseCommunicationError(jQueryXmlHttpRequest request, string textStatus, Exception error)
        {
            CommunicationError communicationError = new CommunicationError(request, textStatus, error);
            ErrorModel errorModel = new ErrorModel(ErrorType.CommunicationError, communicationError);
            OnError(errorModel);
        }

        public void RaiseServerError(ErrorInfoModel errorInfoModel)
        {
            ServerError communicationError = new ServerError(errorInfoModel);
            ErrorModel errorModel = new ErrorModel(ErrorType.ServerError, communicationError);
            OnError(errorModel);
        }

        public void RaiseClientError(Exception e)
        {
            ClientError communicationError = new ClientError(e);
            ErrorModel errorModel = new ErrorModel(ErrorType.ClientError, communicationError);
            OnError(errorModel);
        }

        private void OnError(ErrorModel errorModel)
        {
            // With no handler assigned the error is dropped; nothing is thrown or logged here.
            if (ErrorEvent != null)
            {
                ErrorEvent(errorModel);
            }
        }
    }
}
