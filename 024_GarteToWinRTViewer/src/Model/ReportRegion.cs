/*
 * Pairs a page number with a rectangle on that page. Because this is a struct, it is copied on
 * every assignment.
 */
using Windows.Foundation;


namespace GarteTo.WinRT.Viewer.Model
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
            get { return this.pageNumber; }
        }

        public Rect Rectangle
        {
            get { return this.rectangle; }
            // Only the rectangle can be changed; PageNumber is fixed by the constructor.
            set { this.rectangle = value; }
        }
    }
}
