using System;

namespace GarteTo.ReportingServices.Viewer.Core
{
    /// <summary>
    /// Interface of logger
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Writes message to log
        /// </summary>
        /// <param name="scope">Scope</param>
        /// <param name="message">Message</param>
        void WriteInfo(string scope, string message);

        /// <summary>
        /// Writes error to log
        /// </summary>
        /// <param name="scope">Scope</param>
        /// <param name="error">Error</param>
        void WriteError(string scope, Exception error);
    }
}
