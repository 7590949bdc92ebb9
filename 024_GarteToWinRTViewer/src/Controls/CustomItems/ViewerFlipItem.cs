/*
 * Hosts one rendered report page inside a templated ScrollViewer and handles fit-to-view zoom,
 * bookmark navigation and client-side text search highlighting on that page. Dependency property
 * callbacks for PageContent, ZoomFactor, SearchResult, SelectedBookmarkLabel and PageIndex act on
 * template parts that only exist after OnApplyTemplate. Callbacks that fire earlier do nothing or
 * wait for a later event, and OnApplyTemplate replays content, bookmark and search state. Size
 * changes of the content presenter and of the scroll viewer recompute ZoomFactor so the whole page
 * fits. Searches collect the page's TextBlocks in reading order, pick the next match, place a
 * highlight rectangle over it and scroll to it; with no match, ContinueSearchCommand is executed.
 * The scroll viewer's side margins follow display orientation.
 */
using GarteTo.Controls;
using GarteTo.WinRT.Viewer.Commands;
using GarteTo.WinRT.Viewer.Extenders;
using GarteTo.WinRT.Viewer.Model;
using GarteTo.WinRT.Viewer.Utils;
using GarteTo.WinRT.Viewer.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Foundation;
using Windows.Graphics.Display;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Shapes;

namespace GarteTo.WinRT.Viewer.Controls.CustomItems
{
    /// <summary>
    /// Named parts the control template is expected to supply; OnApplyTemplate looks up the scroll
    /// viewer, content presenter, highlight rectangle and viewbox by these names.
    /// </summary>
    [TemplatePart(Name = PageScrollViewerName, Type = typeof(ScrollViewer))]
    [TemplatePart(Name = HightlightName, Type = typeof(Rectangle))]
    [TemplatePart(Name = PageCanvasName, Type = typeof(Canvas))]
    [TemplatePart(Name = PageContentPresenterName, Type = typeof(ScrollContentPresenter))]
    [TemplatePart(Name = ContentViewBoxName, Type = typeof(Viewbox))]
    [TemplatePart(Name = RootGridName, Type = typeof(Grid))]
    public sealed class ViewerFlipItem : FlipViewItem
    {
        #region Static
        /// <summary>
        /// Groups the TextBlocks found under one Canvas child with that child's position in coarse
        /// grid units, so FillVisuals can put absolutely positioned items into reading order.
        /// </summary>
        class CanvasChildren: IComparable
        {
			public int Top { get; set; }

			public int Left { get; set; }

            public List<TextBlock> Children
            {
                get
                {
                    return _children;
                }
            }

			private List<TextBlock> _children = new List<TextBlock>();

            #region Implementation of IComparable

            /// <summary>
            /// Orders by row first, then column: a cell at (2,5) sorts before (3,0), and (2,1)
            /// before (2,4). An argument that is not a CanvasChildren returns -1, so this instance
            /// sorts before it.
            /// </summary>
            public int CompareTo(object obj)
            {
                CanvasChildren cc = obj as CanvasChildren;
                if (cc == null)
                    return -1;
                if (this.Top != cc.Top)
                    return this.Top - cc.Top;
                return this.Left - cc.Left;
            }

            #endregion

            /// <summary>
            /// Formats as top:left followed by the number of collected TextBlocks, e.g. "3:7 [2]".
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0}:{1} [{2}]", Top, Left, _children.Count);
            }
        }

        static readonly object _syncObject = new object();

        /// <summary>
        /// Landscape and LandscapeFlipped give an 80 px margin on the left and right; every other
        /// orientation gives no margin.
        /// </summary>
        private static Thickness GetActualMargin()
        {
            if (DisplayProperties.CurrentOrientation == DisplayOrientations.Landscape ||
                DisplayProperties.CurrentOrientation == DisplayOrientations.LandscapeFlipped)
                return _landscapeMargin;
            return _portraitMargin;
        }
        static Thickness _landscapeMargin = new Thickness(80, 0, 80, 0);
        static Thickness _portraitMargin = new Thickness(0, 0, 0, 0);
        #endregion
        #region ConstantNames
        private const string PageScrollViewerName = "PageScrollViewer";
        private const string HightlightName = "Hightlight";
        private const string PageCanvasName = "PageCanvas";
        private const string PageContentPresenterName = "PageContentPresenter";
        private const string ContentViewBoxName = "ContentViewBox";
        private const string RootGridName = "RootGrid";
        #endregion
        /// <summary>
        /// Canvas coordinates are divided by this and rounded, so items with nearly equal tops
        /// share a row: Top 96 and Top 104 both become 10.
        /// </summary>
        private const int NormalizationOrder = 10;
        long _bookmarkActualTimeMark = 0;
        /// <summary>
        /// Previous search result, used to continue after the last match on the same page; cleared
        /// when PageIndex changes.
        /// </summary>
        private SearchResult _oldSearchResult;
        private FlipView _flipParent;
        /// <summary>
        /// Template parts; each stays null until OnApplyTemplate runs.
        /// </summary>
        private ScrollViewer _pageScrollViewer;
        private Rectangle _highlight;
        private Canvas _pageCanvas;
        private ScrollContentPresenter _pageContentPresenter;
        private Viewbox _contentViewBox;
        private Grid _rootGrid;

        /// <summary>
        /// Loaded removes the orientation handler before adding it, so an item loaded more than
        /// once keeps a single subscription. Unloaded detaches it from the static event.
        /// </summary>
        public ViewerFlipItem()
        {
            this.DefaultStyleKey = typeof(ViewerFlipItem);
            Loaded += (s, e) =>
            {
                DisplayProperties.OrientationChanged -= DisplayProperties_OrientationChanged;
                DisplayProperties.OrientationChanged += DisplayProperties_OrientationChanged;
                // Applies the margin for the current orientation once the item is in the tree.
                this.UpdateScrollViewer();
            };
            Unloaded += (s, e) => DisplayProperties.OrientationChanged -= DisplayProperties_OrientationChanged;
        }
        #region Properties PageBorderBrush
        public static readonly DependencyProperty PageBorderBrushProperty = DependencyProperty.Register("PageBorderBrush", typeof(Brush), typeof(ViewerFlipItem), null);
        public Brush PageBorderBrush
        {
            get { return (Brush)GetValue(PageBorderBrushProperty); }
            set { SetValue(PageBorderBrushProperty, value); }
        }
        #endregion
        #region Properties PageBorderThickness
        /// <summary>
        /// Defaults to 1; read when Update builds the border around new page content.
        /// </summary>
        public static readonly DependencyProperty PageBorderThicknessProperty = DependencyProperty.Register("PageBorderThickness", typeof(Thickness), typeof(ViewerFlipItem), new PropertyMetadata(new Thickness(1)));
        public Thickness PageBorderThickness
        {
            get { return (Thickness)GetValue(PageBorderThicknessProperty); }
            set { SetValue(PageBorderThicknessProperty, value); }
        }
        #endregion
        #region Properties ContinueSearchCommand
        /// <summary>
        /// Executed by PerformSearch when this page has no further client-side match.
        /// </summary>
        public static readonly DependencyProperty ContinueSearchCommandProperty = DependencyProperty.Register("ContinueSearchCommand", typeof(ReportViewerCommand<object>), typeof(ViewerFlipItem), new PropertyMetadata(null));
        public ReportViewerCommand<object> ContinueSearchCommand
        {
            get { return (ReportViewerCommand<object>)GetValue(ContinueSearchCommandProperty); }
            set { SetValue(ContinueSearchCommandProperty, value); }
        }
        #endregion
        #region Properties SearchResult
        public static readonly DependencyProperty SearchResultProperty = DependencyProperty.Register("SearchResult", typeof(SearchResult), typeof(ViewerFlipItem), new PropertyMetadata(null, OnSearchResultChanged));
        public SearchResult SearchResult
        {
            get { return (SearchResult)GetValue(SearchResultProperty); }
            set { SetValue(SearchResultProperty, value); }
        }

        /// <summary>
        /// Forwards both the previous and the new value, since the previous one decides whether a
        /// search continues after its match.
        /// </summary>
        private static void OnSearchResultChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ViewerFlipItem viewerFlipItem = ((ViewerFlipItem)d);

            viewerFlipItem.UpdateSeachResult(e.OldValue as SearchResult, e.NewValue as SearchResult);
        }
        #endregion
        #region Properties BookMarkLabel
        public static readonly DependencyProperty SelectedBookmarkLabelProperty = DependencyProperty.Register("SelectedBookmarkLabel", typeof(BookmarkDefinition), typeof(ViewerFlipItem), new PropertyMetadata(null, OnSelectedBookmarkLabelChanged));
        public BookmarkDefinition SelectedBookmarkLabel
        {
            get { return (BookmarkDefinition)GetValue(SelectedBookmarkLabelProperty); }
            set { SetValue(SelectedBookmarkLabelProperty, value); }
        }

        /// <summary>
        /// Navigation runs only when a different BookmarkDefinition object is set.
        /// </summary>
        private static void OnSelectedBookmarkLabelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != e.OldValue)
            {
                ((ViewerFlipItem)(d)).BookMarkChanged((BookmarkDefinition)e.NewValue);
            }
        }

        /// <summary>
        /// A null bookmark does nothing. Label-based bookmarks are found among the page's
        /// TextBlocks; others scroll to their region rectangle. Update and OnApplyTemplate call
        /// this again, so a bookmark chosen before the page existed is applied once it is built.
        /// </summary>
        private void BookMarkChanged(BookmarkDefinition bookmarkDefinition)
        {
            if (bookmarkDefinition == null)
                return;
            if (bookmarkDefinition.IsLabelBased)
            {
                GoToLabeledBookmark(bookmarkDefinition.Label);
            }
            else
            {
                GoToRegionBookmark(bookmarkDefinition.ReportRegion);
            }
        }

        /// <summary>
        /// RunIdleAsync defers the scroll until the dispatcher is idle, so layout and zoom have
        /// settled before offsets are computed.
        /// </summary>
        private void GoToRegionBookmark(ReportRegion reportRegion)
        {
            Dispatcher.RunIdleAsync(state => DoScroll(reportRegion));
        }

        /// <summary>
        /// Puts the region's top-left corner in the middle of the viewport: page coordinates are
        /// scaled by the zoom, then half the viewport is subtracted. Example: Left 300, zoom 2,
        /// viewport width 800 gives a horizontal offset of 600 - 400 = 200.
        /// </summary>
        private void DoScroll(ReportRegion reportRegion)
        {
            Viewbox viewbox = (_pageScrollViewer.Content as Viewbox);
            viewbox.Child.TransformToVisual(this._pageScrollViewer);
            Point outputPoint = new Point(reportRegion.Rectangle.Left * _pageScrollViewer.ZoomFactor - this._pageScrollViewer.ViewportWidth / 2, reportRegion.Rectangle.Top * this._pageScrollViewer.ZoomFactor - this._pageScrollViewer.ViewportHeight / 2);

            _pageScrollViewer.ScrollToVerticalOffset(outputPoint.Y);
            _pageScrollViewer.ScrollToHorizontalOffset(outputPoint.X);
        }

        /// <summary>
        /// Collects TextBlocks in reading order and scrolls to the first whose ActionInfo bookmark
        /// value equals the label with a case-sensitive comparison. With no built content or no
        /// match, nothing moves.
        /// </summary>
        private void GoToLabeledBookmark(string bookmarkLabel)
        {
            List<TextBlock> visuals = new List<TextBlock>();
            if (_pageContentPresenter != null && _pageContentPresenter.Content != null)
            {
                FillVisuals(this._pageContentPresenter.Content as DependencyObject, visuals);
            }
            for (int i = 0; i < visuals.Count; i++)
            {
                string tag = visuals[i].GetValue(ActionInfo.BookmarkProperty) as string;
                if (!string.IsNullOrEmpty(tag) && string.Equals(tag, bookmarkLabel))
                {
                    ScrollToTextBlock(visuals[i]);
                    return;
                }
            }
        }
        #endregion
        #region Properties PageIndex
        public static readonly DependencyProperty PageIndexProperty = DependencyProperty.Register("PageIndex", typeof(int), typeof(ViewerFlipItem), new PropertyMetadata(0, OnPageIndexChanged));

        public int PageIndex
        {
            get { return (int)GetValue(PageIndexProperty); }
            set { SetValue(PageIndexProperty, value); }
        }

        private static void OnPageIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ViewerFlipItem viewerFlipItem = d as ViewerFlipItem;
            viewerFlipItem.OnPageIndexChanged();
        }

        private void OnPageIndexChanged()
        {
            // Drops the previous match so a search on the new page does not try to continue after
            // a TextBlock from the old one.
            _oldSearchResult = null;
        }
        #endregion
        #region Properties PageContent
        public static readonly DependencyProperty PageContentProperty = DependencyProperty.Register("PageContent", typeof(OrphanGrid), typeof(ViewerFlipItem), new PropertyMetadata(null, OnPageContentChanged));

        private static void OnPageContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ViewerFlipItem viewerFlipItem = d as ViewerFlipItem;
            viewerFlipItem.Update(e.NewValue as OrphanGrid);
        }

        /// <summary>
        /// Returns early until both content and the template exist; OnApplyTemplate calls this
        /// again with the current PageContent. The presenter's root Grid is reused or created, and
        /// its children are cleared so only the new page remains.
        /// </summary>
        private void Update(OrphanGrid content)
        {
            if (content == null || _pageContentPresenter == null) return;

            Grid root = _pageContentPresenter.Content as Grid;
            if (root == null)
            {
                root = new Grid();
                _pageContentPresenter.Content = root;
            }

            root.Children.Clear();
            root.Visibility = Visibility.Collapsed;

            if (content != null)
            {
                root.Visibility = Visibility.Visible;

                // Removing before adding keeps a single subscription; the handler fits the zoom to
                // the new content size and re-highlights the current search result.
                _pageContentPresenter.SizeChanged -= OnContentPresenterSizeChanged;
                _pageContentPresenter.SizeChanged += OnContentPresenterSizeChanged;

                
                var border = new Border()
                {
                    BorderBrush = Brushes.Transparent,
                    BorderThickness = PageBorderThickness,
                    Child = new Grid(),
                };

                content.AddToParent(border.Child as Grid);

                root.Children.Add(border);

                border.BorderBrush = PageBorderBrush;
            }
            // Reapplies the selected bookmark now that the new page's elements exist.
            BookMarkChanged(this.SelectedBookmarkLabel);
        }

        public OrphanGrid PageContent
        {
            get { return (OrphanGrid)GetValue(PageContentProperty); }
            set { SetValue(PageContentProperty, value); }
        }
        #endregion
        #region Properties ZoomFactor
        /// <summary>
        /// Defaults to 1.0. The value is written from both size handlers and from the scroll
        /// viewer's ViewChanged, and UpdateZoom applies it to the scroll viewer.
        /// </summary>
        public static readonly DependencyProperty ZoomFactorProperty = DependencyProperty.Register("ZoomFactor", typeof(float), typeof(ViewerFlipItem), new PropertyMetadata(1.0f, OnZoomFactorChanged));

        public float ZoomFactor
        {
            get { return (float)GetValue(ZoomFactorProperty); }
            set { SetValue(ZoomFactorProperty, value); }
        }

        private static void OnZoomFactorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ViewerFlipItem viewFlipItem = d as ViewerFlipItem;
            if (e.NewValue != null)
            {
                viewFlipItem.UpdateZoom((float)e.NewValue);
            }
        }

        /// <summary>
        /// Reapplies the current ZoomFactor to the scroll viewer on request.
        /// </summary>
        public void UpdateZoom()
        {
            this.UpdateZoom(this.ZoomFactor);
        }

        /// <summary>
        /// Does nothing before the template is applied or when the scroll viewer already has this
        /// zoom. ZoomToFactor is posted at Low priority so pending layout runs first; the lambda
        /// checks the field again because it runs later.
        /// </summary>
        private void UpdateZoom(float value)
        {
            if (_pageScrollViewer == null)
                return;
            if (this.ZoomFactor != this._pageScrollViewer.ZoomFactor)
                base.Dispatcher.RunAsync(CoreDispatcherPriority.Low, () =>
                {
                    if (this._pageScrollViewer != null)
                        this._pageScrollViewer.ZoomToFactor(value);
                });
        }
        #endregion


        void DisplayProperties_OrientationChanged(object sender)
        {
            // Reapplies the orientation-dependent margin.
            this.UpdateScrollViewer();
        }

        /// <summary>
        /// Posts the margin update at Low priority; before the template is applied there is nothing
        /// to update.
        /// </summary>
        private void UpdateScrollViewer()
        {
            if (this._pageScrollViewer != null)
                base.Dispatcher.RunAsync(CoreDispatcherPriority.Low, ApplyScrollViewerMargin);
        }
        /// <summary>
        /// Order matters: parts are resolved first, then margin and zoom are applied and the scroll
        /// viewer's SizeChanged is hooked. Content, bookmark and search highlight are replayed
        /// last, because callbacks that fired earlier had no parts to work on. PageScrollViewer
        /// must exist in the template, since its SizeChanged is hooked without a null check.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _pageScrollViewer = this.GetTemplateChild(PageScrollViewerName) as ScrollViewer;
            _pageContentPresenter = this.GetTemplateChild(PageContentPresenterName) as ScrollContentPresenter;
            _highlight = this.GetTemplateChild(HightlightName) as Rectangle;
            this.UpdateScrollViewer();
            this.UpdateZoom(ZoomFactor);
            _contentViewBox = this.GetTemplateChild(ContentViewBoxName) as Viewbox;
            _pageScrollViewer.SizeChanged += _pageScrollViewer_SizeChanged;

            Update(PageContent);
            BookMarkChanged(this.SelectedBookmarkLabel);

            UpdateSearchResults();
        }

        /// <summary>
        /// Copies the scroll viewer's zoom back, so a user zoom updates ZoomFactor; UpdateZoom then
        /// sees equal values and posts nothing.
        /// </summary>
        void _pageScrollViewer_ViewChanged(object sender, ScrollViewerViewChangedEventArgs e)
        {
            ZoomFactor = _pageScrollViewer.ZoomFactor;
        }

        /// <summary>
        /// Stays Size.Empty until the content presenter first reports a size; from then on a resize
        /// of the scroll viewer can recompute the fit.
        /// </summary>
        Size contentSize = Size.Empty;

        /// <summary>
        /// Positions change with layout, so the current search highlight is recomputed first. The
        /// zoom is the smaller of the width and height ratios, so the whole page fits: a viewer of
        /// 800x600 and content of 1000x1500 give min(0.8, 0.4) = 0.4.
        /// </summary>
        private void OnContentPresenterSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateSearchResults();
            contentSize = e.NewSize; // store content size to scroll else, after resizing ZoomFactor will be computed
            Size zoomFactor = new Size(_pageScrollViewer.ActualWidth / e.NewSize.Width, _pageScrollViewer.ActualHeight / e.NewSize.Height);
            ZoomFactor = (float)Math.Min(zoomFactor.Width, zoomFactor.Height);
        }

        /// <summary>
        /// Same fit against the stored content size: a viewer growing to 1200x900 with content of
        /// 1000x1500 gives min(1.2, 0.6) = 0.6.
        /// </summary>
        private void _pageScrollViewer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (contentSize != Size.Empty)
            {
                Size zoomFactor = new Size(e.NewSize.Width / contentSize.Width, e.NewSize.Height / contentSize.Height);
                ZoomFactor = (float)Math.Min(zoomFactor.Width, zoomFactor.Height);
            }
        }

        /// <summary>
        /// Re-highlights the control that the last search stored in SearchResult.ClientSideControl,
        /// e.g. after layout has moved it.
        /// </summary>
        private void UpdateSearchResults()
        {
            if (SearchResult != null && SearchResult.ClientSideControl != null)
            {
                HighlightTextBlock(SearchResult.ClientSideControl as TextBlock, SearchResult);
            }
        }

        /// <summary>
        /// Runs on the dispatcher at Normal priority. A null result, or one for another page, only
        /// hides the highlight. Otherwise it searches this page; when that fails, the highlight is
        /// collapsed, the presenter's size handler is detached, and the search is handed on through
        /// ContinueSearchCommand.
        /// </summary>
        private void PerformSearch(SearchResult oldSearchResult, SearchResult newSearchResult)
        {
            base.Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
            {
                if (newSearchResult == null)
                {
                    HideSearchResult();
                    return;
                }
                if (newSearchResult.PageIndex != PageIndex)
                {
                    HideSearchResult();
                    return;
                }

                if (!MakeClientSideSearch(oldSearchResult, newSearchResult))
                {
                    _highlight.Visibility = Visibility.Collapsed;
                    _pageContentPresenter.SizeChanged -= OnContentPresenterSizeChanged;
                    if (newSearchResult != null && _pageContentPresenter.Content != null)
                        ContinueSearchCommand.Execute(null);
                }
            });
        }

        /// <summary>
        /// Zero size as well as Collapsed, so the old rectangle cannot reappear where a previous
        /// match was.
        /// </summary>
        private void HideSearchResult()
        {
            this._highlight.Width = 0;
            this._highlight.Height = 0;
            this._highlight.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Stores the previous result for continuation. If the page content is already built, the
        /// search runs now. If it is not built yet, the presenter's SizeChanged handler is hooked
        /// instead, and it highlights once layout happens. A result for another page does nothing
        /// here.
        /// </summary>
        private void UpdateSeachResult(SearchResult oldSearchResult, SearchResult newSearchResult)
        {
            this._oldSearchResult = oldSearchResult;
            if (_pageScrollViewer != null && newSearchResult == null)
            {
                _highlight.Visibility = Visibility.Collapsed;
                if (_pageContentPresenter.Content != null) // that means that page is constructed: that means that it wasn't container during searching
                {
                    PerformSearch(_oldSearchResult, newSearchResult);
                }
                else
                {
                    _pageContentPresenter.SizeChanged -= OnContentPresenterSizeChanged;
                    _pageContentPresenter.SizeChanged += OnContentPresenterSizeChanged;
                }
            }
            else
            {
                if (_pageScrollViewer != null && PageIndex == newSearchResult.PageIndex)
                {
                    if (_pageContentPresenter.Content != null) // that means that page is constructed: that means that it wasn't container during searching
                    {
                        PerformSearch(_oldSearchResult, newSearchResult);
                    }
                    else
                    {
                        _pageContentPresenter.SizeChanged -= OnContentPresenterSizeChanged;
                        _pageContentPresenter.SizeChanged += OnContentPresenterSizeChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when a match was highlighted or its highlight was deferred to the
        /// TextBlock's Loaded event, and false when the page has no usable match. By default the
        /// scan covers every TextBlock from the first (forward) or from the last (backward).
        /// </summary>
        public bool MakeClientSideSearch(SearchResult oldSearchResult, SearchResult newSearchResult)
        {
            if (newSearchResult == null)
            {
                _highlight.Width = 0;
                _highlight.Height = 0;
                _highlight.Visibility = Visibility.Collapsed;
                return false; // search wasn't started, continiue
            }
            if (_pageContentPresenter.Content == null)
                return false;

            List<TextBlock> visuals = new List<TextBlock>();
            if (_pageContentPresenter.Content != null)
            {
                FillVisuals(this._pageContentPresenter.Content as DependencyObject, visuals);
            }

            int i = newSearchResult.Direction == SearchDirectionEnum.Forward ? 0 : visuals.Count - 1;
            Panel parent = null;
            int counter = visuals.Count;
            // When the same text is searched again on the same page, the scan starts just past the
            // previous match. With 10 TextBlocks and the previous match at index 3: forward gives
            // i=4 and counter 6, covering 4..9; backward gives i=2 and counter 3, covering 2, 1,
            // 0.
            if (oldSearchResult != null && CheckStayAtCurrentPage(oldSearchResult, newSearchResult))
            {
                for (int j = 0; j < visuals.Count; j++)
                {
                    if (visuals[j] == oldSearchResult.ClientSideControl)
                    {
                        // The previous match's nearest Panel is remembered; a match whose nearest
                        // Panel is the same one is skipped in the first scan.
                        parent = visuals[j].GetParent<Panel>();
                        i = j + (newSearchResult.Direction == SearchDirectionEnum.Forward ? 1 : -1);
                        counter = newSearchResult.Direction == SearchDirectionEnum.Forward ? visuals.Count - i : i + 1;
                        break;
                    }
                }
            }
            for (int j = 0; j < counter; j++)
            {
                TextBlock textBlock = newSearchResult.Direction == SearchDirectionEnum.Forward ? visuals[i+j] : visuals[i - j];
                // CheckTextBlockContent also records the TextBlock as the result's
                // ClientSideControl when it matches.
                if (CheckTextBlockContent(textBlock, newSearchResult))
                {
                    if (parent != textBlock.GetParent<Panel>())
                    {
                        Panel above = textBlock.GetParent<Panel>();
                        // A TextBlock with no Panel ancestor yet is not laid out, so highlighting
                        // waits for its Loaded event. Removing before adding avoids a double
                        // handler.
                        if (above == null)
                        {
                            textBlock.Loaded -= textBlock_Loaded;
                            textBlock.Loaded += textBlock_Loaded;
                            return true; // search result will be highlighted after textbox will be fully loaded
                        }
                        HighlightTextBlock(textBlock, newSearchResult);
                        return true;
                    }
                }
            }
            // Wrap-around: when nothing matched after the previous hit and the bound SearchResult
            // reports other results on this page, the scan restarts from the page edge. Forward
            // with i=4 afterwards gives counter 4, covering indices 0..3, up to and including the
            // previous match.
            if (oldSearchResult != null && CheckStayAtCurrentPage(oldSearchResult, newSearchResult))
            {
                if (SearchResult.OtherResultsOnCurrentPage)
                {
                    counter = newSearchResult.Direction == SearchDirectionEnum.Forward ? i : visuals.Count - i;
                    i = newSearchResult.Direction == SearchDirectionEnum.Forward ? 0 : visuals.Count - 1;
                    for (int j = 0; j < counter; j++)
                    {
                        TextBlock textBlock = newSearchResult.Direction == SearchDirectionEnum.Forward ? visuals[i + j] : visuals[i - j];
                        if (CheckTextBlockContent(textBlock, newSearchResult))
                        {
                            Panel above = textBlock.GetParent<Panel>();
                            if (above == null)
                            {
                                textBlock.Loaded -= textBlock_Loaded;
                                textBlock.Loaded += textBlock_Loaded;
                                return true; // search result will be highlighted after textbox will be fully loaded
                            }
                            HighlightTextBlock(textBlock, newSearchResult);
                            return true;
                        }
                    }
                }
            }
            // The page has no match reachable from this position.
            return false; // search failed
        }

        /// <summary>
        /// Continuation requires all of these: not restarting from the beginning, the previous
        /// search found text, the same search text, the same page, and a known previous match
        /// control.
        /// </summary>
        private static bool CheckStayAtCurrentPage(SearchResult oldSearchResult, SearchResult newSearchResult)
        {
            return !newSearchResult.FromBegining &&
                oldSearchResult.TextFound &&
                oldSearchResult.FindText == newSearchResult.FindText &&
                oldSearchResult.PageIndex == newSearchResult.PageIndex &&
                oldSearchResult.ClientSideControl != null;
        }

        /// <summary>
        /// Case-insensitive substring test via ToLower. The match is stored on the result as a side
        /// effect, which HighlightTextBlock and the next continuation rely on.
        /// </summary>
        private bool CheckTextBlockContent(TextBlock textBlock, SearchResult newSearchResult)
        {
            if (textBlock.Text.ToLower().Contains(newSearchResult.FindText.ToLower()))
            {
                newSearchResult.ClientSideControl = textBlock;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks up from the TextBlock and returns for the first rotating ancestor found. An
        /// AlignmentPanel yields a translate and scale for its Angle; an element flagged by
        /// RotatableContainer yields its rotation, with the centre shifted by the panel offset.
        /// With neither, the result is null. The angle is cast to int, so only exactly 90, 180 or
        /// 270 produce a translate.
        /// </summary>
        private Transform GetTransformation(TextBlock textBlock, double offsetX, double offsetY, double height, double width)
        {
            for (FrameworkElement element = textBlock; element != null; element = VisualTreeHelper.GetParent(element) as FrameworkElement)
            {
                if (element is AlignmentPanel)
                {
                    AlignmentPanel alignmentPanel = element as AlignmentPanel;
                    TransformGroup group = new TransformGroup();
                    TranslateTransform translateTransform = GetTranslateTransform(height, width, (int)alignmentPanel.Angle);
                    if (translateTransform != null)
                    {
                        group.Children.Add(translateTransform);
                    }
                    ScaleTransform scaleTransform = GetScaleTransform(offsetX, offsetY, height, width, (int)alignmentPanel.Angle);
                    if (scaleTransform != null)
                    {
                        group.Children.Add(scaleTransform);
                    }
                    return group;
                }
                if (RotatableContainer.GetIsRotatableControl(element))
                {
                    return new RotateTransform() { Angle = ((RotateTransform)element.RenderTransform).Angle, CenterX = offsetX + ((RotateTransform)element.RenderTransform).CenterX, CenterY = offsetY + ((RotateTransform)element.RenderTransform).CenterY };
                }
            }
            return null;
        }

        /// <summary>
        /// For 90 and 270 degrees the aspect is swapped about the panel offset: height 20 and width
        /// 100 give ScaleX 0.2 and ScaleY 5. Other angles return null.
        /// </summary>
        private ScaleTransform GetScaleTransform(double offsetX, double offsetY, double height, double width, int angle)
        {
            if (angle == 90 || angle == 270)
            {
                return new ScaleTransform() { CenterX = offsetX, CenterY = offsetY, ScaleX = height / width, ScaleY = width / height };
            }
            return null;
        }

        /// <summary>
        /// 90 shifts by -width on X, 180 by -width and -height, and 270 by -height on Y; any other
        /// angle, including 0, returns null.
        /// </summary>
        private TranslateTransform GetTranslateTransform(double height, double width, int angle)
        {
            switch (angle)
            {
                case 90:
                    return new TranslateTransform() { X = -width, Y = 0 };
                case 180:
                    return new TranslateTransform() { X = -width, Y = -height };
                case 270:
                    return new TranslateTransform() { X = 0, Y = -height };
            }
            return null;
        }

        /// <summary>
        /// A null result or a TextBlock with no parent hides the highlight. Otherwise the nearest
        /// Panel's size and its offset relative to the page root are written into the result
        /// together with the transformation. The rectangle is then placed from the result's Region
        /// rectangle before scrolling.
        /// </summary>
        private void HighlightTextBlock(TextBlock textBlock, SearchResult newSearchResult)
        {
            if (newSearchResult == null || textBlock.Parent == null)
            {
                HideSearchResult();
                return;
            }
            Panel panel = textBlock.GetParent<Panel>(); // first visual that contains TextBlock control
            newSearchResult.Width = panel.ActualWidth;
            newSearchResult.Height = panel.ActualHeight;
            GeneralTransform generalTransform = panel.TransformToVisual(_pageContentPresenter.Content as Panel);
            Point offset = generalTransform.TransformPoint(new Point(0, 0));
            newSearchResult.X = offset.X;
            newSearchResult.Y = offset.Y;
            newSearchResult.Transformation = GetTransformation(textBlock, offset.X, offset.Y, newSearchResult.Height, newSearchResult.Width);
            Canvas.SetTop(_highlight, newSearchResult.Region.Rectangle.Y);
            Canvas.SetLeft(_highlight, newSearchResult.Region.Rectangle.X);
            _highlight.Height = newSearchResult.Region.Rectangle.Height;
            _highlight.Width = newSearchResult.Region.Rectangle.Width;
            _highlight.Visibility = Visibility.Visible;

            ScrollToTextBlock(textBlock);
        }

        /// <summary>
        /// The point is built so the current scroll offsets cancel out in the transform. The result
        /// is the panel's position times the zoom minus half this item's size, which centres the
        /// panel. Example: panel at x 500, zoom 1, no scroll, item width 800 gives an offset of
        /// 100, leaving the panel at 400.
        /// </summary>
        private void ScrollToTextBlock(TextBlock textBlock)
        {
            Panel panel = textBlock.GetParent<Panel>(); // first visual that contains TextBlock control
            GeneralTransform generalTransform = panel.TransformToVisual(_pageScrollViewer);
            Point outputPoint = generalTransform.TransformPoint(new Point((-ActualWidth / 2.0 + _pageScrollViewer.HorizontalOffset) / _pageScrollViewer.ZoomFactor, (-ActualHeight / 2.0 + _pageScrollViewer.VerticalOffset) / _pageScrollViewer.ZoomFactor));
            _pageScrollViewer.ScrollToVerticalOffset(outputPoint.Y);
            _pageScrollViewer.ScrollToHorizontalOffset(outputPoint.X);
        }

        /// <summary>
        /// Completes a highlight deferred by MakeClientSideSearch, using the current SearchResult.
        /// </summary>
        void textBlock_Loaded(object sender, RoutedEventArgs e)
        {
            HighlightTextBlock(sender as TextBlock, SearchResult);
        }

        /// <summary>
        /// Depth-first collection; a TextBlock is added before its own descendants. Each Canvas
        /// child's TextBlocks are gathered separately and the groups are sorted by rounded top and
        /// left, so absolutely positioned items read top to bottom, then left to right. Children
        /// with no TextBlocks are dropped.
        /// </summary>
        private void FillVisuals(DependencyObject current, List<TextBlock> textBlocks)
        {
            if (current is TextBlock)
            {
                textBlocks.Add(current as TextBlock);
            }
            int itemsCount = VisualTreeHelper.GetChildrenCount(current);
            if (current is Canvas)
            {
                List<CanvasChildren> list = new List<CanvasChildren>();
                for (int i = 0; i < itemsCount; i++)
                {
                    DependencyObject visual = VisualTreeHelper.GetChild(current, i);
                    CanvasChildren cell = new CanvasChildren()
                    {
                        Top =
                                           (int)Math.Round(Canvas.GetTop(visual as UIElement) / NormalizationOrder),
						Left =
                                           (int)Math.Round(Canvas.GetLeft(visual as UIElement) / NormalizationOrder)
                    };
                    this.FillVisuals(visual, cell.Children);
                    if((cell.Children).Count > 0)
                        list.Add(cell);
                }
                // List.Sort is not stable, so cells with the same rounded position may come out in
                // either order.
                list.Sort();
                textBlocks.AddRange(list.SelectMany(x => x.Children));
            }
            else
            {
                for (int i = 0; i < itemsCount; i++)
                {
                    DependencyObject visual = VisualTreeHelper.GetChild(current, i);
                    FillVisuals(visual, textBlocks);
                }
            }
        }

        /// <summary>
        /// ViewChanged is detached while the margin is set and attached again afterwards; this also
        /// keeps one subscription however often the margin is reapplied.
        /// </summary>
        private void ApplyScrollViewerMargin()
        {
            this._pageScrollViewer.ViewChanged -= _pageScrollViewer_ViewChanged;
            this._pageScrollViewer.Margin = GetActualMargin();
            this._pageScrollViewer.ViewChanged += _pageScrollViewer_ViewChanged;
        }
    }
}
