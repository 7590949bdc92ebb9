using System;

namespace GarteTo.Reporting.Silverlight.Server
{
    /// <summary>
    /// The document that an id names is no longer in the cache; the client answers it by sending
    /// the full request (report name and parameters) again.
    /// </summary>
    public class NoCachedDocumentException : Exception
    {
        public NoCachedDocumentException(string message) : base(message)
        {
        }
    }
}
