
/*
 * Records a point in rendered output as a page number, used height, page index and cross index,
 * all fixed at construction and exposed read-only.
 */
namespace GarteTo.Reporting.Rendering
{
    public class Bookmark
    {


        private int pageNumber;
        private double usedHeight;
        private int pageIndex;
        private int crossIndex;

        /// <summary>
        /// Values are stored as passed, with no range checks, so callers must supply consistent
        /// positions.
        /// </summary>
        public Bookmark(DOM.Page page, int pageNumber, double usedHeight, int pageIndex, int crossIndex)
        {
            this.pageNumber = pageNumber;
            this.usedHeight = usedHeight;
            this.pageIndex = pageIndex;
            this.crossIndex = crossIndex;
        }

        public int PageNumber
        {
            get { return this.pageNumber; }
        }

        public double UsedHeight
        {
            get { return this.usedHeight; }
        }

        public int PageIndex
        {
            get { return this.pageIndex; }
        }
        public int CrossIndex
        {
            get { return this.crossIndex; }
        }
    }
}
