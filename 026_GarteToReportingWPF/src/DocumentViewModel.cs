/*
 * Holds the scroll, zoom and page-presenter logic shared by document views: origin is the screen
 * position of the top-left of the laid-out page area, and scale turns page units into screen
 * units. Derived classes supply the layout through ScaledPageArea, RectToScreen, GetGap and the
 * visible page range, and this class turns those into clamped origins, fit-mode zoom, scroll bar
 * values and presenter lifetimes. Input handlers change origin, scale or mode and then call
 * Invalidate, which asks ViewManager to redraw. Presenters live in View.ContentLayer:
 * EnsurePageView creates and loads them, SetupPage places or animates them and DeleteUnusedPages
 * removes them.
 */
using System;
using GarteTo.Reporting.WPF.Utils;

namespace GarteTo.Reporting.WPF
{
    internal abstract class DocumentViewModel : ViewModel
    {
        /// <summary>
        /// Null when built through the one-argument constructor; the buffer properties then report
        /// no limit and zero lengths.
        /// </summary>
        private GarteTo.Reporting.WPF.Model.IPerformanceSettings _performanceSettings;

        /// <summary>
        /// Screen-unit space kept between the page area and the client edges.
        /// </summary>
        protected readonly Double Margin;
        /// <summary>
        /// Screen-unit space between adjacent pages; it is not multiplied by scale.
        /// </summary>
        protected readonly Double Gap;

        /// <summary>
        /// Screen position of the top-left of the page area; derived layouts add their scaled page
        /// offsets to it.
        /// </summary>
        internal System.Windows.Point origin;
        internal Model.ZoomMode mode;

        protected abstract System.Windows.Size ScaledPageArea { get; }
        protected abstract int GetFirstVisiblePageIndex();
        protected abstract int GetLastVisiblePageIndex();

        protected abstract System.Windows.Size GetGap(System.Windows.Point center);
        protected abstract System.Windows.Rect RectToScreen(Model.ReportRegion region);
        internal Double scale = 1;
        /// <summary>
        /// Starts as a not-found result so highlighting without a prior search hides every marker.
        /// </summary>
        protected internal Model.SearchResult _searchResult = new Model.SearchResult{TextFound = false};

        public DocumentViewModel(Managing.ViewManager viewManager):base(viewManager)
        {
            Model.IReportViewer view = ViewManager.GetService<Model.IReportViewer>();
            _performanceSettings = null;
            Gap = view.PageGap;
            Margin = view.PageMargin;
        }

        internal DocumentViewModel(Managing.ViewManager viewManager, Model.IPerformanceSettings performanceSettings)
            : base(viewManager)
        {
            Model.IReportViewer view = ViewManager.GetService<Model.IReportViewer>();
            _performanceSettings = performanceSettings;
            Gap = view.PageGap;
            Margin = view.PageMargin;
        }

        protected bool IsPageBufferLimitid
        {
            get
            {
                return _performanceSettings != null
                   && _performanceSettings.GetLimitPageBuffer();
            }
        }

        protected int PageBufferLengthBefore
        {
            get
            {
                if (_performanceSettings == null)
                {
                    return 0;
                }

                return _performanceSettings.GetPageBufferLengthBefore();                    
            }
        }

        protected int PageBufferLengthAfter
        {
            get
            {
                if (_performanceSettings == null)
                {
                    return 0;
                }

                return _performanceSettings.GetPageBufferLengthAfter();                    
            }
        }

        protected Model.Document Document 
        {
            get
            {
                return ViewManager.DocumentManager.Document;
            }
        }

        public override Model.Zoom Zoom
        {
            get
            {
                return new Model.Zoom(this.mode, this.scale);
            }
            set
            {
                Model.Zoom prevZoom = Zoom;
                // Assigning an equal zoom does nothing, so no redraw is requested.
                if (prevZoom.Scale != value.Scale || Zoom.Mode != value.Mode)
                {
                    scale = value.Scale;
                    mode = value.Mode;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Copies the settings and search result as references, so the copy shares them with the
        /// source.
        /// </summary>
        protected virtual void CopyProperties(DocumentViewModel source)
        {
            _performanceSettings = source._performanceSettings;
            scale = source.scale;
            mode = source.mode;
            origin = source.origin;
            _searchResult = source._searchResult;
        }

        /// <summary>
        /// Requests a redraw whether or not this model is the active one.
        /// </summary>
        protected void Invalidate()
        {
            ViewManager.UpdateView(false);
        }

        protected void Invalidate(Boolean useAnimation)
        {
            // Only the model currently shown may redraw, optionally animated.
            if (ViewManager.ViewModel == this)
            {
                ViewManager.UpdateView(useAnimation);
            }
        }

        /// <summary>
        /// Recomputes the scale for the fit modes from the current page's size and the client area
        /// minus the margins on both sides. In Scale mode the stored scale is kept. The result is
        /// always clamped to the range MinZoom to MaxZoom.
        /// </summary>
        protected void CalculateZoom()
        {
            Model.Page currentPage = Document.Pages[PageNumber - 1];
            System.Windows.Size currentPageSize = new System.Windows.Size(
                            currentPage.Width,
                            currentPage.Height);
            switch (mode)
            {
                case Model.ZoomMode.WholePage:
                    {
                        // WholePage takes the smaller ratio so both dimensions fit: client
                        // 800x600, Margin 10 and a 600x800 page give min(0.725, 1.3) = 0.725.
                        var scaleByHeight = (View.ClientSize.Height - 2 * Margin) / currentPageSize.Height;
                        var scaleByWidth = (View.ClientSize.Width - 2 * Margin) / currentPageSize.Width;
                        
                        double pScale = scale;
                        scale = Math.Min(scaleByHeight, scaleByWidth);
                        // Lets a derived layout move origin for the new scale before the clamp
                        // below.
                        OnZoomChanged(pScale);
                    }
                    break;
                case Model.ZoomMode.PageWidth:
                    {
                        var pScale = scale;
                        // PageWidth fits only the width; a tall page then needs vertical
                        // scrolling.
                        scale = (View.ClientSize.Width - 2 * Margin) / currentPageSize.Width;
                        OnZoomChanged(pScale);
                    }
                    break;
                case Model.ZoomMode.Scale:
                    break;
            }

            if (scale > MaxZoom)
                scale = MaxZoom;

            if (scale < MinZoom)
                scale = MinZoom;
        }

        protected virtual void OnZoomChanged(double oldScale)
        {
        }

        protected virtual void CalculateOrigin()
        {
            System.Windows.Size pageArea = ScaledPageArea;
            System.Windows.Size clientSize = View.ClientSize;
            // A page area that fits with both margins is centred on that axis.
            if (pageArea.Width + Margin * 2 <= clientSize.Width)
            {
                origin.X = (clientSize.Width - pageArea.Width) / 2;
            }
            else
            {
                // Otherwise origin is kept between Margin and client minus area minus Margin:
                // client width 800, area 1000 and Margin 10 allow origin.X from -210 to 10.
                if (origin.X > Margin)
                    origin.X = Margin;
                if (origin.X < -Margin - pageArea.Width + clientSize.Width)
                    origin.X = -Margin - pageArea.Width + clientSize.Width;
            }

            if (pageArea.Height + Margin * 2 <= clientSize.Height)
            {
                origin.Y = (clientSize.Height - pageArea.Height) / 2;
            }
            else
            {
                if (origin.Y > Margin)
                    origin.Y = Margin;
                if (origin.Y < -Margin - pageArea.Height + clientSize.Height)
                    origin.Y = -Margin - pageArea.Height + clientSize.Height;
            }
        }

        protected void MakeVisible(Model.ReportRegion region, bool alignTop)
        {
            System.Windows.Rect reqScreenRect = RectToScreen(region);

            System.Windows.Rect visibleScreenRect = new System.Windows.Rect(
                0, 0, ClientSize.Width, ClientSize.Height);

            // Bottom and right are fixed first, then the rectangle is recomputed and top and left
            // are fixed, so a region larger than the client ends up showing its top-left part.
            if (reqScreenRect.Bottom > visibleScreenRect.Bottom)
            {
                origin.Y -= (reqScreenRect.Bottom - visibleScreenRect.Bottom);
            }

            if (reqScreenRect.Right > visibleScreenRect.Right)
            {
                origin.X -= (reqScreenRect.Right - visibleScreenRect.Right);
            }

            reqScreenRect = RectToScreen(region);
            if (reqScreenRect.Top < visibleScreenRect.Top)
            {
                origin.Y -= (reqScreenRect.Top - visibleScreenRect.Top);
            }

            if (reqScreenRect.Left < visibleScreenRect.Left)
            {
                origin.X -= (reqScreenRect.Left - visibleScreenRect.Left);
            }

            reqScreenRect = RectToScreen(region);
            if (alignTop)
            {
                // Aligning to the top puts the region's top one margin below the client top and
                // resets the horizontal scroll to the margin.
                origin.Y -= reqScreenRect.Top - Margin;
                origin.X = Margin;
            }
        }

        protected void DeleteUnusedPages()
        {
            // Walks backwards so removals do not shift children not yet visited.
            for (int i = View.ContentLayer.Children.Count - 1; i >= 0; i--)
            {
                Presentation.PagePresenter pv = View.ContentLayer.Children[i] as Presentation.PagePresenter;
                if (pv == null)
                {
                    // Any child that is not a page presenter is removed.
                    View.ContentLayer.Children.RemoveAt(i);
                }
                else
                {
                    if (pv.Page.PageNumber < GetFirstVisiblePageIndex() 
                          || pv.Page.PageNumber > GetLastVisiblePageIndex())
                    {
                        View.ContentLayer.Children.Remove(pv);
                        // Presenters outside the visible range are disposed as well as detached.
                        pv.Dispose();
                    }
                }
            }

            if (IsPageBufferLimitid && Document != null)
            {
                // With a limited buffer, loaded content of pages outside the buffer range is also
                // dropped.
                Document.ClearUnusedPageContent(GetViewBufferRange());
            }
        }

        internal System.Windows.Controls.PageRange GetViewBufferRange()
        {
            // Builds a zero-based index range from the one-based visible range: visible pages 5 to
            // 7 with 2 before and 3 after give indices 2 to 9.
            int pageFrom = GetFirstVisiblePageIndex() - PageBufferLengthBefore - 1;
            int pageTo = PageBufferLengthAfter + GetLastVisiblePageIndex() - 1;

            return new System.Windows.Controls.PageRange(pageFrom, pageTo);
        }

        internal bool CheckPageInViewBuffer(int pageNumber)
        {
            // Without a buffer limit every page counts as inside the buffer.
            if (!_performanceSettings.GetLimitPageBuffer())
            {
                return true;
            }

            var framePages = GetViewBufferRange();

            return !(pageNumber < framePages.PageFrom || pageNumber > framePages.PageTo);
        }

        protected void SetupPage(int pageNumber, double scale, System.Windows.Point pos,
            double oldScale, System.Windows.Point oldPos, 
            System.Windows.Media.Animation.Storyboard storyboard,
            bool isPrioritized)
        {
            //create view
            Presentation.PagePresenter pv = EnsurePageView(pageNumber, isPrioritized);

            // prepare transforms
            System.Windows.Media.ScaleTransform scaleTransform = new System.Windows.Media.ScaleTransform();
            {
                scaleTransform.ScaleX = scale;
                scaleTransform.ScaleY = scale;
            }
            System.Windows.Media.TranslateTransform translateTransform = new System.Windows.Media.TranslateTransform();
            {
                translateTransform.X = pos.X;
                translateTransform.Y = pos.Y;
            }
            // Scale is applied before translate, so page coordinates are scaled first and then
            // moved to pos; the other order would also scale the offset.
            System.Windows.Media.TransformGroup transformGroup = new System.Windows.Media.TransformGroup();
            {
                transformGroup.Children.Add(scaleTransform);
                transformGroup.Children.Add(translateTransform);
            }

            //prepare animation
            if (storyboard != null)
            {
                // All four animations share the storyboard's duration so scale and position move
                // together.
                System.Windows.Duration duration = storyboard.Duration;

                System.Windows.Media.Animation.DoubleAnimation scaleXanim = new System.Windows.Media.Animation.DoubleAnimation();
                {
                    scaleXanim.Duration = duration;
                    scaleXanim.From = oldScale;
                    scaleXanim.To = scale;
                }
                System.Windows.Media.Animation.DoubleAnimation scaleYanim = new System.Windows.Media.Animation.DoubleAnimation();
                {
                    scaleYanim.Duration = duration;
                    scaleYanim.From = oldScale;
                    scaleYanim.To = scale;
                }
                System.Windows.Media.Animation.DoubleAnimation translateXanim = new System.Windows.Media.Animation.DoubleAnimation();
                {
                    translateXanim.Duration = duration;
                    translateXanim.From = oldPos.X;
                    translateXanim.To = pos.X;
                }
                System.Windows.Media.Animation.DoubleAnimation translateYanim = new System.Windows.Media.Animation.DoubleAnimation();
                {
                    translateYanim.Duration = duration;
                    translateYanim.From = oldPos.Y;
                    translateYanim.To = pos.Y;
                }

                storyboard.Children.Add(scaleXanim);
                storyboard.Children.Add(scaleYanim);
                storyboard.Children.Add(translateXanim);
                storyboard.Children.Add(translateYanim);

                // Targets are the transform objects themselves, so the animations act on this
                // presenter's new transform.
                System.Windows.Media.Animation.Storyboard.SetTarget(scaleXanim, scaleTransform);
                System.Windows.Media.Animation.Storyboard.SetTargetProperty(scaleXanim, new System.Windows.PropertyPath("ScaleX"));

                System.Windows.Media.Animation.Storyboard.SetTarget(scaleYanim, scaleTransform);
                System.Windows.Media.Animation.Storyboard.SetTargetProperty(scaleYanim, new System.Windows.PropertyPath("ScaleY"));

                System.Windows.Media.Animation.Storyboard.SetTarget(translateXanim, translateTransform);
                System.Windows.Media.Animation.Storyboard.SetTargetProperty(translateXanim, new System.Windows.PropertyPath("X"));

                System.Windows.Media.Animation.Storyboard.SetTarget(translateYanim, translateTransform);
                System.Windows.Media.Animation.Storyboard.SetTargetProperty(translateYanim, new System.Windows.PropertyPath("Y"));
            }
            // The transform is assigned in both cases; animated values override it while the
            // storyboard runs.
            pv.RenderTransform = transformGroup;
        }

        protected void StartAnimation(System.Windows.Media.Animation.Storyboard storyboard)
        {
            if (storyboard != null)
            {
                // A non-null storyboard starts through ViewManager; otherwise
                // ViewManager.StopAnimation is called.
                ViewManager.BeginAnimation(storyboard);
            }
            else
            {
                ViewManager.StopAnimation();
            }
        }

        protected System.Windows.Media.Animation.Storyboard CreateStoryboard(bool useAnimation)
        {
            if (useAnimation)
            {
                // Length of each transition comes from the hosting viewer.
                System.Windows.Duration duration = ViewManager.GetService<Model.IReportViewer>().AnimationDuration;
                return new System.Windows.Media.Animation.Storyboard
                {
                    Duration = duration
                };
            }

            // Null is the no-animation signal read by SetupPage and StartAnimation.
            return null;
        }

        #region document view model members
        public override void PanView(System.Windows.Point point)
        {
            // point is a screen-space offset added directly to origin.
            origin = origin.Add(point);
            ViewManager.UpdateView(false);
        }

        public override void ChangeZoom(System.Windows.Point center, Double scale, Boolean useAnimation)
        {
            // The requested scale is clamped before it is used to move origin.
            if (scale > MaxZoom)
                scale = MaxZoom;

            if (scale < MinZoom)
                scale = MinZoom;

            // Removing the unscaled gap offset before scaling and restoring it after keeps the
            // gaps at their fixed size.
            System.Windows.Size gap = GetGap(center);
            origin = origin.Add(gap);
            // Scales the distance from origin to center so the content under center stays put:
            // center (400,300), origin (0,0) and scale 1 to 2 give origin (-400,-300).
            System.Windows.Point offset = center.Substract(origin).Multiply(scale / this.scale);
            origin = center.Substract(offset);
            origin = origin.Substract(gap);
            this.scale = scale;
            // Switching to Scale mode stops CalculateZoom from replacing the chosen scale.
            mode = Model.ZoomMode.Scale;
            Invalidate(useAnimation);
        }

        public override void ChangeZoom(Model.ZoomMode mode, bool useAnimation)
        {
            // Only the mode is stored; CalculateZoom derives the scale during the next update.
            this.mode = mode;
            Invalidate(useAnimation);
        }

        public override void MouseWheel(Double delta)
        {
            // delta is added in screen units; CalculateOrigin clamps the result on update.
            origin.Y += delta;
            Invalidate();
        }

        public override void ZoomWindow(System.Windows.Rect rect, Boolean useAnimation)
        {
            System.Windows.Size gap = GetGap(new System.Windows.Point(
                rect.Left + rect.Width / 2,
                rect.Top + rect.Height / 2));

            // Ratio of the window to the client on its larger axis, so the whole window fits:
            // 200x100 in 800x600 gives 0.25, a fourfold zoom.
            Double newScale = Math.Max(
                rect.Width / ClientSize.Width,
                rect.Height / ClientSize.Height);

            // Caps the resulting scale at 10: at scale 1 a ratio of 0.05 would give 20, so it
            // becomes 0.1 and the scale ends at 10.
            if (Zoom.Scale / newScale > 10.0)
            {
                newScale = Zoom.Scale / 10.0;
            }

            // These steps move the window's centre to the client's centre at the new scale, with
            // the gap offset kept out of the scaling.
            origin = origin.Add(gap); //add gap
            origin = origin.Substract(new System.Windows.Point(rect.X, rect.Y));
            origin = origin.Divide(newScale);
            origin = origin.Add(ClientSize.Divide(2));
            origin = origin.Substract(new System.Windows.Point(rect.Width, rect.Height).Divide(2 * newScale));
            origin = origin.Substract(gap);

            mode = Model.ZoomMode.Scale;
            scale /= newScale;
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
            // Moving past the last page throws instead of clamping.
            if (PageNumber == Document.Pages.Count)
                throw new InvalidOperationException();

            PageNumber += 1;
        }

        public override void GoToLastPage()
        {
            PageNumber = Document.Pages.Count;
        }

        public override void GoToPrevPage()
        {
            // Moving before the first page throws instead of clamping.
            if (PageNumber < 2)
                throw new InvalidOperationException();

            PageNumber -= 1;
        }

        public override void PageDown()
        {
            // Scrolls by one client height; CalculateOrigin keeps the result within range on the
            // next update.
            origin.Y -= ClientSize.Height;
            Invalidate();
        }

        public override void PageUp()
        {
            origin.Y += ClientSize.Height;
            Invalidate();
        }

        protected Presentation.PagePresenter EnsurePageView(int pageNumber)
        {
            return EnsurePageView(pageNumber, true);
        }

        protected Presentation.PagePresenter EnsurePageView(int pageNumber, bool isPrioritized)
        {
            // pageNumber is one-based.
            Model.Page page = ViewManager.DocumentManager.Document.Pages[pageNumber - 1];
            
            // An existing presenter is found by reference to the same page object.
            Presentation.PagePresenter pv = GetCorrespondingPageView(page);

            if (pv == null)
            {
                pv = new Presentation.PagePresenter();

                var style = ViewManager.GetService<Model.IReportViewer>().PagePresenterStyle;
                if (style != null)
                {
                    pv.Style = style;
                }

                // Added to the content layer before Init, so it is in the visual tree when set up.
                View.ContentLayer.Children.Add(pv);

                pv.ViewManager = ViewManager;
                var loadingPageStyle = ViewManager.GetService<Model.IReportViewer>().LoadingPageStyle;
                pv.Init(page, loadingPageStyle);

                // Pages already loaded are not requested again; otherwise the zero-based index
                // goes to the normal or low-priority load queue.
                if (!page.IsLoaded)
                {
                    if (isPrioritized)
                    {
                        ViewManager.DocumentManager.LoadPage(ViewManager.DocumentManager.Document.Pages.IndexOf(page));
                    }
                    else
                    {
                        ViewManager.DocumentManager.LoadUnprioritizedPage(ViewManager.DocumentManager.Document.Pages.IndexOf(page));
                    }
                }
            }
            return pv;
        }

        private Presentation.PagePresenter GetCorrespondingPageView(Model.Page page)
        {
            // Linear scan over the content layer; null when no presenter shows this page.
            foreach (System.Windows.FrameworkElement child in View.ContentLayer.Children)
            {
                Presentation.PagePresenter pv = child as Presentation.PagePresenter;
                if (pv != null)
                {
                    if (pv.Page == page)
                        return pv;
                }
            }
            return null;
        }

        public override bool HScrollBarActive
        {
            get
            {
                System.Windows.Size area = ScaledPageArea;
                // Needed only when the page area plus both margins is wider than the client.
                return area.Width + Margin * 2 > ClientSize.Width;
            }
        }

        public override double HScrollBarLarge
        {
            get
            {
                // Large step is a tenth of the scroll range; 1 when the bar is inactive.
                if (HScrollBarActive)
                    return HScrollBarMaximum / 10;
                else
                    return 1;
            }
        }

        public override double HScrollBarMaximum
        {
            get
            {
                System.Windows.Size area = ScaledPageArea;
                // Scroll range: area 1000, Margin 10 and client 800 give 220.
                return area.Width + Margin * 2 - ClientSize.Width;
            }
        }

        public override double HScrollBarSmall
        {
            get { return 1; }
        }

        public override double HScrollBarPosition
        {
            get
            {
                // Position 0 when origin.X equals Margin; it grows as the content moves left.
                return Margin - origin.X;
            }
            set
            {
                if (value != HScrollBarPosition)
                {
                    // Only a changed value moves origin and requests a redraw.
                    origin.X = Margin - value;
                    Invalidate();
                }
            }
        }

        public override double HScrollBarViewPort
        {
            get { return ClientSize.Width; }
        }

        public override bool VScrollBarActive
        {
            get
            {
                System.Windows.Size area = ScaledPageArea;
                return area.Height + Margin * 2 > ClientSize.Height;
            }
        }

        public override double VScrollBarLarge
        {
            get
            {
                if (VScrollBarActive)
                    return VScrollBarMaximum / 10;
                else
                    return 1;
            }
        }

        public override double VScrollBarMaximum
        {
            get
            {
                System.Windows.Size area = ScaledPageArea;
                // Scroll range on the vertical axis, built like the horizontal one.
                return area.Height + Margin * 2 - ClientSize.Height;
            }
        }

        public override double VScrollBarSmall
        {
            get { return 1; }
        }

        public override double VScrollBarPosition
        {
            get
            {
                // Position 0 when origin.Y equals Margin.
                return Margin - origin.Y;
            }
            set
            {
                if (value != VScrollBarPosition)
                {
                    origin.Y = Margin - value;
                    Invalidate();
                }
            }
        }

        public override double VScrollBarViewPort
        {
            get { return ClientSize.Height; }
        }

        public override void HightlightSearchResult()
        {
            // Pushes this view's stored result to the document manager.
            ViewManager.DocumentManager.SearchResult = this._searchResult;
            if (_searchResult.TextFound)
            {
                // Scrolls the found region into view, then highlights it only on the presenter of
                // its page and hides the marker on the rest.
                EnsureVisible(_searchResult.Region, false);
                foreach (System.Windows.UIElement child in View.ContentLayer.Children)
                {
                    Presentation.PagePresenter pv = child as Presentation.PagePresenter;
                    if (pv != null)
                    {
                        if (pv.Page.PageNumber == _searchResult.Region.PageNumber)
                        {
                            pv.ShowSearch(_searchResult.Region.Rectangle);
                            continue;
                        }
                        pv.HideSearch();
                    }
                }
            }
            else
            {
                // With nothing found, every presenter's marker is hidden.
                if (View.ContentLayer != null)
                {
                    foreach (System.Windows.UIElement child in View.ContentLayer.Children)
                    {
                        Presentation.PagePresenter pv = child as Presentation.PagePresenter;
                        if (pv != null)
                        {
                            pv.HideSearch();
                        }
                    }
                }
            }
        }

        public override void ShowSearchResult(Model.ReportRegion region) 
        {
            // Scrolls to and highlights the given region on its page, hiding other markers, then
            // stores the manager's current result so HightlightSearchResult can show it again.
            EnsureVisible(region, false);
            foreach (System.Windows.UIElement child in View.ContentLayer.Children)
            {
                Presentation.PagePresenter pv = child as Presentation.PagePresenter;
                {
                    if (pv != null && pv.Page.PageNumber == region.PageNumber)
                    {
                        pv.ShowSearch(region.Rectangle);
                    }
                    else if (pv != null)
                    {
                        pv.HideSearch();
                    }
                }
            }
            _searchResult = ViewManager.DocumentManager.SearchResult;
        }

        public override void ResetSearchResult()
        {
            // Hides the marker on every presenter and redraws; the stored result is left as is.
            foreach (System.Windows.UIElement child in View.ContentLayer.Children)
            {
                Presentation.PagePresenter pv = child as Presentation.PagePresenter;
                if (pv != null)
                {
                    pv.HideSearch();
                }
            }
            Invalidate();
        }
        #endregion   
    }
}
