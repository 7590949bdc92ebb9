/*
 * A serializable exception with only a parameterless constructor and a message constructor, adding
 * nothing else.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.Server
{
    [Serializable]
    public class ReportProcessingException : Exception
    {
        public ReportProcessingException() { }
        public ReportProcessingException(string message) : base(message) { }
    }
}
