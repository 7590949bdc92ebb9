using System;

namespace GarteTo.Reporting.WPF
{
    /// <summary>
    /// Names the export filter whose export has started or completed.
    /// </summary>
    public class ExportStateChangedEventArgs : EventArgs
    {
        public ExportStateChangedEventArgs(string filterName)
        {
            this.FilterName = filterName;
        }

        /// <summary>
        /// The filter name given to the export ("pdf", "xps", "rtf", "xlsx", "excel", "html").
        /// </summary>
        public string FilterName { get; private set; }
    }
}
