/*
 * An ILogger whose info and error methods both do nothing, so every message and exception passed
 * to it is discarded.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.Core
{
    internal class DummyLogger : ILogger
    {
        public void WriteInfo(string scope, string message)
        {
            
        }

        public void WriteError(string scope, Exception error)
        {
            
        }
    }
}
