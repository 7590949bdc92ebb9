/*
 * Lays out every page of the document in one vertical column and maps between that layout, the
 * scroll origin and the current page number. The constructor records each page's unscaled top
 * offset in posInfos and the overall unscaled size in PagesArea. Screen positions then add the
 * inherited origin, multiply offsets by scale and add a fixed, unscaled Gap between consecutive
 * pages. UpdateContent recalculates page number, zoom and origin, finds the pages that overlap the
 * client area and positions their presenters, optionally animating from a previous model's layout.
 * Navigation members move origin and then call Invalidate so the view is rebuilt.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using GarteTo.Reporting.Silverlight.Client.Utils;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class ContinuedPageModel : DocumentViewModel
    {
        /// <summary>
        /// Unscaled offset of a page's top-left corner within the column, before any gaps are
        /// added.
        /// </summary>
        struct PagePosInfo
        {
            public double X { get; set; }
            public double Y { get; set; }
        }

        /// <summary>
        /// One entry per document page, indexed by page number minus one; Clone hands this same
        /// array to the copy.
        /// </summary>
        PagePosInfo[] posInfos;

        /// <summary>
        /// One-based page at the view centre; UpdateContent recomputes it from the origin after
        /// each change.
        /// </summary>
        private int pageNumber = 1;

        /// <summary>
        /// Unscaled size of the column: the sum of page heights by the widest page width, with no
        /// gaps included.
        /// </summary>
        private Size PagesArea;

        public ContinuedPageModel(ViewManager manager)
            : base(manager)
        {
            origin = new Point(Margin, Margin);

            posInfos = new PagePosInfo[Document.Pages.Count];

            double x = 0;
            double y = 0;
            PagesArea = new Size();

            // Pages stack top to bottom, so X stays 0 and Y is the sum of earlier page heights;
            // e.g. heights 100, 120 and 100 give tops 0, 100 and 220 and a column height of 320.
            for (int n = 0; n < Document.Pages.Count; n++)
            {
                Page page = Document.Pages[n];

                posInfos[n] = new PagePosInfo() { X = x, Y = y };
                y += page.Height;
                PagesArea.Height += page.Height;
                PagesArea.Width = Math.Max(PagesArea.Width, page.Width);
            }
        }

        /// <summary>
        /// Builds an instance with no layout for Clone to fill in; the flag only tells this
        /// overload apart from the public one.
        /// </summary>
        private ContinuedPageModel(ViewManager manager, bool p)
            : base(manager)
        {
        }

        public override int PageNumber
        {
            get { return pageNumber; }

            set
            {
                if (pageNumber != value)
                {
                    if (value < 1 || value > Document.Pages.Count)
                    {
                        throw new ArgumentException();
                    }

                    pageNumber = value;
                    // Puts the chosen page's top Gap below the client top: with heights of 100,
                    // Gap 10 and scale 1, page 3 gives origin.Y = -20 - 200 + 10 = -210, and its
                    // top lands at -210 + 200 + 20 = 10.
                    origin = new Point((Margin), -Gap * (PageNumber - 1) - posInfos[PageNumber - 1].Y * scale + Gap);
                    Invalidate();
                }
            }
        }

        protected override Size ScaledPageArea
        {
            // Gaps are added after scaling, one between each pair of neighbouring pages.
            get { return new Size(PagesArea.Width * scale, PagesArea.Height * scale + Gap * (Document.Pages.Count - 1)); }
        }

        private double GetPageY(int pageNumber)
        {
            // Offset of a page's top from origin on screen: its scaled column offset plus one Gap
            // for each earlier page.
            return posInfos[pageNumber - 1].Y * scale + Gap * (pageNumber - 1);
        }

        private double GetPageX(int pageNumber)
        {
            return 0;
        }

        private void CalculatePageNumber()
        {
            // The page under the client centre becomes the current page.
            pageNumber = PageNumberByPoint(new Point(ClientSize.Width / 2, ClientSize.Height / 2));
        }

        public override ViewModel Clone()
        {
            return new ContinuedPageModel(ViewManager, false) { PagesArea = PagesArea, posInfos = posInfos, origin = origin, pageNumber = pageNumber, scale = scale, mode = mode, _searchResult = _searchResult };
        }

        protected override Rect RectToScreen(ReportRegion region)
        {
            Rect rect = region.Rectangle;

            double left = origin.X + GetPageX(region.PageNumber) + rect.X * scale;
            double top = origin.Y + GetPageY(region.PageNumber) + rect.Y * scale;
            double width = rect.Width * scale;
            double height = rect.Height * scale;

            return new Rect(left, top, width, height);
        }

        public override void EnsureVisible(ReportRegion region, bool alignTop)
        {
            MakeVisible(region, alignTop);
            
            Invalidate();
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
            int pageNumber = PageNumberByPoint(center);
            return new Size(0, (pageNumber - 1) * Gap);
        }

        /// <summary>
        /// Walks pages in order until one's top lies below the point; the page before it contains
        /// the point. A point above the first page yields 1, and a point below every page top
        /// yields the last page.
        /// </summary>
        private int PageNumberByPoint(Point point)
        {
            for (int n = 0; n < Document.Pages.Count; n++)
            {
                if (posInfos[n].Y * scale + Gap * n + origin.Y > point.Y)
                {
                    return n <= 0 ? 1 : n;
                }
            }

            return Document.Pages.Count;
        }

        private Point GetPagePosition(int pageNumber)
        {
            return new Point(
                posInfos[pageNumber - 1].X * scale,
                posInfos[pageNumber - 1].Y * scale + Gap * (pageNumber - 1));
        }

        private bool Intersect(int begin1, int end1, int begin2, int end2)
        {
            // True when either end of the second range lies within the first, ends included.
            return begin2 <= end1 && begin2 >= begin1 || end2 <= end1 && end2 >= begin1;
        }

        protected internal override void UpdateContent(ViewModel prevViewModel, bool useAnimation)
        {
            // Page number is taken first so CalculateZoom fits the page at the centre; zoom and
            // origin may then move the column, so the page number is taken again at the end.
            CalculatePageNumber();
            CalculateZoom();
            CalculateOrigin();
            CalculatePageNumber();

            ContinuedPageModel prevModel = prevViewModel as ContinuedPageModel;

            int firstPage = GetFirstPage();
            int lastPage = GetLastPage();
            int prevFirstPage = 0;
            int prevLastPage = 0;

            int begin = firstPage;
            int end = lastPage;

            if (prevModel != null)
            {
                prevFirstPage = prevModel.GetFirstPage();
                prevLastPage = prevModel.GetLastPage();
            }

            if (useAnimation)
            {
                // Animation is kept only when a previous model exists and its visible pages touch
                // the current range widened by one page each way.
                useAnimation = prevModel != null && Intersect(firstPage - 1, lastPage + 1, prevFirstPage, prevLastPage);
            }

            if (useAnimation)
            {
                // Covers both ranges so pages entering or leaving the view are animated from their
                // old positions too.
                begin = Math.Min(firstPage, prevFirstPage);
                end = Math.Max(lastPage, prevLastPage);
            }

            Storyboard storyboard = CreateStoryboard(useAnimation);

            DeleteUnusedPages(begin, end);

            for (int n = begin; n <= end; n++)
            {
                Point position = GetPagePosition(n).Add(origin);
                // Without animation SetupPage gets no storyboard, so the previous position and
                // scale are not read.
                Point prevPosition = useAnimation ? prevModel.GetPagePosition(n).Add(prevModel.origin) : new Point();
                double prevScale = useAnimation ? prevModel.scale : 0;

                SetupPage(n, scale, position, prevScale, prevPosition, storyboard);
            }

            StartAnimation(storyboard);
        }

        protected override void OnZoomChanged(double oldScale)
        {
            base.OnZoomChanged(oldScale);

            if (scale != oldScale)
            {
                // Keeps the content at the vertical centre of the view fixed while scaling; gaps
                // before the current page are taken out before scaling and put back after, since
                // they do not scale. From scale 1 to 2 with origin.Y 0, client height 400 and page
                // 1, origin.Y becomes 2 × (0 - 200) + 200 = -200, so content at 200 stays at
                // screen 200.
                origin.Y = (scale / oldScale * (
                    origin.Y - View.ClientSize.Height / 2 + Gap * (PageNumber - 1)
                    ) + View.ClientSize.Height / 2 - Gap * (PageNumber - 1));
            }
        }

        public override double VScrollBarLarge
        {
            // Divides the base large step by the page count, so one large step covers a smaller
            // share of a long column.
            get { return base.VScrollBarLarge / Document.Pages.Count; }
        }
        
        public override void DocumentHome()
        {
            origin = new Point(Margin, Margin);
            Invalidate();
        }

        public override void DocumentEnd()
        {
            // Puts the bottom of the last page Margin above the client bottom.
            origin = new Point(Margin, ClientSize.Height - ScaledPageArea.Height - Margin);
            Invalidate();
        }

        public override void PageHome()
        {
            origin = new Point((Margin), -Gap * (PageNumber - 1) - posInfos[PageNumber - 1].Y * scale+ Gap);
            Invalidate();
        }

        public override void PageEnd()
        {
            // Puts the current page's bottom Gap above the client bottom: adding its scaled top
            // and height and the earlier gaps back to pos leaves ClientSize.Height - Gap.
            double pos = ClientSize.Height - Gap * (PageNumber - 1) - (posInfos[PageNumber - 1].Y + Document.Pages[PageNumber - 1].Height) * scale - Gap;
            origin = new Point((Margin), pos);
            Invalidate();
        }
    }
}
