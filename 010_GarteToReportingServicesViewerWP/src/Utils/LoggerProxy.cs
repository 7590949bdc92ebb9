using GarteTo.ReportingServices.Viewer.Core;
using System;

namespace GarteTo.ReportingServices.Viewer.WPF.Utils
{
    /// <summary>
    /// Proxy class for the logger
    /// </summary>
    internal class LoggerProxy : ILogger
    {
        /// <summary>
        /// Dummy logger class (Default)
        /// </summary>
        private class DummyLogger : ILogger
        {
            #region public methods

            /// <summary>
            /// Write an info to log
            /// </summary>
            /// <param name="scope">Scope name</param>
            /// <param name="message">Message</param>
            public void WriteInfo(string scope, string message)
            {
            }

            /// <summary>
            /// Write an error to log
            /// </summary>
            /// <param name="scope">Scope name</param>
            /// <param name="error">Error</param>
            public void WriteError(string scope, Exception error)
            {
            }

            #endregion
        }

        /// <summary>
        /// Dummy logger
        /// </summary>
        private ILogger _logger = new DummyLogger();

        /// <summary>
        /// Logger
        /// </summary>
        public ILogger Logger
        {
            get { return this._logger; }
            set 
            { 
                // Assigning null installs a fresh no-op logger, so the write methods never need to
                // check for null.
                if (value == null)
                {
                    this._logger = new DummyLogger();
                }
                else
                {
                    this._logger = value; 
                }
                
            }
        }

        #region public methods

        /// <summary>
        /// Write an info to log
        /// </summary>
        /// <param name="scope">Scope name</param>
        /// <param name="message">Message</param>
        public void WriteInfo(string scope, string message)
        {
            // Info writes take no lock and go straight to the current logger.
            _logger.WriteInfo(scope, message);
        }

        /// <summary>
        /// Write an error to log
        /// </summary>
        /// <param name="scope">Scope name</param>
        /// <param name="error">Error</param>
        public void WriteError(string scope, Exception error)
        {
            // Error writes are serialized on this proxy instance, so a logger receives only one
            // WriteError call at a time through this proxy.
            lock (this)
            {
                _logger.WriteError(scope, error);
            }
        }

        #endregion
    }
}
