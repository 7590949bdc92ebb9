/*
 * Event data carrying the Document that has been loaded.
 */
using GarteTo.WinRT.Viewer.Model;
using System;

namespace GarteTo.WinRT.Viewer.Managing
{
    public class DocumentLoadedEventArgs : EventArgs
    {
        public Document Document { get; set; }
    }
}
