/*
 * A serializable exception with only a parameterless constructor and a message constructor; no
 * inner-exception overload.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.Server
{
    [Serializable]
    public class InvalidParametersException : Exception
    {
        public InvalidParametersException() { }
        public InvalidParametersException(string message) : base(message) { }
    }
}
