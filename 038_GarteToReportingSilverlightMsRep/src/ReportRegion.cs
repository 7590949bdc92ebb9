/*
 * Immutable value pairing a page number with a rectangle; both are fixed by the constructor and
 * exposed read-only. default(ReportRegion) holds page 0 and default(Rect), since a struct's fields
 * cannot be skipped.
 */
using System.Windows;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public struct ReportRegion
    {
        #region Fields (2) 

        private int pageNumber;
        private Rect rectangle;

        #endregion Fields 

        #region Constructors (1) 

        public ReportRegion(int pageNumber, Rect rectangle)
        {
            this.pageNumber = pageNumber;
            this.rectangle = rectangle;
        }

        #endregion Constructors 

        #region Properties (2) 

        public int PageNumber
        {
            get
            {
                return pageNumber;
            }
        }

        public Rect Rectangle
        {
            get
            {
                return rectangle;
            }
        }
        #endregion Properties 
    }
}
