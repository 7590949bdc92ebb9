/*
 * Wraps a server-reported ErrorInfoModel, using its Message as the error message and its
 * ErrorInformation as the details, and fills the server template with both.
 */
using GarteTo.Reporting.WebViewer.Model;
namespace GarteTo.Reporting.WebViewer.Client
{
    public class ServerError : ErrorBase
    {
        private ErrorInfoModel _error;
        public ServerError(ErrorInfoModel error)
        {
            this._error = error;
            // error must not be null, because its Message is read here.
            this.Message = error.Message;
        }

        public string GetInformation()
        {
            return _error.ErrorInformation;
        }

        public override string GetErrorDescription()
        {
            return string.Format(ErrorLocalizeProvider.ServerErrorMessage(), _error.Message, _error.ErrorInformation);
        }
    }
}
