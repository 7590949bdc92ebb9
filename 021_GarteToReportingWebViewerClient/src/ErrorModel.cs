/*
 * Pairs an error object with its ErrorType category; ErrorProvider hands this pair to its handler.
 */
namespace GarteTo.Reporting.WebViewer.Client
{
    public class ErrorModel
    {
        public ErrorType ErrorType;
        public ErrorBase Error;

        public ErrorModel(ErrorType errorType, ErrorBase error)
        {
            this.ErrorType = errorType;
            this.Error = error;
        }
    }
}
