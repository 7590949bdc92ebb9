/*
 * Shows one report page on the canvas from its template. Until the page finishes loading it shows
 * a placeholder, which is swapped for the page content when the page raises Loaded. It also
 * searches the loaded page's visual tree directly: text search over TextBlocks, document-map and
 * bookmark lookups by attached values, and toggle-item lookups by action value. Found regions are
 * given in page-canvas coordinates. The panel holding a text hit stays subscribed to size and
 * layout changes so the highlight follows it. ViewManager must be set before Init, because the
 * loading placeholder and content setup both read it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GarteTo.ReportingServices.Viewer.Client.Extenders;
using GarteTo.ReportingServices.Viewer.Client.ReportService;

namespace GarteTo.ReportingServices.Viewer.Client
{
    [TemplatePart(Name = PageCanvasName, Type = typeof(Canvas))]
    [TemplatePart(Name = HightlightName, Type = typeof(FrameworkElement))]
    public class PagePresenter : Control
    {
        /// <summary>
        /// These are the template part names, and the template must use these exact strings or
        /// GetTemplateChild returns null for them.
        /// </summary>
        private const string PageCanvasName = "pageCanvas";
        private const string HightlightName = "hightlight";

        /// <summary>
        /// Set by the owner through the internal setter, and read for localized text, the current
        /// search result and scrolling to a region.
        /// </summary>
        private ViewManager viewManager;
        private Canvas pageCanvas;
        /// <summary>
        /// These hold the panel hosting the current text hit and the result it belongs to. While
        /// the panel is held, its SizeChanged and LayoutUpdated events are subscribed so the
        /// highlight can be repositioned.
        /// </summary>
        private Panel searchResultControl;
        private SearchResult searchResult;

        public PagePresenter()
        {
            // Makes the control use the default style keyed to PagePresenter, which is expected to
            // supply the parts declared in the TemplatePart attributes.
            base.DefaultStyleKey = typeof(PagePresenter);
        }

        public ViewManager ViewManager
        {
            get { return viewManager; }
            internal set { viewManager = value; }
        }

        /// <summary>
        /// Null when the template has no part of that name, in which case ShowSearch and HideSearch
        /// do nothing.
        /// </summary>
        public FrameworkElement Hightlight { get; private set; }

        /// <summary>
        /// Set only by Init, and the search methods read it without a null check, so they need Init
        /// to have run.
        /// </summary>
        public Page Page { get; private set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            pageCanvas = GetTemplateChild(PageCanvasName) as Canvas;
            Hightlight = GetTemplateChild(HightlightName) as FrameworkElement;

            // When the template is reapplied after a loaded page is already bound, the content is
            // moved onto the new canvas.
            if (Page != null && Page.PageContent != null)
            {
                SetPageContent();
            }
        }

        /// <summary>
        /// Sizes the control to the page, then shows its content at once, or a placeholder that
        /// page_Loaded later replaces.
        /// </summary>
        public void Init(Page page, Style loadingPageStyle)
        {
            // Must come before the content or placeholder is set, because both do nothing while
            // pageCanvas is null.
            ApplyTemplate();

            Page = page;

            Width = page.Width;
            Height = page.Height;

            if (page.IsLoaded)
            {
                SetPageContent();
            }
            else
            {
                SetLoadingState(loadingPageStyle);
            }
        }

        /// <summary>
        /// The Loaded subscription is made only when the canvas exists, so a missing pageCanvas
        /// part leaves neither a placeholder nor later content.
        /// </summary>
        private void SetLoadingState(Style loadingPageStyle)
        {
            var loadingPagePresenter = new LoadingPagePresenter { LoadingText = viewManager.LocalizationManager.PageLoading };
            if (loadingPageStyle != null) loadingPagePresenter.Style = loadingPageStyle;
            if (pageCanvas != null)
            {
                pageCanvas.Children.Clear();
                loadingPagePresenter.Height = Page.Height;
                loadingPagePresenter.Width = Page.Width;
                pageCanvas.Children.Add(loadingPagePresenter);
                // Removed in Dispose, and until then a Loaded event replaces the placeholder with
                // the page content.
                Page.Loaded += page_Loaded;
            }
        }

        private void SetPageContent()
        {
            if (pageCanvas != null)
            {
                pageCanvas.Children.Clear();
                var pageContent = Page.PageContent;
                // These minimums keep the content at least the page's size even when its own
                // layout would be smaller.
                pageContent.MinHeight = Page.Size.Height;
                pageContent.MinWidth = Page.Size.Width;
                
                // An element can have only one parent, so the content is first detached by
                // clearing its previous canvas, which removes every child of that canvas, not only
                // the content.
                if (pageContent.Parent != null)
                {
                    var parent = pageContent.Parent as Canvas;
                    parent.Children.Clear();
                }
                pageCanvas.Children.Add(pageContent);

                // The earlier Clear removed the highlight, so re-adding it after the content gives
                // it one parent and draws it on top.
                if (Hightlight != null)
                    pageCanvas.Children.Add(Hightlight);

                // Restores the current highlight when this presenter shows the page of the last
                // hit, for example once that page finishes loading.
                if (ViewManager.DocumentManager.SearchResult != null && ViewManager.DocumentManager.SearchResult.TextFound)
                {
                    var region = ViewManager.DocumentManager.SearchResult.Region;
                    if (region.PageNumber == Page.PageNumber)
                    {
                        ShowSearch(region.Rectangle);
                    }
                }
            }
        }

        private void page_Loaded(object sender, EventArgs e)
        {
            SetPageContent();
        }

        /// <summary>
        /// Clears the canvas, stops listening for the page's Loaded event and removes the handlers
        /// from the hit panel.
        /// </summary>
        internal void Dispose()
        {
            pageCanvas.Children.Clear();
            Page.Loaded -= page_Loaded;
            DetachSearchResultControl();
        }

        /// <summary>
        /// Only the event handlers are removed, while searchResultControl and searchResult keep
        /// their values.
        /// </summary>
        private void DetachSearchResultControl()
        {
            if (searchResultControl != null)
            {
                searchResultControl.SizeChanged -= OnSizeChanged;
                searchResultControl.LayoutUpdated -= OnLayoutUpdated;
            }
        }

        /// <summary>
        /// Places and sizes the highlight in page-canvas coordinates, so a rect at (10,20) sized
        /// 100x15 gives Left 10, Top 20, Width 100 and Height 15.
        /// </summary>
        public void ShowSearch(Rect rect)
        {
            if (Hightlight != null)
            {
                Canvas.SetLeft(Hightlight, rect.Left);
                Canvas.SetTop(Hightlight, rect.Top);
                Hightlight.Width = rect.Width;
                Hightlight.Height = rect.Height;
                Hightlight.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Collapsed takes the highlight out of layout, and OnSearchResultControlChanged stops
        /// repositioning it while it is collapsed.
        /// </summary>
        public void HideSearch()
        {
            if (Hightlight != null)
            {
                Hightlight.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Collects every TextBlock under the page content in depth-first order, then scans from a
        /// start index in the search direction. It stops at the first match, which TestTextBlock
        /// records in newSearchResult. Returns false when the page is not loaded or nothing matches
        /// from the start point on.
        /// </summary>
        public bool MakeClientSideSearch(SearchResult oldSearchResult, SearchResult newSearchResult)
        {
            if (!Page.IsLoaded) return false;

            List<TextBlock> textBlocks = new List<TextBlock>();
            Panel child = Page.PageContent;
            if (child != null) FillVisuals(child, ref textBlocks);

            // By default, a forward search starts at the first block and a backward search at the
            // last block.
            int index = (newSearchResult.Direction == SearchDirectionEnum.Forward) ? 0 : (textBlocks.Count - 1);
            // Resumes after the previous hit only when the search is not restarting and the
            // previous hit was found on this page with the same text and a remembered control. For
            // example, with that hit at index 4 of 10, a forward search starts at 5 and a backward
            // search at 3. If the control is no longer in the list, the default start stays. A
            // forward hit on the last block gives index Count, so nothing is scanned and the
            // method returns false.
            if (!newSearchResult.FromBegining && oldSearchResult.TextFound && 
                oldSearchResult.FindText == newSearchResult.FindText &&
                oldSearchResult.PageIndex == newSearchResult.PageIndex &&
                oldSearchResult.ClientSideControl != null)
            {
                for (int i = 0; i < textBlocks.Count; i++ )
                {
                    if (textBlocks[i] == oldSearchResult.ClientSideControl)
                    {
                        index = i + (newSearchResult.Direction == SearchDirectionEnum.Forward ? 1 : -1);
                        break;
                    }
                }
            }

            // A direction that is neither Forward nor Backward runs no loop and returns false.
            if (newSearchResult.Direction == SearchDirectionEnum.Forward)
            {
                for(int i=index;i<textBlocks.Count;i++)
                {
                    if (TestTextBlock(textBlocks[i], newSearchResult))
                        return true;
                }
            }
            else if (newSearchResult.Direction == SearchDirectionEnum.Backward)
            {
                for (int i = index; i >= 0; i--)
                {
                    if (TestTextBlock(textBlocks[i], newSearchResult))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the first element, depth-first, whose ActionInfo.IdProperty equals elementId. It
        /// writes a rectangle positioned at that element's top-left in page-canvas coordinates but
        /// sized by its parent's actual size. When nothing matches it returns false and leaves
        /// reportRegion unchanged.
        /// </summary>
        public bool MakeClientSearchDocumentMap(string elementId, ref ReportRegion reportRegion)
        {
            DependencyObject mapLabel = null;
            Panel child = Page.PageContent;
            if (child != null) FillVisuals(child, ref mapLabel, elementId);
            if (mapLabel != null && mapLabel is FrameworkElement)
            {
                var frameworkElement = mapLabel as FrameworkElement;
                var generalTransform = frameworkElement.TransformToVisual(pageCanvas);
                var point = generalTransform.Transform(new Point(0, 0));
                var parent = (FrameworkElement)frameworkElement.Parent;
                reportRegion.Rectangle = new Rect(point.X, point.Y, parent.ActualWidth, parent.ActualHeight);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works like the document-map lookup, but matches ActionInfo.BookmarkProperty against the
        /// label.
        /// </summary>
        public bool MakeClientSideSearchBookmark(string bookmarkLabel, ref ReportRegion reportRegion)
        {
            DependencyObject bookmarkElement = null;
            Panel child = Page.PageContent;
            // Putting the label first selects the bookmark overload of FillVisuals rather than the
            // id overload.
            if (child != null) FillVisuals(bookmarkLabel, child, ref bookmarkElement);
            if (bookmarkElement != null && bookmarkElement is FrameworkElement)
            {
                var frameworkElement = bookmarkElement as FrameworkElement;
                var generalTransform = frameworkElement.TransformToVisual(pageCanvas);
                var point = generalTransform.Transform(new Point(0, 0));
                var parent = (FrameworkElement)frameworkElement.Parent;
                reportRegion.Rectangle = new Rect(point.X, point.Y, parent.ActualWidth, parent.ActualHeight);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks up the logical parents from the block to the first element that has
        /// IsRotatableControlProperty set, and expects that element's RenderTransform to be a
        /// RotateTransform. It returns a copy of that rotation with the centre shifted by the
        /// offset, so angle 90, centre (5,5) and offset (100,40) give centre (105,45). Returns null
        /// when no ancestor is marked.
        /// </summary>
        private Transform GetTransformation(TextBlock textBlock, double offsetX, double offsetY)
        {
            FrameworkElement current = textBlock;
            while (current != null)
            {
                // ReadLocalValue sees only a locally set value, not one that comes from a style or
                // inheritance.
                if (current.ReadLocalValue(RotatableContainer.IsRotatableControlProperty) != DependencyProperty.UnsetValue)
                {
                    var renderTransform = (RotateTransform)current.RenderTransform;
                    RotateTransform localTransform = new RotateTransform
                    {
                        Angle = renderTransform.Angle,
                        CenterX = offsetX + renderTransform.CenterX,
                        CenterY = offsetY + renderTransform.CenterY
                    };
                    return localTransform;
                }
                current = (FrameworkElement)current.Parent;
            }

            return null;
        }

        /// <summary>
        /// Matching is case-insensitive. The found region is the parent element's bounds (the
        /// block's own when it has no parent), not those of the matched text.
        /// </summary>
        private bool TestTextBlock(TextBlock textBlock, SearchResult newSearchResult)
        {
            // ToLower uses the current culture on both sides of the comparison.
            if (textBlock.Text.ToLower().Contains(newSearchResult.FindText.ToLower()))
            {
                // Remembered so the next MakeClientSideSearch can resume after this block.
                newSearchResult.ClientSideControl = textBlock;
                var parentElement = (textBlock.Parent as FrameworkElement) ?? textBlock;
                newSearchResult.Width = parentElement.ActualWidth;
                newSearchResult.Height = parentElement.ActualHeight;

                // The parent's top-left in page-canvas coordinates gives both the result position
                // and the offset that GetTransformation adds to the rotation centre.
                var transformToVisual = parentElement.TransformToVisual(pageCanvas);
                var point = transformToVisual.Transform(new Point(0, 0));
                newSearchResult.X = point.X;
                newSearchResult.Y = point.Y;
                newSearchResult.Transformation = GetTransformation(textBlock, point.X, point.Y);

                // Resizing or moving the hit's panel makes the highlight follow it. Handlers are
                // moved from the previous hit's panel to the new one.
                if (textBlock.Parent is Panel)
                {
                    DetachSearchResultControl();
                    searchResult = newSearchResult;
                    searchResultControl = (Panel)textBlock.Parent;

                    searchResultControl.SizeChanged += OnSizeChanged;
                    searchResultControl.LayoutUpdated += OnLayoutUpdated;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// LayoutUpdated and SizeChanged both lead to the same repositioning check.
        /// </summary>
        private void OnLayoutUpdated(object sender, EventArgs args)
        {
            OnSearchResultControlChanged();
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            OnSearchResultControlChanged();
        }

        /// <summary>
        /// Runs only when the canvas has a non-zero size, a hit panel is tracked and the highlight
        /// is visible. It re-measures the panel in page-canvas coordinates. Only when the position
        /// or size differs from the stored result does it update the result, ask the view model to
        /// bring searchResult.Region into view and move the highlight. That check keeps frequent
        /// LayoutUpdated events with unchanged bounds from scrolling again.
        /// </summary>
        private void OnSearchResultControlChanged()
        {
            if (pageCanvas.ActualHeight != 0 && pageCanvas.ActualWidth != 0 && searchResult != null && searchResultControl != null)
            {
                if (Hightlight.Visibility == Visibility.Visible)
                {
                    Rect rect = new Rect();
                    rect.Width = searchResultControl.ActualWidth;
                    rect.Height = searchResultControl.ActualHeight;

                    var transformToVisual = searchResultControl.TransformToVisual(pageCanvas);
                    var point = transformToVisual.Transform(new Point(0, 0));
                    rect.X = point.X;
                    rect.Y = point.Y;
                    if (searchResult.X != rect.X || searchResult.Y != rect.Y || searchResult.Width != rect.Width || searchResult.Height != rect.Height)
                    {
                        searchResult.X = rect.X;
                        searchResult.Y = rect.Y;
                        searchResult.Width = rect.Width;
                        searchResult.Height = rect.Height;
                        viewManager.ViewModel.EnsureVisible(searchResult.Region);

                        ShowSearch(rect);
                    }
                }
            }
        }

        /// <summary>
        /// Walks depth-first in pre-order, so a block is listed before its descendants and children
        /// follow their index order, which fixes the order the search steps through.
        /// </summary>
        private void FillVisuals(DependencyObject current, ref List<TextBlock> textBlocks)
        {
            if (current is TextBlock)
            {
                textBlocks.Add((TextBlock)current);
            }

            var childrenCount = VisualTreeHelper.GetChildrenCount(current);
            for (int index = 0; index < childrenCount; index++)
            {
                var child = VisualTreeHelper.GetChild(current, index);
                FillVisuals(child, ref textBlocks);
            }
        }

        /// <summary>
        /// Stops at the first match in depth-first order. string.Equals here is ordinal and
        /// case-sensitive, and a null or empty id never matches.
        /// </summary>
        private bool FillVisuals(DependencyObject current, ref DependencyObject mapLabel, string elementId)
        {
            var id = current.GetValue(ActionInfo.IdProperty) as string;
            if (!string.IsNullOrEmpty(id) && string.Equals(id, elementId))
            {
                mapLabel = current;
                return true;
            }

            var childrenCount = VisualTreeHelper.GetChildrenCount(current);
            for (int index = 0; index < childrenCount; index++)
            {
                var child = VisualTreeHelper.GetChild(current, index);
                if (FillVisuals(child, ref mapLabel, elementId))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same first-match depth-first walk as the id overload, but reads
        /// ActionInfo.BookmarkProperty.
        /// </summary>
        private bool FillVisuals(string bookmarkLabel, DependencyObject current, ref DependencyObject bookmarkElement)
        {
            var bookmark = current.GetValue(ActionInfo.BookmarkProperty) as string;
            if (!string.IsNullOrEmpty(bookmark) && string.Equals(bookmark, bookmarkLabel))
            {
                bookmarkElement = current;
                return true;
            }

            var childrenCount = VisualTreeHelper.GetChildrenCount(current);
            for (int index = 0; index < childrenCount; index++)
            {
                var child = VisualTreeHelper.GetChild(current, index);
                if (FillVisuals(bookmarkLabel, child, ref bookmarkElement))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A region with PageNumber -1 and an empty rectangle means not found, and it is also
        /// returned when the page is not loaded.
        /// </summary>
        public ReportRegion MakeClientSideToggleItemSearch(string toggleItemId)
        {
            ReportRegion reportRegion = new ReportRegion(-1, new Rect(0, 0, 0, 0));
            if (Page.IsLoaded)
            {
                Panel child = Page.PageContent;
                if (child != null) reportRegion = FindToggleItem(child, toggleItemId);
            }
            return reportRegion;
        }

        /// <summary>
        /// Tests the element itself before its children and returns the first region, depth-first,
        /// whose PageNumber is not -1.
        /// </summary>
        private ReportRegion FindToggleItem(DependencyObject current, string toggleItemId)
        {
            ReportRegion reportRegion = GetToggleItemReportRegion(current as FrameworkElement, toggleItemId);
            if (reportRegion.PageNumber != -1)
            {
                return reportRegion;
            }

            var childrenCount = VisualTreeHelper.GetChildrenCount(current);
            for (int index = 0; index < childrenCount; index++)
            {
                var child = VisualTreeHelper.GetChild(current, index);
                reportRegion = FindToggleItem(child, toggleItemId);
                if (reportRegion.PageNumber != -1)
                {
                    return reportRegion;
                }
            }
            return new ReportRegion(-1, new Rect(0, 0, 0, 0));
        }

        /// <summary>
        /// Matches an action value of exactly "toggle:" followed by the id, so id 12 matches
        /// toggle:12. The rectangle comes from the logical parent when that parent is a
        /// FrameworkElement. A zero actual width or height becomes 100, so an element that has not
        /// been measured still yields a non-empty region tagged with this page's number.
        /// </summary>
        private ReportRegion GetToggleItemReportRegion(FrameworkElement dependencyObject, string toggleItemId)
        {
            // Visuals that are not FrameworkElements arrive here as null from the as-cast and
            // count as no match.
            if (dependencyObject == null)
            {
                return new ReportRegion(-1, new Rect(0, 0, 0, 0));
            }
            var value = dependencyObject.GetValue(ActionInfo.ValueProperty) as string;
            if (!string.IsNullOrEmpty(value) && value == "toggle:" + toggleItemId)
            {
                var frameworkElement = dependencyObject;
                if (frameworkElement.Parent is FrameworkElement)
                {
                    frameworkElement = (FrameworkElement)frameworkElement.Parent;
                }
                var rect = new Rect()
                               {
                                   Width = frameworkElement.ActualWidth != 0 ? frameworkElement.ActualWidth : 100,
                                   Height = frameworkElement.ActualHeight != 0 ? frameworkElement.ActualHeight : 100
                               };
                var generalTransform = frameworkElement.TransformToVisual(pageCanvas);
                var point = generalTransform.Transform(new Point(0, 0));
                rect.X = point.X;
                rect.Y = point.Y;
                return new ReportRegion(Page.PageNumber, rect);
            }
            return new ReportRegion(-1, new Rect(0, 0, 0, 0));
        }
    }
}
