/*
 * Event data that carries the exception detail prepared for error display.
 */
using System;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.WinRT.Viewer.Managing
{
    public class ErrorPresentationPreparedEventArgs : EventArgs
    {
        public ExceptionDetailBase ExceptionDetail { get; set; }
    }
}
