/*
 * Plain error record: a message, a nested detail for the inner cause, and an optional Exception.
 */
using System;

namespace GarteTo.WinRT.Viewer.Model
{
    public class ExceptionDetailBase
    {
        public string Message { get; set; }
        public ExceptionDetailBase InnerException { get; set; }
        public Exception Exception { get; set; }
    }
}
