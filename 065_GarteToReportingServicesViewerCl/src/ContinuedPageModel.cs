/*
 * Lays all report pages out in one vertical strip for continuous scrolling, with each page stacked
 * below the previous one and a fixed Gap between them. RecalculatePageArea builds a table of
 * unscaled page offsets. Every coordinate conversion reads that table, scales it by _scale and
 * shifts it by origin, the screen point where the strip's top-left corner lands. PageNumber, the
 * home and end commands and RestorePosition change only origin and then call Invalidate.
 * UpdateContent recomputes zoom, origin and current page, finds the visible page range and places
 * each page, animating from the previous model's layout when their visible ranges touch.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Animation;
using GarteTo.ReportingServices.Viewer.Client.Utils;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class ContinuedPageModel : DocumentViewModel
    {
        /// <summary>
        /// Unscaled top-left offset of one page inside the strip; X stays zero because
        /// RecalculatePageArea never advances it.
        /// </summary>
        private struct PagePosInfo
        {
            public double X { get; set; }
            public double Y { get; set; }
        }

        /// <summary>
        /// One entry per page, indexed by page number minus one; Y is the sum of the heights of all
        /// earlier pages, without gaps.
        /// </summary>
        private PagePosInfo[] posInfos;
        /// <summary>
        /// Unscaled bounding size of the strip: the widest page's width by the sum of all page
        /// heights; gaps are added only in ScaledPageArea.
        /// </summary>
        private Size PagesArea;

		public ContinuedPageModel(ViewManager manager) : base(manager)
		{
            // Starts with the first page's top-left corner Margin away from the view's edges.
            origin = new Point(Margin, Margin);
		    RecalculatePageArea();
		}

        private int _pageNumber = 1;
        public override int PageNumber
        {
            get
            {
                return _pageNumber;
            }
            set
            {
                if (_pageNumber != value)
                {
                    // Pages are numbered from 1, and a value outside 1..Count throws before origin
                    // is touched.
                    if (value < 1 || value > Document.Pages.Count)
                    {
                        throw new ArgumentException();
                    }
                    _pageNumber = value;
                    // Scrolls so the chosen page's top sits near the top of the view: the page's
                    // strip position is its scaled offset plus one Gap per earlier page, and
                    // origin is its negation shifted down by one Gap. Example: page 3, earlier
                    // pages 1000 tall each, scale 0.5, Gap 10 gives origin.Y = -20 - 1000 + 10 =
                    // -1010.
                    origin = new Point(Margin, -Gap * (PageNumber - 1) - posInfos[PageNumber - 1].Y * _scale + Gap);
                    Invalidate();
                }
            }
        }

        protected override Size ScaledPageArea
        {
            get
            {
                // Only page sizes scale and gaps do not; two pages totalling 2000 high at scale
                // 0.5 with Gap 10 give a height of 1000 + 10.
                return new Size(PagesArea.Width*_scale, PagesArea.Height*_scale + Gap*(Document.Pages.Count - 1));
            }
        }

        protected override double OnPageSizeChanged()
        {
            var delta = base.OnPageSizeChanged();
            // Shifts origin by the scaled delta from the base class, then rebuilds the offset
            // table for the new page sizes.
            origin.Y -= delta * _scale;
            RecalculatePageArea();
            return delta;
        }

        private void RecalculatePageArea()
        {
            // Offsets accumulate, so pages 800, 600 and 900 high get Y values 0, 800 and 1400.
            posInfos = new PagePosInfo[Document.Pages.Count];
            double x = 0;
            double y = 0;
            PagesArea = new Size();
            for (int i = 0; i < Document.Pages.Count; i++)
            {
                Page p = Document.Pages[i];
                posInfos[i] = new PagePosInfo { X = x, Y = y };
                y += p.Height;
                PagesArea.Height += p.Height;
                PagesArea.Width = System.Math.Max(PagesArea.Width, p.Width);
            }
        }

        private double GetPageY(int pageNumber)
        {
            // Top of a page inside the strip before origin is applied: the scaled offset plus one
            // unscaled Gap for each earlier page.
            return posInfos[pageNumber - 1].Y * _scale + Gap * (pageNumber - 1);
        }

        private double GetPageX(int pageNumber)
        {
            return 0;
        }

        private void CalculatePageNumber()
        {
            // The current page is the one under the centre of the client area; the field is
            // written directly, which skips the setter's validation and scrolling.
            _pageNumber = PageNumberByPoint(new Point(ClientSize.Width / 2, ClientSize.Height / 2));
        }

        public override ViewModel Clone()
        {
            // The copy receives the same posInfos array reference rather than a rebuilt table.
            return new ContinuedPageModel(ViewManager)
            {
                PagesArea = PagesArea,
                posInfos = posInfos,
                origin = origin,
                _pageNumber = _pageNumber,
                _scale = _scale,
                _mode = _mode,
                _searchResult = _searchResult
            };
        }

        protected override Rect RectToScreen(ReportRegion region)
        {
            var rect = region.Rectangle;
            // Converts a region given in unscaled page coordinates to screen coordinates: origin
            // plus the page's strip offset plus the scaled rectangle position.
            var pageX = origin.X + GetPageX(region.PageNumber) + rect.X * _scale;
            var pageY = origin.Y + GetPageY(region.PageNumber) + rect.Y * _scale;
            var width = rect.Width * _scale;
            var height = rect.Height * _scale;
            return new Rect(pageX, pageY, width, height);
        }

        public override void EnsureVisible(ReportRegion region, bool alignTop)
        {
            MakeVisible(region, alignTop);
            Invalidate();
        }

        /// <summary>
        /// pageNum is not used; only the stored origin is restored.
        /// </summary>
        public override void RestorePosition(Point point, int pageNum)
        {
            origin.X = point.X;
            origin.Y = point.Y;
            Invalidate();
        }

        public override Point RememberPosition()
        {
            return new Point(origin.X, origin.Y);
        }

        private int GetFirstPage()
        {
            return PageNumberByPoint(new Point(0, 0));
        }

        private int GetLastPage()
        {
            return PageNumberByPoint(new Point(ClientSize.Width, ClientSize.Height));
        }

        protected override Size GetGap(Point center)
        {
            var pageNum = PageNumberByPoint(center);
            return new Size(0, (pageNum - 1) * Gap);
        }

        /// <summary>
        /// Walks the pages from the top and stops at the first page whose screen top lies below
        /// point.Y, returning the page before it. It returns 1 if the first page already starts
        /// below the point, and the last page if none does. Example: tops at 10, 510 and 1010 with
        /// point.Y 600 stop at index 2, which returns page 2.
        /// </summary>
        private int PageNumberByPoint(Point point)
        {
            for (int i = 0; i < Document.Pages.Count; i++)
            {
                if (posInfos[i].Y * _scale + Gap * i + origin.Y > point.Y)
                {
                    if (i <= 0) return 1;
                    return i;
                }
            }
            return Document.Pages.Count;
        }

        private Point GetPagePosition(int pageNumber)
        {
           // Same vertical value as GetPageY, as a point with the scaled X offset added; callers
           // add origin to get screen coordinates.
           return new Point(posInfos[pageNumber - 1].X * _scale, posInfos[pageNumber - 1].Y * _scale + Gap * (pageNumber - 1));
        }

        /// <summary>
        /// Tests only whether begin2 or end2 falls inside the inclusive range begin1..end1.
        /// </summary>
        bool Intersect(int begin1, int end1, int begin2, int end2)
        {
            return (begin2 <= end1 && begin2 >= begin1 || end2 <= end1 && end2 >= begin1);
        }

        protected internal override void UpdateContent(ViewModel prevViewModel, bool useAnimation)
        {
            var prevContinuedPageModel = prevViewModel as ContinuedPageModel;
            CalculateZoom();
            CalculateOrigin();
            CalculatePageNumber();
            var first = GetFirstPage();
            var last = GetLastPage();
            var prevFirst = 0;
            var prevLast = 0;
            var animationFirst = first;
            var animationLast = last;
            if (prevContinuedPageModel != null)
            {
                prevFirst = prevContinuedPageModel.GetFirstPage();
                prevLast = prevContinuedPageModel.GetLastPage();
            }
            if (useAnimation)
            {
                // Animates only when a previous continuous model exists and its visible pages
                // touch this model's range widened by one page on each side; otherwise pages are
                // placed without a start state.
                useAnimation = prevContinuedPageModel != null && Intersect(first - 1, last + 1, prevFirst, prevLast);
            }
            
			if(useAnimation)
            {
                // While animating, the union of old and new visible pages is laid out, so pages
                // that were visible only before still get a start position.
                animationFirst = System.Math.Min(first, prevFirst);
                animationLast = System.Math.Max(last, prevLast);
            }
            var storyboard = CreateStoryboard(useAnimation);
            // Pages outside the range about to be laid out are removed before the remaining ones
            // are placed.
            DeleteUnusedPages(animationFirst, animationLast);
            for (var i = animationFirst; i <= animationLast; i++)
            {
                Point point = GetPagePosition(i).Add(origin);
                Point prevPoint =
                    useAnimation ?
                        prevContinuedPageModel.GetPagePosition(i).Add(prevContinuedPageModel.origin) : 
                        new Point();
                // Without animation, a zero scale and a default point are passed as the previous
                // state.
                double prevScale = useAnimation ? prevContinuedPageModel._scale : 0;
                SetupPage(i, _scale, point, prevScale, prevPoint, storyboard);
            }
            StartAnimation(storyboard);
        }

        public override double VScrollBarLarge
        {
            get
            {
                // The base large scroll step is divided by the page count.
                return base.VScrollBarLarge / Document.Pages.Count;
            }
        }

        public override void DocumentHome()
        {
            origin = new Point(Margin, Margin);
            Invalidate();
        }

        public override void DocumentEnd()
        {
            // Aligns the strip's bottom edge Margin above the bottom of the client area.
            origin = new Point(Margin, ClientSize.Height - ScaledPageArea.Height - Margin);
            Invalidate();
        }

        public override void PageHome()
        {
            // Same formula as the PageNumber setter, used to return to the top of the current
            // page.
            origin = new Point(Margin, -Gap * (PageNumber - 1) - posInfos[PageNumber - 1].Y * _scale + Gap);
            Invalidate();
        }

        public override void PageEnd()
        {
            // Puts the current page's bottom edge at the bottom of the client area by subtracting
            // the gaps above it, its scaled offset plus scaled height, and one more Gap.
            var y = ClientSize.Height - Gap * (PageNumber - 1) - (posInfos[PageNumber - 1].Y + Document.Pages[PageNumber - 1].Height) * _scale - Gap;
            origin = new Point(Margin, y);
            Invalidate();
        }
    }
}
