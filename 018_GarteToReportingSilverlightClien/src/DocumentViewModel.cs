/*
 * Supplies the shared behaviour of page-based view models: zoom, scrolling, panning, page
 * navigation, search highlighting and the creation, placement and animation of page presenters.
 * All of it rests on three fields, origin (screen position of the layout's top-left), scale and
 * mode, which subclasses turn into geometry through ScaledPageArea, GetGap and RectToScreen. Most
 * commands change origin, scale or mode and then call Invalidate, which asks ViewManager to
 * rebuild the view; a subclass's UpdateContent then uses CalculateZoom, CalculateOrigin,
 * DeleteUnusedPages, SetupPage and StartAnimation to redraw. Scroll-bar values are derived from
 * origin and ScaledPageArea rather than stored.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using GarteTo.Reporting.Silverlight.Client.ReportService;
using GarteTo.Reporting.Silverlight.Client.Utils;

namespace GarteTo.Reporting.Silverlight.Client
{
    public abstract class DocumentViewModel : ViewModel
    {
        /// <summary>
        /// Space kept between the page layout and the client edges, read once from the report
        /// viewer.
        /// </summary>
        protected readonly double Margin;

        /// <summary>
        /// Unscaled space between consecutive pages, read once from the report viewer.
        /// </summary>
        protected readonly double Gap;

        /// <summary>
        /// Screen position of the layout's top-left corner; it goes negative when content is
        /// scrolled past the client top or left.
        /// </summary>
        internal Point origin;

        internal ZoomMode mode;

        /// <summary>
        /// Whole layout size at the current scale, gaps included; used for centring, clamping and
        /// the scroll bars.
        /// </summary>
        protected abstract Size ScaledPageArea { get; }

        /// <summary>
        /// Gap offset at a point, which the zoom methods add to origin before scaling and take out
        /// again after.
        /// </summary>
        protected abstract Size GetGap(Point center);

        protected abstract Rect RectToScreen(ReportRegion region);

        /// <summary>
        /// Current zoom factor applied to page coordinates; 1 shows pages at their own size.
        /// </summary>
        internal double scale = 1.0;

        /// <summary>
        /// Search result this model last showed or published; it starts as not found.
        /// </summary>
        protected internal SearchResult _searchResult = new SearchResult() { TextFound = false };

        public DocumentViewModel(ViewManager viewManager)
            : base(viewManager)
        {
            IReportViewer viewer = ViewManager.GetService<IReportViewer>();

            Gap = viewer.PageGap;
            Margin = viewer.PageMargin;
        }

        protected Document Document
        {
            get { return ViewManager.DocumentManager.Document; }
        }

        public override Zoom Zoom
        {
            get { return new Zoom(mode, scale); }

            set
            {
                Zoom zoom = Zoom;
                // Only a real change of scale or mode triggers a redraw.
                if (zoom.Scale != value.Scale || Zoom.Mode != value.Mode)
                {
                    scale = value.Scale;
                    mode = value.Mode;
                    Invalidate();
                }
            }
        }

        protected void Invalidate()
        {
            // Redraws without animation whether or not this model is the active one.
            ViewManager.UpdateView(false);
        }

        protected void Invalidate(bool useAnimation)
        {
            // Redraws only when this model is the one the view manager currently holds.
            if (ViewManager.ViewModel == this)
            {
                ViewManager.UpdateView(useAnimation);
            }
        }

        /// <summary>
        /// This recomputes the scale from the page the view is on when the mode is WholePage or
        /// PageWidth, and it leaves the Scale mode untouched. The result is always clamped to the
        /// range MinZoom to MaxZoom.
        /// </summary>
        protected void CalculateZoom()
        {
            Page currentPage = Document.Pages[PageNumber - 1];

            Size currentPageSize = new Size(currentPage.Width, currentPage.Height);

            // WholePage example: client 800 × 600, Margin 10 and a 600 × 800 page give 580 / 800 =
            // 0.725 against 780 / 600 = 1.3, so 0.725 fits the whole page.
            switch (mode)
            {
                case ZoomMode.WholePage:
                {
                    double heightScale = (View.ClientSize.Height - Margin * 2) / currentPageSize.Height;
                    double widthScale = (View.ClientSize.Width - Margin * 2) / currentPageSize.Width;

                    double oldScale = scale;

                    scale = Math.Min(heightScale, widthScale);

                    // OnZoomChanged sees the unclamped scale, since the MinZoom and MaxZoom limits
                    // are applied after the switch.
                    OnZoomChanged(oldScale);

                    break;
                }

                case ZoomMode.PageWidth:
                {
                    double oldScale = scale;
                    scale = (View.ClientSize.Width - Margin * 2) / currentPageSize.Width;
                    OnZoomChanged(oldScale);

                    break;
                }
            }

            if (scale > MaxZoom)
            {
                scale = MaxZoom;
            }

            if (scale < MinZoom)
            {
                scale = MinZoom;
            }
        }

        protected virtual void OnZoomChanged(double oldScale)
        {
        }

        protected virtual void CalculateOrigin()
        {
            Size areaSize = ScaledPageArea;

            Size clientSize = View.ClientSize;

            // A layout narrower than the client is centred; a wider one is held so neither edge
            // moves more than Margin inside the client: client 500, width 1000 and Margin 10 allow
            // origin.X from -510 to 10.
            if (areaSize.Width + Margin * 2 <= clientSize.Width)
            {
                origin.X = (clientSize.Width - areaSize.Width) / 2;
            }
            else
            {
                if (origin.X > Margin)
                {
                    origin.X = Margin;
                }

                if (origin.X < -Margin-areaSize.Width+clientSize.Width)
                {
                    origin.X = -Margin-areaSize.Width+clientSize.Width;
                }
            }

            // Same rule vertically, using the layout height.
            if (areaSize.Height + Margin * 2 <= clientSize.Height)
            {
                origin.Y = (clientSize.Height - areaSize.Height) / 2;
            }
            else
            {
                if (origin.Y > Margin)
                {
                    origin.Y = Margin;
                }

                if (origin.Y < -Margin-areaSize.Height+clientSize.Height)
                {
                    origin.Y = -Margin-areaSize.Height+clientSize.Height;
                }
            }
        }

        protected void MakeVisible(ReportRegion region, bool alignTop)
        {
            // Scrolls only as far as needed to bring the region into view, then optionally aligns
            // it.
            Rect everything = RectToScreen(region);
            Rect clientRect = new Rect(0.0, 0.0, ClientSize.Width, ClientSize.Height);

            // Bottom and right are fixed first; the rectangle is recomputed and top and left are
            // fixed after, so for a region larger than the client its top-left edge ends up
            // visible.
            if (everything.Bottom > clientRect.Bottom)
            {
                origin.Y -= everything.Bottom - clientRect.Bottom;
            }

            if (everything.Right > clientRect.Right)
            {
                origin.X -= everything.Right - clientRect.Right;
            }

            everything = RectToScreen(region);

            if (everything.Top < clientRect.Top)
            {
                origin.Y -= everything.Top - clientRect.Top;
            }

            if (everything.Left < clientRect.Left)
            {
                origin.X -= everything.Left - clientRect.Left;
            }

            everything = RectToScreen(region);

            if (alignTop)
            {
                // Aligning puts the region's top Margin below the client top and moves
                // horizontally back to the left margin.
                origin.Y -= everything.Top - Margin;
                origin.X = Margin;
            }
        }         
        
        protected void DeleteUnusedPages(int firstPage, int lastPage)
        {
            // Walks backwards so removing a child does not shift the ones still to visit; children
            // that are not presenters are removed, and presenters outside the range are removed
            // and disposed.
            for (int n = View.ContentLayer.Children.Count - 1; n >= 0; n--)
            {
                PagePresenter presenter = View.ContentLayer.Children[n] as PagePresenter;
                if (presenter == null)
                {
                    View.ContentLayer.Children.RemoveAt(n);
                }
                else if (presenter.Page.PageNumber < firstPage || presenter.Page.PageNumber > lastPage)
                {
                    View.ContentLayer.Children.Remove(presenter);
                    presenter.Dispose();
                }
            }
        }

        protected void SetupPage(int pageNumber, double scale, Point pos, double oldScale, Point oldPos, Storyboard storyboard)
        {
            PagePresenter view = EnsurePageView(pageNumber);

            ScaleTransform scaleTransform = new ScaleTransform();
            scaleTransform.ScaleX = scale;
            scaleTransform.ScaleY = scale;
            
            TranslateTransform translateTransform = new TranslateTransform();
            translateTransform.X = pos.X;
            translateTransform.Y = pos.Y;

            // Scale is applied before translation, so pos is in screen units and is not multiplied
            // by scale.
            TransformGroup transformGroup = new TransformGroup();
            transformGroup.Children.Add(scaleTransform);
            transformGroup.Children.Add(translateTransform);

            // With a storyboard, four animations move scale and translation from the old values to
            // the new ones over the storyboard's duration; the transforms still carry the final
            // values.
            if (storyboard != null)
            {
                Duration duration = storyboard.Duration;

                DoubleAnimation scaleXAnimation = new DoubleAnimation();
                scaleXAnimation.Duration = duration;
                scaleXAnimation.From = oldScale;
                scaleXAnimation.To = scale;

                DoubleAnimation scaleYAnimation = new DoubleAnimation();
                scaleYAnimation.Duration = duration;
                scaleYAnimation.From = oldScale;
                scaleYAnimation.To = scale;

                DoubleAnimation translateXAnimation = new DoubleAnimation();
                translateXAnimation.Duration = duration;
                translateXAnimation.From = oldPos.X;
                translateXAnimation.To = pos.X;

                DoubleAnimation translateYAnimation = new DoubleAnimation();
                translateYAnimation.Duration = duration;
                translateYAnimation.From = oldPos.Y;
                translateYAnimation.To = pos.Y;

                storyboard.Children.Add(scaleXAnimation);
                storyboard.Children.Add(scaleYAnimation);
                storyboard.Children.Add(translateXAnimation);
                storyboard.Children.Add(translateYAnimation);

                Storyboard.SetTarget(scaleXAnimation, scaleTransform);
                Storyboard.SetTargetProperty(scaleXAnimation, new PropertyPath("ScaleX"));

                Storyboard.SetTarget(scaleYAnimation, scaleTransform);
                Storyboard.SetTargetProperty(scaleYAnimation, new PropertyPath("ScaleY"));

                Storyboard.SetTarget(translateXAnimation, translateTransform);
                Storyboard.SetTargetProperty(translateXAnimation, new PropertyPath("X"));

                Storyboard.SetTarget(translateYAnimation, translateTransform);
                Storyboard.SetTargetProperty(translateYAnimation, new PropertyPath("Y"));
            }

            view.RenderTransform = transformGroup;
        }

        protected void StartAnimation(Storyboard storyboard)
        {
            // A null storyboard means no animation, so any running one is stopped rather than left
            // to finish.
            if (storyboard != null)
            {
                ViewManager.BeginAnimation(storyboard);
            }
            else
            {
                ViewManager.StopAnimation();
            }
        }

        protected Storyboard CreateStoryboard(bool useAnimation)
        {
            if (useAnimation)
            {
                // Duration is read from the report viewer each time a storyboard is made.
                Duration duration = ViewManager.GetService<IReportViewer>().AnimationDuration;

                Storyboard storyboard = new Storyboard();

                storyboard.Duration = duration;

                return storyboard;
            }
            else
            {
                return null;
            }
        }

        public override void PanView(Point point)
        {
            // Adds the offset directly; limits are applied later when UpdateContent calls
            // CalculateOrigin.
            origin = origin.Add(point);
            ViewManager.UpdateView(false);
        }

        public override void ChangeZoom(Point center, double scale, bool useAnimation)
        {
            if (scale > MaxZoom)
            {
                scale = MaxZoom;
            }

            if (scale < MinZoom)
            {
                scale = MinZoom;
            }

            // Gap offset is added first so the scaling below works on gapless content, then
            // removed afterwards.
            Size gap = GetGap(center);
            origin = origin.Add(gap);

            // Keeps the content under center fixed: origin (0,0), center (100,100) and scale 1 to
            // 2 give relCenter (200,200) and origin (-100,-100), so content once at 100 is again
            // at screen 100.
            Point relCenter = (center.Substract(origin)).Multiply(scale / this.scale);
            origin = center.Substract(relCenter);

            origin = origin.Substract(gap);

            this.scale = scale;
            // An explicit scale switches mode to Scale, so CalculateZoom stops refitting to the
            // page.
            mode = ZoomMode.Scale;
            Invalidate(useAnimation);
        }

        public override void ChangeZoom(ZoomMode mode, bool useAnimation)
        {
            // Only the mode changes here; CalculateZoom works out the matching scale during the
            // redraw.
            this.mode = mode;
            Invalidate(useAnimation);
        }

        public override void MouseWheel(double delta)
        {
            // Wheel delta moves the content directly in screen units.
            origin.Y += delta;
            Invalidate();
        }

        public override void ZoomWindow(Rect rect, bool useAnimation)
        {
            // Gap offset is taken at the centre of the selection.
            Size gap = GetGap(new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2));

            // Factor by which the selection is smaller than the client on its tighter side; the
            // new scale is the current one divided by it.
            double scale = Math.Max(rect.Width / ClientSize.Width, rect.Height / ClientSize.Height);
            // Caps the new scale at 10: scale 2 and a 40 × 30 selection in an 800 × 600 client
            // give factor 0.05 and scale 40, so the factor becomes 0.2 and the scale 10.
            if (Zoom.Scale / scale > 10)
            {
                scale = Zoom.Scale / 10;
            }

            origin = origin.Add(gap);
            // Moves the selection's top-left to origin and scales by the factor, then shifts so
            // the selection's centre sits at the client centre.
            origin = (origin.Substract(new Point(rect.X, rect.Y))).Divide(scale);
            origin = origin.Add(ClientSize.Divide(2));
            origin = origin.Substract((new Point(rect.Width, rect.Height)).Divide(2 * scale));
            origin = origin.Substract(gap);

            mode = ZoomMode.Scale;
            this.scale /= scale;
            Invalidate(useAnimation);
        }

        public override bool CanGoToNextPage
        {
            get { return PageNumber < Document.Pages.Count; }
        }

        public override bool CanGoToPrevPage
        {
            get { return PageNumber > 1; }
        }

        public override void GoToFirstPage()
        {
            PageNumber = 1;
        }

        public override void GoToNextPage()
        {
            // Throws on the last page instead of clamping; CanGoToNextPage reports this case
            // beforehand.
            if (PageNumber == Document.Pages.Count)
            {
                throw new InvalidOperationException();
            }

            PageNumber += 1;
        }

        public override void GoToLastPage()
        {
            PageNumber = Document.Pages.Count;
        }

        public override void GoToPrevPage()
        {
            // Throws on the first page, the case CanGoToPrevPage reports.
            if (PageNumber < 2)
            {
                throw new InvalidOperationException();
            }

            PageNumber -= 1;
        }

        public override void PageDown()
        {
            // Moves content up by one client height; CalculateOrigin clamps it at the end of the
            // layout.
            origin.Y -= ClientSize.Height;
            Invalidate();
        }

        public override void PageUp()
        {
            origin.Y += ClientSize.Height;
            Invalidate();
        }

        protected PagePresenter EnsurePageView(int pageNumber)
        {
            // Returns the presenter already showing the page, or creates one, styles it, adds it
            // to the content layer and starts loading the page when it is not yet loaded.
            Page page = ViewManager.DocumentManager.Document.Pages[pageNumber - 1];

            PagePresenter pageView = GetCorrespondingPageView(page);

            if (pageView == null)
            {
                pageView = new PagePresenter();

                Style style = ViewManager.GetService<IReportViewer>().PagePresenterStyle;
                if (style != null)
                {
                    pageView.Style = style;
                }

                View.ContentLayer.Children.Add(pageView);
                pageView.ViewManager = ViewManager;
                Style loadingPageStyle = ViewManager.GetService<IReportViewer>().LoadingPageStyle;
                pageView.Init(page, loadingPageStyle);

                if (!page.IsLoaded)
                {
                    // LoadPage takes the page's zero-based index.
                    ViewManager.DocumentManager.LoadPage(ViewManager.DocumentManager.Document.Pages.IndexOf(page));
                }
            }

            return pageView;
        }

        private PagePresenter GetCorrespondingPageView(Page page)
        {
            // Linear scan returning the first presenter whose Page equals the requested page.
            foreach (FrameworkElement element in View.ContentLayer.Children)
            {
                PagePresenter pageView = element as PagePresenter;

                if (pageView != null && pageView.Page == page)
                {
                    return pageView;
                }
            }

            return null;
        }

        public override Boolean HScrollBarActive
        {
            get
            {
                Size areaSize = ScaledPageArea;
                // Scroll bars are needed only when the layout plus both margins exceeds the
                // client.
                return areaSize.Width + Margin * 2 > ClientSize.Width;
            }
        }

        public override Double HScrollBarLarge
        {
            get
            {
                if (HScrollBarActive)
                {
                    // One tenth of the scroll range per large step when scrolling is possible.
                    return HScrollBarMaximum / 10;
                }

                return 1;
            }
        }

        public override Double HScrollBarMaximum
        {
            get
            {
                Size areaSize = ScaledPageArea;
                // Range of positions: width 1000, Margin 10 and client 500 give 520, matching
                // origin.X from 10 down to -510.
                return areaSize.Width + Margin * 2 - ClientSize.Width;
            }
        }

        public override Double HScrollBarSmall
        {
            get { return 1; }
        }

        public override Double HScrollBarPosition
        {
            // Position 0 means origin.X equals Margin; scrolling right lowers origin.X.
            get { return Margin - origin.X; }

            set
            {
                if (value != HScrollBarPosition)
                {
                    origin.X = Margin - value;
                    Invalidate();
                }
            }
        }

        public override Double HScrollBarViewPort
        {
            get { return ClientSize.Width; }
        }

        public override Boolean VScrollBarActive
        {
            get
            {
                Size areaSize = ScaledPageArea;
                return areaSize.Height + Margin * 2 > ClientSize.Height;
            }
        }

        public override Double VScrollBarLarge
        {
            get
            {
                if (VScrollBarActive)
                {
                    return VScrollBarMaximum / 10;
                }

                return 1;
            }
        }

        public override Double VScrollBarMaximum
        {
            get
            {
                Size areaSize = ScaledPageArea;
                return areaSize.Height + Margin * 2 - ClientSize.Height;
            }
        }

        public override Double VScrollBarSmall
        {
            get { return 1; }
        }

        public override Double VScrollBarPosition
        {
            get { return Margin - origin.Y; }

            set
            {
                if (value != VScrollBarPosition)
                {
                    origin.Y = Margin - value;
                    Invalidate();
                }
            }
        }

        public override Double VScrollBarViewPort
        {
            get { return ClientSize.Height; }
        }

        public override void HightlightSearchResult()
        {
            // Publishes this model's result to the document manager before showing it.
            ViewManager.DocumentManager.SearchResult = _searchResult;
            // A found result is scrolled into view and highlighted only on its own page; every
            // other presenter hides its highlight.
            if (_searchResult.TextFound)
            {
                EnsureVisible(_searchResult.Region, false);
                foreach (UIElement element in View.ContentLayer.Children)
                {
                    PagePresenter pageView = element as PagePresenter;
                    if (pageView != null)
                    {
                        if (pageView.Page.PageNumber == _searchResult.Region.PageNumber)
                        {
                            pageView.ShowSearch(_searchResult.Region.Rectangle);
                            continue;
                        }
                    }
                    if (pageView != null)
                    {
                        pageView.HideSearch();
                    }
                }
            }
            else if (View.ContentLayer != null)
            {
                // With no match, every presenter hides its highlight.
                foreach (UIElement element in View.ContentLayer.Children)
                {
                    PagePresenter pageView = element as PagePresenter;
                    if (pageView != null)
                    {
                        pageView.HideSearch();
                    }
                }
            }
        }

        public override void ShowSearchResult(ReportRegion region)
        {
            EnsureVisible(region, false);
            foreach (UIElement element in View.ContentLayer.Children)
            {
                PagePresenter pageView = element as PagePresenter;

                if (pageView != null && pageView.Page.PageNumber == region.PageNumber)
                {
                    pageView.ShowSearch(region.Rectangle);
                }
                else if (pageView != null)
                {
                    pageView.HideSearch();
                }
            }
            // After showing the region, this model takes the document manager's current result as
            // its own.
            _searchResult = ViewManager.DocumentManager.SearchResult;
        }

        public override void ResetSearchResult()
        {
            foreach (UIElement element in View.ContentLayer.Children)
            {
                PagePresenter pageView = element as PagePresenter;
                if (pageView != null)
                {
                    pageView.HideSearch();
                }
            }
            // Hides highlights on all presenters and redraws; _searchResult itself is left as it
            // was.
            Invalidate();
        }
    }
}
