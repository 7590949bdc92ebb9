/*
 * Event data holding a single page number, set once in the constructor and exposed read-only.
 */
using System;
using System.Windows;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class PageSelectedEventArgs : EventArgs
    {
        private readonly int pageNumber;

        public PageSelectedEventArgs(int pageNumber)
        {
            this.pageNumber = pageNumber;
        }

        public int PageNumber
        {
            get { return pageNumber; }
        }
    }
}
