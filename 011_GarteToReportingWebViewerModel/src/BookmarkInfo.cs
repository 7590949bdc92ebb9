namespace GarteTo.Reporting.WebViewer.Model
{
    /// <summary>
    /// Target of a bookmark as a page number plus a point on that page.
    /// </summary>
    public class BookmarkInfo
    {
        /// <summary>Page number</summary>
        public int PageNumber;

        /// <summary>X coordinate</summary>
        public float X;

        /// <summary>Y coordinate</summary>
        public float Y;
    }
}
