using System;
using System.Windows;
using System.Windows.Media.Animation;

#if SILVERLIGHT
using GarteTo.ReportingServices.Viewer.Client.Utils;

namespace GarteTo.ReportingServices.Viewer.Client
#else
using GarteTo.ReportingServices.Viewer.WPF.Utils;

namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
    /// <summary>
    /// Lays every page out in one vertical strip. Page positions are stored unscaled and without
    /// gaps; _scale and Gap are applied each time a position is used.
    /// </summary>
    public class ContinuedPageModel : DocumentViewModel
    {
        PagePosInfo[] posInfos;
        Size PagesArea;

        /// <summary>
        /// RecalculatePageArea reads Document.Pages, so the document must already be available when
        /// this constructor runs.
        /// </summary>
        public ContinuedPageModel( ViewManager manager )
            : base( manager )
        {
            origin = new Point( Margin, Margin );
            RecalculatePageArea();
        }

        int _pageNumber = 1;
        public override int PageNumber
        {
            get { return _pageNumber; }
            set
            {
                if ( _pageNumber != value )
                {
                    // Page numbers are 1-based. Out-of-range values throw here and are never
                    // clamped.
                    if ( value < 1 || value > Document.Pages.Count )
                        throw new ArgumentException();

                    _pageNumber = value;
                    // Puts the top of the page Gap below the top of the view. Example: page 3, Gap
                    // 10, stored Y 2000, scale 0.5 gives origin.Y = -20 - 1000 + 10 = -1010. The
                    // page top is then -1010 + 1000 + 20 = 10.
                    origin = new Point( Margin, -Gap * ( PageNumber - 1 ) - posInfos[ PageNumber - 1 ].Y * _scale + Gap );
                    Invalidate();
                }
            }
        }

        protected override Size ScaledPageArea
        {
            // Gaps are added after scaling, so they keep the same screen size at every zoom. Only
            // page sizes shrink or grow.
            get { return new Size( PagesArea.Width * _scale, PagesArea.Height * _scale + Gap * ( Document.Pages.Count - 1 ) ); }
        }

        protected override double OnPageSizeChanged()
        {
            double pageY = base.OnPageSizeChanged();
            // Moves origin by the base result at the current scale before the position table is
            // rebuilt for the new page sizes.
            origin.Y -= pageY * _scale;
            RecalculatePageArea();
            return pageY;
        }

        struct PagePosInfo
        {
            public double X { get; set; }
            public double Y { get; set; }
        }

        private void RecalculatePageArea()
        {
            // Y is the sum of the heights of all earlier pages. Width is the widest page, and
            // every page is placed at X 0.
            posInfos = new PagePosInfo[Document.Pages.Count];
            double x = 0;
            double y = 0;
            PagesArea = new Size();
            for ( int i = 0; i < Document.Pages.Count; i++ )
            {
                Page page = Document.Pages[i];
                posInfos[ i ] = new PagePosInfo { X = x, Y = y };
                y += page.Height;
                PagesArea.Height += page.Height;
                PagesArea.Width = Math.Max( PagesArea.Width, page.Width );
            }
        }

        double GetPageY(int pageNumber)
        {
            // Screen offset of a page's top from origin: its scaled stored Y plus one unscaled Gap
            // for each page above it.
            return posInfos[ pageNumber - 1 ].Y * _scale + Gap * ( pageNumber - 1 );
        }

        double GetPageX(int pageNumber)
        {
            return 0;
        }

        void CalculatePageNumber()
        {
            // The page under the centre of the view becomes current. The field is written
            // directly, which skips the range check and Invalidate.
            _pageNumber = PageNumberByPoint( new Point( ClientSize.Width / 2, ClientSize.Height / 2 ) );
        }

        public override ViewModel Clone()
        {
            ContinuedPageModel res = new ContinuedPageModel( ViewManager );

            res.PagesArea = PagesArea;
            // Shares the same array with the clone. This holds only while the array is replaced by
            // RecalculatePageArea and never written in place.
            res.posInfos = posInfos;

            res.origin = origin;
            res._pageNumber = _pageNumber;
            res._scale = _scale;
            res._mode = _mode;
            res._searchResult = _searchResult;

            return res;
        }

        protected override Rect RectToScreen(ReportRegion region)
        {
            Rect docRect = region.Rectangle;
            // The region rectangle is in unscaled page coordinates and is offset by its own page's
            // position in the strip.
            double left = origin.X + GetPageX(region.PageNumber) + docRect.X * _scale;
            double top = origin.Y + GetPageY(region.PageNumber) + docRect.Y * _scale;
            double width = docRect.Width * _scale;
            double height = docRect.Height * _scale;
            return new Rect( left, top, width, height );
        }

        /// <summary>Приводит регион в видимую зону</summary>
        /// <param name="region">Регион для позиционирования</param>
        /// <param name="alignTop">true - если прижимать регион к верхнему краю, false - к нижнему</param>
        public override void EnsureVisible(ReportRegion region, bool alignTop)
        {
            MakeVisible( region, alignTop );
            Invalidate();
        }

        public override void RestorePosition(Point point, int pageNum)
        {
            // pageNum is not used here, because origin alone fixes the position in the strip.
            origin.X = point.X;
            origin.Y = point.Y;
            Invalidate();
        }

        public override Point RememberPosition()
        {
            return new Point( origin.X, origin.Y );
        }

        /// <summary>Get the number of the first visible page</summary>
        int GetFirstPage()
        {
            return PageNumberByPoint( new Point( 0, 0 ) );
        }

        /// <summary>Get the number of the last visible page</summary>
        int GetLastPage()
        {
            return PageNumberByPoint( new Point( ClientSize.Width, ClientSize.Height ) );
        }

        protected override Size GetGap(Point center)
        {
            int pageNumber = PageNumberByPoint( center );
            // Total unscaled gap height above the page under center. It is kept apart because gaps
            // do not scale with zoom.
            return new Size( 0, ( pageNumber - 1 ) * Gap );
        }

        /// <summary>Get the number of page intersected the point</summary>
        int PageNumberByPoint(Point point)
        {
            for ( int i = 0; i < Document.Pages.Count; i++ )
            {
                // Returns the last page whose top is at or above point.Y. It returns 1 when even
                // the first page starts below the point, and the last page when every top is above
                // it.
                if ( posInfos[ i ].Y * _scale + Gap * i + origin.Y > point.Y )
                {
                    if ( i > 0 )
                        return i;
                    else
                        return 1;
                }
            }
            return Document.Pages.Count;
        }

        Point GetPagePosition( int pageNumber )
        {
            return new Point( posInfos[ pageNumber - 1 ].X * _scale, posInfos[ pageNumber - 1 ].Y * _scale + Gap * ( pageNumber - 1 ) );
        }

        bool Intersect( int begin1, int end1, int begin2, int end2 )
        {
            // True when either end of the second range lies within the first range, ends included.
            return begin2 <= end1 && begin2 >= begin1 ||
                end2 <= end1 && end2 >= begin1;
        }

        protected internal override void UpdateContent( ViewModel prevViewModel, bool useAnimation )
        {
            var prev = prevViewModel as ContinuedPageModel;

            // Zoom and origin must be settled first, because the visible page range below is
            // computed from them.
            CalculateZoom();
            CalculateOrigin();

            CalculatePageNumber();
            int fromPage = GetFirstPage();
            int toPage = GetLastPage();
            int prevFromPage = 0;
            int prevToPage = 0;
            int firstPage = fromPage;
            int lastPage = toPage;

            if ( prev != null )
            {
                prevFromPage = prev.GetFirstPage();
                prevToPage = prev.GetLastPage();
            }

            if ( useAnimation )
            {
                // Animates only when the previous visible pages overlap the new range widened by
                // one page on each side.
                useAnimation = prev != null && Intersect( fromPage - 1, toPage + 1, prevFromPage, prevToPage );
            }
            if ( useAnimation )
            {
                // Covers the union of old and new ranges so pages leaving the view can be animated
                // too.
                firstPage = Math.Min( fromPage, prevFromPage );
                lastPage = Math.Max( toPage, prevToPage );
            }

            Storyboard storyboard = CreateStoryboard( useAnimation );

            // Removes pages outside the range before the remaining ones are set up.
            DeleteUnusedPages( firstPage, lastPage );

            for ( int page = firstPage; page <= lastPage; page++ )
            {
                Point pagePosition = GetPagePosition( page ).Add( origin );
                Point prevPosition = useAnimation ? prev.GetPagePosition( page ).Add( prev.origin ) : new Point();
                double prevScale = useAnimation ? prev._scale : 0;
                SetupPage( page, _scale, pagePosition, prevScale, prevPosition, storyboard );
            }

            StartAnimation( storyboard );
        }

        public override double VScrollBarLarge
        {
            // One large scroll step is the full base value divided among the pages.
            get { return base.VScrollBarLarge / Document.Pages.Count; }
        }

        public override void DocumentHome()
        {
            origin = new Point( Margin, Margin );
            Invalidate();
        }

        public override void DocumentEnd()
        {
            Size docSize = ScaledPageArea;
            // Puts the bottom of the whole strip Margin above the bottom of the view.
            origin = new Point( Margin, ClientSize.Height - docSize.Height - Margin );
            Invalidate();
        }

        public override void PageHome()
        {
            origin = new Point( Margin, -Gap * ( PageNumber - 1 ) - posInfos[ PageNumber - 1 ].Y * _scale + Gap );
            Invalidate();
        }

        public override void PageEnd()
        {
            Size clientSize = ClientSize;
            // Puts the bottom of the current page Gap above the bottom of the view, because its
            // top lands at ClientSize.Height - scaled height - Gap.
            var pageY = clientSize.Height - Gap * ( PageNumber - 1 ) - ( posInfos[ PageNumber - 1 ].Y + Document.Pages[ PageNumber - 1 ].Height ) * _scale - Gap;
            origin = new Point( Margin, pageY );
            Invalidate();
        }
    }
}
