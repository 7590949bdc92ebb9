/*
 * Lays out every page of the document in one vertical column and maps the scroll origin, zoom and
 * current page number onto that column. Each page's top is the sum of the heights above it.
 * Positions are stored unscaled, and screen positions multiply them by scale and add one unscaled
 * Gap per preceding page. UpdateContent drives each refresh: it recomputes page number, zoom and
 * origin, finds the visible page range, prunes presenters, and sets up or animates the visible
 * pages plus any neighbour page on each side. Navigation members move origin and then call
 * Invalidate.
 */
using System;
using GarteTo.Reporting.WPF.Utils;

namespace GarteTo.Reporting.WPF
{
    internal class ContinuedPageModel : DocumentViewModel
    {
        /// <summary>
        /// Uses the performance settings held by the manager, so page-buffer limits apply to this
        /// view.
        /// </summary>
        public ContinuedPageModel(Managing.ViewManager manager)
            : this(manager, manager.PerformanceSettings)
        {
        }

        /// <summary>
        /// Builds the column layout once, from the page sizes of the document current at
        /// construction time.
        /// </summary>
        internal ContinuedPageModel(Managing.ViewManager manager, Model.IPerformanceSettings performanceSettings)
            :base(manager, performanceSettings)
        {
            // Starts with the top-left of the first page one margin in from the client corner.
            origin = new System.Windows.Point(Margin, Margin);
            
            posInfos = new PagePosInfo[Document.Pages.Count];
            // x never changes, so every page keeps X = 0 and the column is left-aligned.
            Double x = 0;
            Double y = 0;
            PagesArea = new System.Windows.Size();
            for (int i = 0; i < Document.Pages.Count; i++)
            {
                Model.Page page = Document.Pages[i];
                posInfos[i] = new PagePosInfo
                {
                    X = x,
                    Y = y,
                };
                // y accumulates unscaled heights: for pages 800, 800 and 1000 high the stored Y
                // values are 0, 800 and 1600.
                y += page.Height;
                PagesArea.Height += page.Height;
                // The column is as wide as its widest page.
                PagesArea.Width = Math.Max(PagesArea.Width, page.Width);
            }
        }

        /// <summary>
        /// Skips the layout pass; Clone calls this and then fills the layout fields through
        /// CopyProperties.
        /// </summary>
        private ContinuedPageModel(Managing.ViewManager manager, bool p)
            : base(manager)
        { 
            
        }

        /// <summary>
        /// Unscaled offset of one page's top-left corner inside the column.
        /// </summary>
        private struct PagePosInfo
        {
            public Double X { get; set; }
            public Double Y { get; set; }
        }
        /// <summary>
        /// Indexed by page number minus one.
        /// </summary>
        private PagePosInfo[] posInfos;
        /// <summary>
        /// Unscaled size of the whole column, without gaps.
        /// </summary>
        private System.Windows.Size PagesArea;
        /// <summary>
        /// One-based page number.
        /// </summary>
        private int pageNumber = 1;

        public override int PageNumber
        {
            get
            {
                return pageNumber;
            }
            set
            {
                if (pageNumber != value)
                {
                    // Any value outside 1 to the page count throws before any state changes.
                    if (value < 1 || value > Document.Pages.Count)
                        throw new ArgumentException();
                    pageNumber = value;
                    // Puts the chosen page's top at screen y = Gap: origin.Y plus GetPageY for
                    // that page cancels to Gap.
                    origin = new System.Windows.Point(Margin, -Gap * (PageNumber - 1) - posInfos[PageNumber - 1].Y * scale + Gap);
                    Invalidate();
                }
            }
        }

        protected override System.Windows.Size ScaledPageArea
        {
            get
            {
                // Gaps are added unscaled, one between each pair of pages: three 800-high pages at
                // scale 0.5 with Gap 10 give a height of 1220.
                return new System.Windows.Size(
                    PagesArea.Width * scale,
                    PagesArea.Height * scale + Gap * (Document.Pages.Count - 1));
            }
        }

        private Double GetPageY(int pageNumber)
        {
            // Scaled offset of a page's top from origin; with 1000-high pages, scale 0.5 and Gap
            // 10, page 3 sits at 1000 + 20 = 1020.
            return posInfos[pageNumber - 1].Y * scale + Gap * (pageNumber - 1);
        }

        private Double GetPageX(int pageNumber)
        {
            return 0;
        }

        private void CalculatePageNumber()
        {
            // The current page is the one under the vertical centre of the client area.
            pageNumber = PageNumberByPoint(new System.Windows.Point(ClientSize.Width / 2, ClientSize.Height / 2));
        }

        protected override void CopyProperties(DocumentViewModel source)
        {
            base.CopyProperties(source);
            // A source of another view type contributes only the base fields; the layout stays as
            // built.
            ContinuedPageModel continuedSource = source as ContinuedPageModel;
            if (continuedSource != null)
            {
                PagesArea = continuedSource.PagesArea;
                // Both models then share the same array.
                posInfos = continuedSource.posInfos;
                pageNumber = continuedSource.pageNumber;
            }
        }

        public override ViewModel Clone()
        {
            // The private constructor avoids recomputing the layout, since CopyProperties copies
            // it from this instance.
            ContinuedPageModel result = new ContinuedPageModel(ViewManager, false);
            result.CopyProperties(this);
            return result;
        }

        protected override System.Windows.Rect RectToScreen(Model.ReportRegion region)
        {
            System.Windows.Rect bounds = region.Rectangle;
            // Region coordinates are page-relative and unscaled, so they are scaled and shifted by
            // the page's column offset and the origin.
            Double left = origin.X + GetPageX(region.PageNumber) + bounds.X * scale;
            Double top = origin.Y + GetPageY(region.PageNumber) + bounds.Y * scale;
            Double width = bounds.Width * scale;
            Double height = bounds.Height * scale;
            return new System.Windows.Rect(left, top, width, height);
        }

        public override void EnsureVisible(Model.ReportRegion region, bool alignTop)
        {
            // Only moves origin; Invalidate then triggers a redraw so CalculateOrigin can clamp
            // the result.
            MakeVisible(region, alignTop);
            Invalidate();
        }

        private int GetFirstPage()
        {
            // Probing at y = Gap matches where PageNumber and PageHome place a page's top.
            return PageNumberByPoint(new System.Windows.Point(0, Gap));
        }

        private int GetLastPage()
        {
            return PageNumberByPoint(new System.Windows.Point(ClientSize.Width, ClientSize.Height));
        }

        protected override System.Windows.Size GetGap(System.Windows.Point center)
        {
            // Vertical offset from the gaps above the page under the given point; ChangeZoom and
            // ZoomWindow use it to keep unscaled gaps out of their scaling.
            int p = PageNumberByPoint(center);
            return new System.Windows.Size(0, (p - 1) * Gap);
        }

        private int PageNumberByPoint(System.Windows.Point point)
        {
            // Finds the first page whose screen top lies below the point; the point is then on the
            // page before it, which as a one-based number equals i.
            for (int i = 0; i < Document.Pages.Count; i++)
            {
                if ((posInfos[i].Y * scale + Gap * i + origin.Y) > point.Y)
                {
                    // A point above the first page's top still maps to page 1.
                    if (i <= 0)
                    {
                        return 1;
                    }
                    return i;
                }
            }
            // A point below every page top falls on the last page.
            return Document.Pages.Count;
        }

        private System.Windows.Point GetPagePosition(int pageNumber)
        {
            return new System.Windows.Point(
                posInfos[pageNumber - 1].X * scale,
                posInfos[pageNumber - 1].Y * scale + Gap * (pageNumber - 1));
        }
        
        /// <summary>
        /// True when either end of the second range lies inside the first, both bounds inclusive.
        /// </summary>
        private bool Intersect(int begin1, int end1, int begin2, int end2)
        {
            return (begin2 <= end1 && begin2 >= begin1)
                || (end2 <= end1 && end2 >= begin1);
        }

        protected internal override void UpdateContent(ViewModel prevViewModel, Boolean useAnimation)
        {
            // The page number is computed first because fit-mode zoom uses the current page's
            // size, then again because zoom and origin changes may move another page under the
            // centre.
            CalculatePageNumber();
            CalculateZoom();
            CalculateOrigin();
            CalculatePageNumber();

            ContinuedPageModel prev = prevViewModel as ContinuedPageModel;
            Int32 begin = GetFirstPage();
            Int32 end = GetLastPage();
            Int32 prevBegin = 0;
            Int32 prevEnd = 0;
            Int32 loadBegin = begin;
            Int32 loadEnd = end;
            
            if (prev != null) 
            {
                prevBegin = prev.GetFirstPage();
                prevEnd = prev.GetLastPage();
            }

            // Animation is kept only if the previous view's range touches the new range widened by
            // one page; for new pages 5 to 6 and previous 3 to 4, Intersect(4, 7, 3, 4) is true.
            if (useAnimation)
                useAnimation = (prev != null && Intersect(begin - 1, end + 1, prevBegin, prevEnd));

            if (useAnimation)
            {
                // While animating, pages of both old and new ranges are set up so pages leaving
                // the view also move.
                loadBegin = Math.Min(begin, prevBegin);
                loadEnd = Math.Max(end, prevEnd);
            }

            System.Windows.Media.Animation.Storyboard storyboard = CreateStoryboard(useAnimation);
            // Presenters outside the current visible range are removed before loading; the loops
            // below then recreate any presenter they need.
            DeleteUnusedPages();

            for (int i = loadBegin; i <= loadEnd; i++)
            {
                LoadPage(useAnimation, prev, storyboard, i, true);
            }

            // One page beyond each end is prepared without animation and loaded with low priority.
            if (loadBegin > 1)
                LoadPage(false, prev, storyboard, loadBegin - 1, false);
            if (loadEnd < Document.Pages.Count)
                LoadPage(false, prev, storyboard, loadEnd + 1, false);

            StartAnimation(storyboard);
        }

        protected override void OnZoomChanged(double oldScale)
        {
            base.OnZoomChanged(oldScale);
            if (scale != oldScale)
            {
                // Keeps the content point at the client's vertical centre fixed across the scale
                // change, with the unscaled gaps above the current page taken out before scaling
                // and added back after; with height 800, Gap 0, origin.Y 0 and scale 1 to 2,
                // origin.Y becomes -400.
                origin.Y = (scale / oldScale) * (origin.Y - View.ClientSize.Height / 2 + Gap * (PageNumber - 1)) + View.ClientSize.Height / 2 - Gap * (PageNumber - 1);
            }
        }

        private void LoadPage(Boolean useAnimation, ContinuedPageModel prev, System.Windows.Media.Animation.Storyboard storyboard, int i, bool isPrioritized)
        {
            // Without animation prev may be null, so the old position and scale are only read when
            // animating.
            System.Windows.Point pos = GetPagePosition(i).Add(origin);
            System.Windows.Point oldPos = useAnimation ? prev.GetPagePosition(i).Add(prev.origin) : new System.Windows.Point();
            double oldScale = useAnimation ? prev.scale : 0;
            SetupPage(i, scale, pos, oldScale, oldPos, storyboard, isPrioritized);
        }
        
        public override double VScrollBarLarge
        {
            get
            {
                // One page of the column moves a large scroll step divided by the page count.
                return base.VScrollBarLarge / Document.Pages.Count;
            }
        }

        public override void DocumentHome()
        {
            origin = new System.Windows.Point(Margin, Margin);
            Invalidate();
        }

        public override void DocumentEnd()
        {
            // Puts the bottom of the whole column one margin above the client's bottom edge.
            origin = new System.Windows.Point(Margin, ClientSize.Height - ScaledPageArea.Height - Margin);
            Invalidate();
        }

        public override void PageHome()
        {
            // Same placement as the PageNumber setter: the current page's top at screen y = Gap.
            origin = new System.Windows.Point(Margin, -Gap * (PageNumber - 1) - posInfos[PageNumber - 1].Y * scale + Gap);
            Invalidate();
        }

        public override void PageEnd()
        {
            // Puts the current page's bottom at screen y = client height minus Gap.
            Double y = ClientSize.Height - Gap * (PageNumber - 1) - (posInfos[PageNumber - 1].Y + Document.Pages[PageNumber - 1].Height) * scale - Gap;
            origin = new System.Windows.Point(Margin, y);
            Invalidate();
        }

        protected override int GetFirstVisiblePageIndex()
        {
            return GetFirstPage();
        }

        protected override int GetLastVisiblePageIndex()
        {
            return GetLastPage();
        }
    }
}
