/*
 * Event data carrying a page number that is fixed when the object is created.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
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
