using System.Windows;

namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>Определяет регион в отчете</summary>
    public struct ReportRegion
    {
        /// <summary>
        /// 1-based page number, matching the PageNumber of the view models. It is read-only after
        /// construction.
        /// </summary>
        private int pageNumber;
        private Rect rectangle;

        /// <summary>Initializes a new instance of the ReportRegion structure</summary>
        /// <param name="pageNumber">Page number</param>
        /// <param name="rectangle">Region</param>
        public ReportRegion(int pageNumber, Rect rectangle)
        {
            this.pageNumber = pageNumber;
            this.rectangle = rectangle;
        }

        /// <summary>Page number</summary>
        public int PageNumber { get { return pageNumber; } }
        /// <summary>Region</summary>
        public Rect Rectangle { get { return rectangle; } set { rectangle = value; } }
    }
}
