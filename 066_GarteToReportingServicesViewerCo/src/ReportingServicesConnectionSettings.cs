using System.Net;

namespace GarteTo.ReportingServices.Viewer.Core
{
    /// <summary>
    /// Where and how the viewer reaches the report server's execution service.
    /// </summary>
    public class ReportingServicesConnectionSettings
    {
        /// <summary>
        /// Address of the execution service (ReportExecution2005.asmx).
        /// </summary>
        public string SerivceUrl { get; set; }

        /// <summary>
        /// Credentials the proxy sends to the report server.
        /// </summary>
        public ICredentials Credentials { get; set; }

        /// <summary>
        /// Request timeout in milliseconds; zero or less keeps the proxy's own.
        /// </summary>
        public int Timeout { get; set; }
    }
}
