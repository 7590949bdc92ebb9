/*
 * Immutable pair of a 1-based page number and a rectangle in unscaled page units. View models
 * scale it into screen coordinates. A default instance has page 0, which names no page.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.Client
{
    public struct ReportRegion
    {
        private int pageNumber;
        private Rect rectangle;
        public ReportRegion(int pageNumber, Rect rectangle)
        {
            this.pageNumber = pageNumber;
            this.rectangle = rectangle;
        }

        public int PageNumber
        {
            get { return pageNumber; }
        }

        public Rect Rectangle
        {
            get { return rectangle; }
        }
    }
}
