/*
 * Carries the loaded Document to handlers of a document-loaded event.
 */
using System;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class DocumentLoadedEventArgs : EventArgs
    {
        public Document Document { get; set; }
    }
}
