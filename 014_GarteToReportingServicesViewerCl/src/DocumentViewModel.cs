using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Linq;

#if SILVERLIGHT
using GarteTo.ReportingServices.Viewer.Client.ReportService;
using GarteTo.ReportingServices.Viewer.Client.Utils;

namespace GarteTo.ReportingServices.Viewer.Client
#else
using GarteTo.ReportingServices.Viewer.Core;
using GarteTo.ReportingServices.Viewer.WPF.Utils;
// The WPF viewer keeps a hit's place on the page in ExtendedSearchResult.
using SearchResult = GarteTo.ReportingServices.Viewer.WPF.ExtendedSearchResult;

namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
    public abstract class DocumentViewModel : ViewModel
    {
        protected readonly double Margin;
        protected readonly double Gap;

        internal Point origin;
        internal double _scale = 1;
        internal ZoomMode _mode;
        protected internal SearchResult _searchResult = new SearchResult{TextFound = false};

        /// <summary>
        /// Zoom mode and scale are taken from the ViewManager, so they carry over into this view
        /// model.
        /// </summary>
        protected DocumentViewModel(ViewManager viewManager)
            : base(viewManager)
        {
            var viewer = ViewManager.GetService<IReportViewer>();
            Gap = viewer.PageGap;
            Margin = viewer.PageMargin;

            _mode = viewManager._mode;
            _scale = viewManager._scale;

            foreach (var page in Document.Pages)
            {
                page.SizeChanged += page_SizeChanged;
            }
        }

        protected Document Document
        {
            get { return ViewManager.DocumentManager.Document; }
        }

        public override Zoom Zoom
        {
            get
            {
                return new Zoom(_mode, _scale);
            }
            // Changes scale and mode without moving origin, and invalidates only when one of them
            // differs.
            set
            {
                Zoom zoom = Zoom;
                if (zoom.Scale != value.Scale || Zoom.Mode != value.Mode)
                {
                    _scale = value.Scale;
                    _mode = value.Mode;
                    Invalidate();
                }
            }
        }

        internal override ZoomMode ZoomMode
        {
            get
            {
                return _mode;
            }
        }

        #region Privates

        private void page_SizeChanged(object sender, EventArgs e)
        {
            OnPageSizeChanged();
            Invalidate(false);
        }

        /// <summary>
        /// Resizes existing presenters to their page's new size. Returns the total height change of
        /// the pages before the current one (PageNumber is 1-based). Pages without a presenter are
        /// not counted. page_SizeChanged ignores the value, but overrides can use it.
        /// </summary>
        protected virtual double OnPageSizeChanged()
        {
            double diffDY = 0;
            for (int i = 0; i < Document.Pages.Count; i++)
            {
                var page = Document.Pages[i];
                PagePresenter pageView = GetCorrespondingPageView(page);
                if (pageView != null)
                {
                    if (i < PageNumber - 1)
                    {
                        diffDY += page.Height - pageView.Height;
                    }

                    pageView.Height = page.Height;
                    pageView.Width = page.Width;
                }
            }

            return diffDY;
        }

        #endregion
        protected void Invalidate()
        {
            Invalidate(false);
        }


        /// <summary>
        /// Only the active view model redraws; an inactive one just keeps the new state.
        /// </summary>
        protected void Invalidate(bool useAnimation)
        {
            if (ViewManager.ViewModel == this)
            {
                ViewManager.UpdateView(useAnimation);
            }
        }

        /// <summary>
        /// Recomputes _scale for the fit modes from the current page. Runs only in the listed
        /// document states, and first clamps PageNumber to the page count.
        /// </summary>
        protected void CalculateZoom()
        {
            if (ViewManager.DocumentManager != null)
            {
                if (ViewManager.DocumentManager.State == DocumentState.Loaded || ViewManager.DocumentManager.State == DocumentState.ParameterDefining
                    || ViewManager.DocumentManager.State == DocumentState.Rendering || ViewManager.DocumentManager.State == DocumentState.Search)
                {
                    if (PageNumber > Document.Pages.Count)
                    {
                        PageNumber = Document.Pages.Count;
                    }

                    Page page = Document.Pages[PageNumber - 1];
                    Size pageSize = new Size(page.Width, page.Height);

                    double newScale = 0.0;
                    // Scale mode keeps the user-set scale and origin. WholePage example: client
                    // 800x600, Margin 10 and page 816x1056 give y = 580/1056 ≈ 0.549 and x =
                    // 780/816 ≈ 0.956, so the scale is 0.549. Any other mode leaves 0, which
                    // RepareOrigin raises to MinZoom.
                    switch (_mode)
                    {
                        case ZoomMode.Scale:
                            return;
                        case ZoomMode.WholePage:
                            double yZoom = (View.ClientSize.Height - Margin * 2) / pageSize.Height;
                            double xZoom = (View.ClientSize.Width - Margin * 2) / pageSize.Width;
                            newScale = Math.Min(yZoom, xZoom);

                            break;
                        case ZoomMode.PageWidth:
                            newScale = (View.ClientSize.Width - Margin * 2) / pageSize.Width;
                            break;
                    }

                    // Keeps the client centre fixed while switching to the fit scale. This must
                    // run before _scale is assigned.
                    newScale = RepareOrigin(View.ClientSize.GetCenter(), newScale);

                    _scale = newScale;
                }
            }
        }

        #region CalculateOrigin

        /// <summary>
        /// If the scaled content plus both margins fits on an axis, it is centred on that axis.
        /// Otherwise origin is kept between Margin (start of content shown) and screen - content -
        /// Margin (end shown). Example: screen width 800, content 1000 and Margin 10 keep origin.X
        /// in [-210, 10].
        /// </summary>
        protected virtual void CalculateOrigin()
        {
            Size scaledPage = ScaledPageArea;
            Size screen = View.ClientSize;
            if (scaledPage.Width + Margin * 2 <= screen.Width)
            {
                origin.X = (screen.Width - scaledPage.Width) / 2;
            }
            else
            {
                if (origin.X > Margin)
                    origin.X = Margin;
                if (origin.X < -Margin - scaledPage.Width + screen.Width)
                    origin.X = -Margin - scaledPage.Width + screen.Width;
            }
            if (scaledPage.Height + Margin * 2 <= screen.Height)
            {
                origin.Y = (screen.Height - scaledPage.Height) / 2;
            }
            else
            {
                if (origin.Y > Margin)
                    origin.Y = Margin;
                if (origin.Y < -Margin - scaledPage.Height + screen.Height)
                    origin.Y = -Margin - scaledPage.Height + screen.Height;
            }
        }

        protected abstract Size ScaledPageArea { get; }
        #endregion

        #region MakeVisible

        /// <summary>
        /// Bottom and right are corrected first and top and left last, so a region larger than the
        /// screen ends with its top-left edge visible. RectToScreen is recomputed after each step
        /// because it depends on origin.
        /// </summary>
        protected void MakeVisible(ReportRegion region, bool alignTop)
        {
            Rect regionRect = RectToScreen(region);
            Rect screenRect = new Rect(0.0, 0.0, ClientSize.Width, ClientSize.Height);
            if (regionRect.Bottom > screenRect.Bottom)
            {
                origin.Y -= regionRect.Bottom - screenRect.Bottom;
            }
            if (regionRect.Right > screenRect.Right)
            {
                origin.X -= regionRect.Right - screenRect.Right;
            }
            regionRect = RectToScreen(region);
            if (regionRect.Top < screenRect.Top)
            {
                origin.Y -= regionRect.Top - screenRect.Top;
            }
            if (regionRect.Left < screenRect.Left)
            {
                origin.X -= regionRect.Left - screenRect.Left;
            }
            regionRect = RectToScreen(region);
            // alignTop puts the region's top Margin below the screen top and resets the horizontal
            // scroll to the left margin.
            if (alignTop)
            {
                origin.Y -= regionRect.Top - Margin;
                origin.X = Margin;
            }
        }

        protected abstract Rect RectToScreen(ReportRegion region);
        #endregion

        /// <summary>
        /// Walks backwards because children are removed during the loop. Non-presenter children are
        /// always removed. Presenters whose page number lies outside firstPage..lastPage
        /// (inclusive) are removed and disposed.
        /// </summary>
        protected void DeleteUnusedPages(int firstPage, int lastPage)
        {
            for (int i = View.ContentLayer.Children.Count - 1; i >= 0; i--)
            {
                PagePresenter pageView = View.ContentLayer.Children[i] as PagePresenter;
                if (pageView == null)
                {
                    View.ContentLayer.Children.RemoveAt(i);
                    continue;
                }
                else if (pageView.Page.PageNumber < firstPage || pageView.Page.PageNumber > lastPage)
                {
                    View.ContentLayer.Children.Remove(pageView);
                    pageView.Dispose();   
                }
            }
            if (View.UsePageBuffer && Document != null)
            {
                Document.DeletePageContentIfNeeded(View.PageBufferLengthBefore, View.PageBufferLengthAfter, firstPage, lastPage);
            }
        }

        /// <summary>
        /// Scale is added before translate, so pos is applied in screen units after scaling and is
        /// not itself scaled. With a storyboard, four animations run from oldScale and oldPos to
        /// the new values over the storyboard's duration. Without one, the transform takes its
        /// final values at once.
        /// </summary>
        protected void SetupPage(int pageNumber, double scale, Point pos, double oldScale, Point oldPos, Storyboard storyboard)
        {
            PagePresenter pageView = EnsurePageView(pageNumber);

            ScaleTransform scaleTransform = new ScaleTransform { ScaleX = scale, ScaleY = scale };
            TranslateTransform posTransform = new TranslateTransform { X = pos.X, Y = pos.Y };

            TransformGroup tg = new TransformGroup();
            tg.Children.Add(scaleTransform);
            tg.Children.Add(posTransform);

            if (storyboard != null)
            {
                var duration = storyboard.Duration;
                DoubleAnimation scaleTransformXAnimation = new DoubleAnimation { Duration = duration, From = oldScale, To = scale };
                DoubleAnimation scaleTransformYAnimation = new DoubleAnimation { Duration = duration, From = oldScale, To = scale };
                DoubleAnimation posTransformXAnimation = new DoubleAnimation { Duration = duration, From = oldPos.X, To = pos.X };
                DoubleAnimation posTransformYAnimation = new DoubleAnimation { Duration = duration, From = oldPos.Y, To = pos.Y };

                storyboard.Children.Add(scaleTransformXAnimation);
                storyboard.Children.Add(scaleTransformYAnimation);
                storyboard.Children.Add(posTransformXAnimation);
                storyboard.Children.Add(posTransformYAnimation);

                Storyboard.SetTarget(scaleTransformXAnimation, scaleTransform);
                Storyboard.SetTargetProperty(scaleTransformXAnimation, new PropertyPath("ScaleX"));
                Storyboard.SetTarget(scaleTransformYAnimation, scaleTransform);
                Storyboard.SetTargetProperty(scaleTransformYAnimation, new PropertyPath("ScaleY"));
                Storyboard.SetTarget(posTransformXAnimation, posTransform);
                Storyboard.SetTargetProperty(posTransformXAnimation, new PropertyPath("X"));
                Storyboard.SetTarget(posTransformYAnimation, posTransform);
                Storyboard.SetTargetProperty(posTransformYAnimation, new PropertyPath("Y"));
            }
            pageView.RenderTransform = tg;
        }

        /// <summary>
        /// A null storyboard stands for no animation, so any running animation is stopped instead.
        /// </summary>
        protected void StartAnimation(Storyboard storyboard)
        {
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
                var viewer = ViewManager.GetService<IReportViewer>();
                Duration duration = viewer.AnimationDuration;
                return new Storyboard{Duration = duration};
            }
            return null;
        }

        public override void PanView(Point point)
        {
            origin = origin.Add(point);
            ViewManager.UpdateView(false);
        }

        public override void ChangeZoom(Point center, double scale, bool useAnimation)
        {
            scale = RepareOrigin(center, scale);
            _scale = scale;
            _mode = ZoomMode.Scale;
            Invalidate(useAnimation);
        }

        /// <summary>
        /// Clamps scale to MinZoom..10 and moves origin so the content point under center stays
        /// put. It reads _scale as the old scale, so callers must assign _scale only after this
        /// returns. Example with zero gap: center (400,300), origin (0,0), _scale 1, scale 2 gives
        /// offset (800,600) and origin (-400,-300). The point under center is 400/1 = 400 before
        /// and (400+400)/2 = 400 after.
        /// </summary>
        private double RepareOrigin(Point center, double scale)
        {
            if (scale > MaxZoom)
            {
                scale = MaxZoom;
            }
            if (scale < MinZoom)
            {
                scale = MinZoom;
            }
            // The gap is added before the scaling and taken off after it, so the gap itself is
            // never scaled.
            Size gap = GetGap(center);
            origin = origin.Add(gap);
            Point offset = center.Substract(origin).Multiply(scale / _scale);
            origin = center.Substract(offset);
            origin = origin.Substract(gap);

            return scale;
        }

        protected abstract Size GetGap(Point center);

        public override void ChangeZoom(ZoomMode mode, bool useAnimation)
        {
            _mode = mode;
            Invalidate(useAnimation);
        }

        /// <summary>
        /// A positive delta moves the content down, towards the start of the document.
        /// </summary>
        public override void MouseWheel(double delta)
        {
            origin.Y += delta;
            Invalidate();
        }

        /// <summary>
        /// Zooms so rect fills the client area. zoom is the larger of the two size ratios, so the
        /// whole rect fits. Example: client 800x600 and rect 200x100 at (100,100) give zoom =
        /// max(0.25, 0.167) = 0.25. The scale is multiplied by 4 and the rect centre lands on the
        /// client centre.
        /// </summary>
        public override void ZoomWindow(Rect rect, bool useAnimation)
        {
            Size gap = GetGap(new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2));

            double zoom = Math.Max(rect.Width / ClientSize.Width, rect.Height / ClientSize.Height);
            // Caps the resulting scale at 10, the same cap RepareOrigin uses. There is no lower
            // cap here.
            if (Zoom.Scale / zoom > MaxZoom)
            {
                zoom = Zoom.Scale / MaxZoom;
            }

            origin = origin.Add(gap);
            origin = origin.Substract(new Point(rect.X, rect.Y)).Divide(zoom);
            origin = origin.Add(ClientSize.Divide(2.0));
            origin = origin.Substract(new Point(rect.Width, rect.Height).Divide(2.0 * zoom));
            origin = origin.Substract(gap);

            _mode = ZoomMode.Scale;
            _scale /= zoom;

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

        /// <summary>
        /// Throws on the last page, so check CanGoToNextPage first.
        /// </summary>
        public override void GoToNextPage()
        {
            if (PageNumber == Document.Pages.Count)
            {
                throw new InvalidOperationException();
            }
            PageNumber++;
        }

        public override void GoToLastPage()
        {
            PageNumber = Document.Pages.Count;
        }

        /// <summary>
        /// Throws on the first page, so check CanGoToPrevPage first.
        /// </summary>
        public override void GoToPrevPage()
        {
            if (PageNumber < 2)
            {
                throw new InvalidOperationException();
            }
            PageNumber--;
        }

        public override void PageDown()
        {
            origin.Y -= ClientSize.Height;
            Invalidate();
        }

        public override void PageUp()
        {
            origin.Y += ClientSize.Height;
            Invalidate();
        }

        /// <summary>
        /// pageNumber is 1-based. A missing presenter is created, styled, added to the content
        /// layer and given the ViewManager before Init. If the page is not loaded, its content is
        /// requested by 0-based index.
        /// </summary>
        protected PagePresenter EnsurePageView(int pageNumber)
        {
            Page page = ViewManager.DocumentManager.Document.Pages[pageNumber - 1];
            PagePresenter pageView = GetCorrespondingPageView(page);
            if (pageView == null)
            {
                pageView = new PagePresenter();
                var style = ViewManager.GetService<IReportViewer>().PagePresenterStyle;
                if (style != null)
                {
                    pageView.Style = style;
                }
                View.ContentLayer.Children.Add(pageView);
                pageView.ViewManager = ViewManager;
                var loadingPageStyle = ViewManager.GetService<IReportViewer>().LoadingPageStyle;
                pageView.Init(page, loadingPageStyle);
                if (!page.IsLoaded)
                {
                    ViewManager.DocumentManager.LoadPage(ViewManager.DocumentManager.Document.Pages.IndexOf(page));
                }
            }
            return pageView;
        }

        /// <summary>
        /// Linear scan matching by Page reference. Returns null when the page has no presenter.
        /// </summary>
        private PagePresenter GetCorrespondingPageView(Page page)
        {
            foreach (FrameworkElement element in View.ContentLayer.Children)
            {
                PagePresenter pv = element as PagePresenter;

                if ((pv != null) && (pv.Page == page))
                {
                    return pv;
                }
            }

            return null;
        }

        #region Scrollbars
        public override bool HScrollBarActive
        {
            get
            {
                var pageSize = ScaledPageArea;
                return pageSize.Width + Margin * 2 > ClientSize.Width;
            }
        }

        /// <summary>
        /// A large step is a tenth of the scroll range and a small step a fortieth (an eightieth
        /// vertically). Both are 1 while the bar is inactive.
        /// </summary>
        public override double HScrollBarLarge
        {
            get 
            { 
                if (HScrollBarActive)
                {
                    return HScrollBarMaximum / 10;
                }
                return 1;
            }
        }

        public override double HScrollBarMaximum
        {
            get
            {
                Size pageSize = ScaledPageArea;
                return pageSize.Width + Margin * 2 - ClientSize.Width;
            }
        }

        public override double HScrollBarSmall
        {
            get 
            {
                if (HScrollBarActive)
                {
                    return (HScrollBarMaximum / 40 > 0) ? HScrollBarMaximum / 40 : 1;
                }
                return 1;
            }
        }

        /// <summary>
        /// Position is Margin - origin.X, so the origin range kept by CalculateOrigin maps onto
        /// 0..HScrollBarMaximum.
        /// </summary>
        public override double HScrollBarPosition
        {
            get { return Margin - origin.X; }
            set { if (value != HScrollBarPosition) { origin.X = Margin - value; Invalidate(); } }
        }

        public override double HScrollBarViewPort
        {
            get { return ClientSize.Width; }
        }

        public override bool VScrollBarActive
        {
            get
            {
                Size pageSize = ScaledPageArea;
                return pageSize.Height + Margin * 2 > ClientSize.Height;
            }
        }

        public override double VScrollBarLarge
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

        public override double VScrollBarMaximum
        {
            get
            {
                Size pageSize = ScaledPageArea;
                return pageSize.Height + Margin * 2 - ClientSize.Height;
            }
        }

        public override double VScrollBarSmall
        {
            get 
            {
                if (VScrollBarActive)
                {
                    return (VScrollBarMaximum / 80 > 0) ? VScrollBarMaximum / 80 : 1;
                }
                return 1;
            }
        }

        /// <summary>
        /// Same mapping as HScrollBarPosition, on the vertical axis.
        /// </summary>
        public override double VScrollBarPosition
        {
            get { return Margin - origin.Y; }
            set { if (value != VScrollBarPosition) { origin.Y = Margin - value; Invalidate(); } }
        }

        public override double VScrollBarViewPort
        {
            get { return ClientSize.Height; }
        }
        #endregion

        /// <summary>
        /// Publishes _searchResult to the DocumentManager, then shows the hit on its page and hides
        /// highlights on every other presenter.
        /// </summary>
        public override void HightlightSearchResult()
        {
            ViewManager.DocumentManager.SearchResult = _searchResult;
            if (_searchResult.TextFound)
            {
                EnsureVisible(_searchResult.Region, false);

                foreach (UIElement child in View.ContentLayer.Children)
                {
                    PagePresenter pv = child as PagePresenter;
                    
                    if (pv != null)
                    {
                        if (pv.Page.PageNumber == _searchResult.Region.PageNumber)
                        {
                            pv.ShowSearch(_searchResult.Region.Rectangle);
                            continue;
                        }
                    }

                    if (pv != null)
                    {
                        pv.HideSearch();
                    }
                }
            }
            else if (View.ContentLayer != null)
            {
                foreach (UIElement child in View.ContentLayer.Children)
                {
                    var pv = child as PagePresenter;

                    if (pv != null)
                    {
                        pv.HideSearch();
                    }
                }
            }

        }

        /// <summary>
        /// Highlights region on its page and hides the others, then adopts the DocumentManager's
        /// current result as its own.
        /// </summary>
        public override void ShowSearchResult(ReportRegion region)
        {
            EnsureVisible(region, false);
            foreach (UIElement child in View.ContentLayer.Children)
            {
                PagePresenter pv = child as PagePresenter;
                if (pv != null && pv.Page.PageNumber == region.PageNumber)
                {
                    pv.ShowSearch(region.Rectangle);
                }
                else if (pv != null)
                {
                    pv.HideSearch();
                }
            }
            _searchResult = ViewManager.DocumentManager.SearchResult;
        }

        public override void ResetSearchResult()
        {
            foreach (UIElement child in View.ContentLayer.Children)
            {
                PagePresenter pv = child as PagePresenter;

                if (pv != null)
                {
                    pv.HideSearch();
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Delegates to the presenter of the hit's page. Returns false when that page has no
        /// presenter.
        /// </summary>
        public override bool MakeClientSideSearch(SearchResult oldSearchResult, SearchResult newSearchResult)
        {
            EnsureVisible(newSearchResult.Region, false);
            foreach (UIElement child in View.ContentLayer.Children)
            {
                PagePresenter pv = child as PagePresenter;
                if (pv != null &&
                    pv.Page.PageNumber == newSearchResult.Region.PageNumber)
                {
                    return pv.MakeClientSideSearch(oldSearchResult, newSearchResult);
                }
            }
            return false;
        }

        public override bool MakeClientSearchDocumentMapLabel(string elementId, ref ReportRegion reportRegion)
        {
            foreach (UIElement child in View.ContentLayer.Children)
            {
                PagePresenter pv = child as PagePresenter;
                if (pv != null &&
                    pv.Page.PageNumber == reportRegion.PageNumber)
                {
                    return pv.MakeClientSearchDocumentMap(elementId, ref reportRegion);
                }
            }
            return false;
        }

        public override bool MakeClientSideSearchBookmark(string bookmarkLabel, ref ReportRegion reportRegion)
        {
            foreach (UIElement child in View.ContentLayer.Children)
            {
                PagePresenter pv = child as PagePresenter;
                if (pv != null &&
                    pv.Page.PageNumber == reportRegion.PageNumber)
                {
                    return pv.MakeClientSideSearchBookmark(bookmarkLabel, ref reportRegion);
                }
            }
            return false;
        }

        /// <summary>
        /// Does nothing unless a toggle item id is set.
        /// </summary>
        public override void EnsureToggleItemVisible()
        {
            string toggleItemId = ViewManager.DocumentManager.ToggleItemID;

            if (!string.IsNullOrEmpty(toggleItemId))
            {
                ViewManager.DocumentManager.ToogleItemPageNumber(toggleItemId);
            }
        }

        /// <summary>
        /// Returns the first matching presenter's result, or the given region unchanged when no
        /// presenter shows that page.
        /// </summary>
        public override ReportRegion MakeClientSideToggleItemSearch(string toggleItemId, ReportRegion toggleItemRegion)
        {
            foreach (PagePresenter pv in View.ContentLayer.Children.Cast<UIElement>().Select(element => element as PagePresenter).Where(pv => pv != null && pv.Page.PageNumber == toggleItemRegion.PageNumber))
            {
                return pv.MakeClientSideToggleItemSearch(toggleItemId);
            }
            return toggleItemRegion;
        }

    }
}
