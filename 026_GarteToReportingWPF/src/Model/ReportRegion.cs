/*
 * Immutable value pairing a page number with a rectangle on that page;
 * SinglePageModel.RectToScreen scales the rectangle and accepts only the page being shown.
 */
using System.Windows;

namespace GarteTo.Reporting.WPF.Model
{
    public struct ReportRegion
    {
        readonly int pageNumber;
        readonly Rect rectangle;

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
