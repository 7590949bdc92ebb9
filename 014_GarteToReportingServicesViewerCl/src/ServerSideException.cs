/*
 * An exception carrying the server's error detail, using its Message as the exception message and
 * keeping the whole detail in Details.
 */
using GarteTo.ReportingServices.Viewer.Client.ReportService;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class ServerSideException : System.Exception
    {
        public ServerSideException(ExceptionDetailBase details)
            : base(details.Message)
        {
            Details = details;
        }

        public ExceptionDetailBase Details { get; private set; }
    }
}
