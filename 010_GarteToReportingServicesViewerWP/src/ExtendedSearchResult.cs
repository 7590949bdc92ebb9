using System.Windows;
using System.Windows.Media;
using GarteTo.ReportingServices.Viewer.Core;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// The server's search result together with what the client finds on the shown page: the
    /// text block that holds the hit and its transformation on the page canvas.
    /// </summary>
    public class ExtendedSearchResult : SearchResult
    {
        public ExtendedSearchResult()
        {
        }

        public ExtendedSearchResult(SearchResult searchResult)
        {
            SearchType = searchResult.SearchType;
            Direction = searchResult.Direction;
            FindText = searchResult.FindText;
            PageIndex = searchResult.PageIndex;
            EndPageIndex = searchResult.EndPageIndex;
            ControlIndex = searchResult.ControlIndex;
            X = searchResult.X;
            Y = searchResult.Y;
            Width = searchResult.Width;
            Height = searchResult.Height;
            TextFound = searchResult.TextFound;
            FromBegining = searchResult.FromBegining;
        }

        /// <summary>
        /// The control on the page that holds the found text.
        /// </summary>
        public object ClientSideControl { get; set; }

        public Transform Transformation { get; set; }

        /// <summary>
        /// The hit's rectangle on its page; PageIndex counts from 0, the region's page number from 1.
        /// </summary>
        public ReportRegion Region
        {
            get
            {
                Rect rect = new Rect(X, Y, Width, Height);
                if (Transformation != null)
                {
                    rect = Transformation.TransformBounds(rect);
                }
                return new ReportRegion(PageIndex + 1, rect);
            }
        }
    }
}
