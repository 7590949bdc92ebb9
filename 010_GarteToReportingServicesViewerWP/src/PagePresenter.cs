/*
 * Shows one report page inside a templated control and runs searches over that page's rendered
 * visual tree. Init sizes the control to the page. It then puts the page's content panel on the
 * template canvas, or puts a loading placeholder there and waits for the page's Loaded event to
 * swap the content in. After the content is placed, the highlight element is added over it and
 * moved to the current search result when that result is on this page. The search methods walk the
 * content's visual tree for text blocks, document-map ids, bookmarks or toggle items, and convert
 * their bounds to canvas coordinates.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using GarteTo.ReportingServices.Viewer.Core;
using GarteTo.ReportingServices.Viewer.WPF.Extenders;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Both parts are looked up by name and may be absent: without the canvas no content or
    /// placeholder is shown, and without the highlight the search marking is skipped.
    /// </summary>
    [TemplatePart(Name=PageCanvasName, Type = typeof(Canvas))]
    [TemplatePart(Name=HightlightName, Type = typeof(FrameworkElement))]
    public class PagePresenter : Control
    {
        private const string PageCanvasName = "pageCanvas";
        private const string HightlightName = "hightlight";

        /// <summary>
        /// The panel holding the last client-side text hit and the result it was written to;
        /// OnSearchResultControlChanged compares them to decide whether to refresh the highlight.
        /// </summary>
        private Panel _searchResultControl;
        private ExtendedSearchResult _searchResult;

        private Canvas pageCanvas;

        public PagePresenter()
        {
            // The theme style keyed by this type supplies the template with the pageCanvas and
            // hightlight parts.
            DefaultStyleKey = typeof(PagePresenter);
        }

        /// <summary>
        /// This must be set before Init, because the loading placeholder reads its text from the
        /// localization manager and content placement reads the current search result.
        /// </summary>
        public ViewManager ViewManager { get; internal set; }
        public FrameworkElement Hightlight { get; private set; }
        public Page Page { get; private set; }

        /// <summary>
        /// When the template is applied again after a page with content has been assigned, the
        /// content is moved onto the new canvas so it doesn't stay on the discarded one.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            pageCanvas = GetTemplateChild(PageCanvasName) as Canvas;
            Hightlight = GetTemplateChild(HightlightName) as FrameworkElement;

            if (Page != null && Page.PageContent != null)
                SetPageContent();
            }

        /// <summary>
        /// ApplyTemplate runs first so pageCanvas and Hightlight exist before any content or
        /// placeholder is placed; the control takes the page's Width and Height.
        /// </summary>
        public void Init(Page page, Style loadingPageStyle)
        {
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
        /// The placeholder is sized to the page so the layout doesn't jump when the real content
        /// replaces it. The Loaded handler is attached only when a canvas exists, and it calls
        /// SetPageContent once the page finishes loading.
        /// </summary>
        private void SetLoadingState(Style loadingPageStyle)
        {
            var loadingPagePresenter = new LoadingPagePresenter {LoadingText = ViewManager.LocalizationManager.PageLoading};
            if (loadingPageStyle != null)
                loadingPagePresenter.Style = loadingPageStyle;

            if (pageCanvas != null)
            {
                pageCanvas.Children.Clear();
                loadingPagePresenter.Height = Page.Height;
                loadingPagePresenter.Width = Page.Width;
                pageCanvas.Children.Add(loadingPagePresenter);

                Page.Loaded += page_Loaded;
            }
        }

        /// <summary>
        /// Clearing the canvas removes the loading placeholder or older content. MinHeight and
        /// MinWidth come from Page.Size, so the content fills at least the page area.
        /// </summary>
        private void SetPageContent()
        {
            if (pageCanvas != null)
            {
                pageCanvas.Children.Clear();

                var pageContent = Page.PageContent;
                pageContent.MinHeight = Page.Size.Height;
                pageContent.MinWidth = Page.Size.Width;

                // A panel can have only one parent, so the canvas that currently holds the
                // content, for example another presenter's, is emptied before the content is added
                // here.
                if (pageContent.Parent != null)
                {
                    var pageCntrlParentCanvas = pageContent.Parent as Canvas;
                    pageCntrlParentCanvas.Children.Clear();
                }

                pageCanvas.Children.Add(pageContent);
                // The highlight is added after the content so it is drawn on top of it; it has to
                // be re-added because the Clear above removed it.
                if (Hightlight != null)
                    pageCanvas.Children.Add(Hightlight);

                // This restores the highlight for an existing search hit when the page is shown
                // again, for example after scrolling away and back, but only if the hit's
                // PageNumber matches this page.
                if (ViewManager.DocumentManager.SearchResult != null &&
                    ViewManager.DocumentManager.SearchResult.TextFound)
                {
                    ReportRegion region = ViewManager.DocumentManager.SearchResult.Region;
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
        /// Detaching from Page.Loaded keeps a later load of the page from pushing content into this
        /// presenter.
        /// </summary>
        internal void Dispose()
        {
            pageCanvas.Children.Clear();
            Page.Loaded -= page_Loaded;
        }

        /// <summary>
        /// rect is in pageCanvas coordinates; the highlight is positioned through the Canvas
        /// attached Left and Top properties.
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

        public void HideSearch()
        {
            if (Hightlight != null) Hightlight.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Returns false at once while the page is not loaded. The text blocks are collected in
        /// depth-first visual order, and the search starts at the first block for Forward or the
        /// last for Backward.
        /// </summary>
        public bool MakeClientSideSearch(ExtendedSearchResult oldSearchResult, ExtendedSearchResult newSearchResult)
        {
            if (!Page.IsLoaded) return false;

            var textBlocks = new List<TextBlock>();
            var pageContent = Page.PageContent;
            if (pageContent != null) FillVisuals(pageContent, ref textBlocks);
            int startIndex = newSearchResult.Direction == SearchDirectionEnum.Forward ? 0 : textBlocks.Count - 1;

            // When the same text is searched again on the same page after a hit, the search
            // continues next to the previous hit. Example: blocks A, B, C with the hit on B (index
            // 1) give a start of 2 going forward and 0 going backward. If the old control is no
            // longer in the tree, the default start is kept.
            if (!newSearchResult.FromBegining
                && oldSearchResult.TextFound
                && oldSearchResult.FindText == newSearchResult.FindText
                && oldSearchResult.PageIndex == newSearchResult.PageIndex
                && oldSearchResult.ClientSideControl != null)
            {
                for (int i = 0; i < textBlocks.Count; i++)
                {
                    if (textBlocks[i] == oldSearchResult.ClientSideControl)
                    {
                        startIndex = i + (newSearchResult.Direction == SearchDirectionEnum.Forward ? 1 : -1);
                        break;
                    }
                }
            }

            // With no blocks, Backward starts at -1 and its loop doesn't run. A direction other
            // than Forward or Backward falls through to false.
            if (newSearchResult.Direction == SearchDirectionEnum.Forward)
            {
                for (int i = startIndex; i < textBlocks.Count; i++)
                {
                    if (TestTextBlock(textBlocks[i], newSearchResult)) return true;
                }
            }
            else if (newSearchResult.Direction == SearchDirectionEnum.Backward)
            {
                for (int i = startIndex; i >= 0; i--)
                {
                    if (TestTextBlock(textBlocks[i], newSearchResult)) return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the first element whose ActionInfo.IdProperty equals elementId. Its top-left is
        /// converted to canvas coordinates, and its parent's actual size gives the width and
        /// height. Only reportRegion.Rectangle is assigned; the page number is left as the caller
        /// passed it.
        /// </summary>
        public bool MakeClientSearchDocumentMap(string elementId, ref ReportRegion reportRegion)
        {
            DependencyObject mapLabel = null;
            Panel pageContent = Page.PageContent;
            if (pageContent != null) FillVisuals(pageContent, ref mapLabel, elementId);

            if (mapLabel != null && mapLabel is FrameworkElement)
            {
                FrameworkElement fe = mapLabel as FrameworkElement;
                GeneralTransform gt = ((Panel) fe).TransformToVisual(pageCanvas);
                Point p = gt.Transform(new Point(0, 0));
                reportRegion.Rectangle = new Rect(p.X, p.Y, ((FrameworkElement) fe.Parent).ActualWidth, ((FrameworkElement) fe.Parent).ActualHeight);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works like the document-map lookup, but matches ActionInfo.BookmarkProperty against
        /// bookmarkLabel.
        /// </summary>
        public bool MakeClientSideSearchBookmark(string bookmarkLabel, ref ReportRegion reportRegion)
        {
            DependencyObject bookmarkElement = null;
            Panel pageContent = Page.PageContent;
            if (pageContent != null) FillVisuals(bookmarkLabel, pageContent, ref bookmarkElement);

            if (bookmarkElement != null && bookmarkElement is FrameworkElement)
            {
                FrameworkElement fe = bookmarkElement as FrameworkElement;
                GeneralTransform gt = ((Panel) fe).TransformToVisual(pageCanvas);
                Point p = gt.Transform(new Point(0, 0));
                reportRegion.Rectangle = new Rect(p.X, p.Y, ((FrameworkElement) fe.Parent).ActualWidth, ((FrameworkElement) fe.Parent).ActualHeight);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only Run inlines add text; text inside other inline kinds, such as a Span, is not part
        /// of the result.
        /// </summary>
        private string GetTextFrom(TextBlock textBlock)
        {
            var result = new StringBuilder();
            foreach (Inline inline in textBlock.Inlines)
            {
                var item = inline as Run;
                if (item != null) result.Append(item.Text);
            }
            return result.ToString();
        }

        /// <summary>
        /// Climbs the logical Parent chain from the text block. The first ancestor marked rotatable
        /// gives a copy of its rotation with the centre shifted by the offset: angle 90 and centre
        /// (10,5) with offset (200,300) give centre (210,305). Returns null when no ancestor is
        /// marked. A marked element's RenderTransform must be a RotateTransform.
        /// </summary>
        private Transform GetTransformation(TextBlock textBlock, double offsetX, double offsetY)
        {
            for (FrameworkElement parent = textBlock; parent != null; parent = (FrameworkElement)parent.Parent)
            {
                if (RotatableContainer.GetIsRotatableControl(parent))
                {
                    var transform = (RotateTransform)parent.RenderTransform;
                    var result = new RotateTransform
                                     {
                                         Angle = transform.Angle,
                                         CenterX = offsetX + transform.CenterX,
                                         CenterY = offsetY + transform.CenterY
                                     };
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// The hit rectangle is the bounds of the text block's parent panel in canvas coordinates,
        /// or of the text block itself when its parent is not a panel.
        /// </summary>
        private bool TestTextBlock(TextBlock textBlock, ExtendedSearchResult newSearchResult)
        {
            // The match is case-insensitive because both sides are lowered, and any substring
            // matches, so "tot" finds "Total".
            if (GetTextFrom(textBlock).ToLower().Contains(newSearchResult.FindText.ToLower()))
            {
                newSearchResult.ClientSideControl = textBlock;
                var boundsElement = textBlock.Parent as Panel ?? (FrameworkElement)textBlock;
                newSearchResult.Width = boundsElement.ActualWidth;
                newSearchResult.Height = boundsElement.ActualHeight;
                var gt = boundsElement.TransformToVisual(pageCanvas);
                var pt = gt.Transform(new Point(0, 0));
                newSearchResult.X = pt.X;
                newSearchResult.Y = pt.Y;
                newSearchResult.Transformation = GetTransformation(textBlock, pt.X, pt.Y);
                // Only a hit whose parent is a panel is remembered as the current result control
                // and can move the highlight and the view.
                if (textBlock.Parent is Panel)
                {
                    _searchResult = newSearchResult;
                    _searchResultControl = (Panel)textBlock.Parent;
                    OnSearchResultControlChanged();
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Measures the result panel again in canvas coordinates. Only when the stored bounds
        /// differ does it update them, scroll the region into view through the view model, and move
        /// the highlight.
        /// </summary>
        private void OnSearchResultControlChanged()
        {
            Rect newBound = new Rect();
            newBound.Width = _searchResultControl.ActualWidth;
            newBound.Height = _searchResultControl.ActualHeight;
            GeneralTransform gt = _searchResultControl.TransformToVisual(pageCanvas);
            Point pt = gt.Transform(new Point(0, 0));
            newBound.X = pt.X;
            newBound.Y = pt.Y;
            if (_searchResult.X != newBound.X ||
                _searchResult.Y != newBound.Y ||
                _searchResult.Width != newBound.Width ||
                _searchResult.Height != newBound.Height)
            {
                _searchResult.X = newBound.X;
                _searchResult.Y = newBound.Y;
                _searchResult.Width = newBound.Width;
                _searchResult.Height = newBound.Height;

                ViewManager.ViewModel.EnsureVisible(_searchResult.Region);
                ShowSearch(newBound);
            }
        }

        /// <summary>
        /// Fill list by TextBlock for get search in TextBlock elements
        /// </summary>
        /// <param name="textBlocks">list of textBlocks for fill</param>
        private void FillVisuals(DependencyObject current, ref List<TextBlock> textBlocks)
        {
            if (current is TextBlock) textBlocks.Add((TextBlock)current);

            int visualChildsCount = VisualTreeHelper.GetChildrenCount(current);
            for (int i = 0; i < visualChildsCount; i++)
            {
                DependencyObject visual = VisualTreeHelper.GetChild(current, i);
                FillVisuals(visual, ref textBlocks);
            }
        }

        /// <summary>
        /// The walk is depth-first and the first match wins; a true return stops the search of the
        /// remaining siblings at every level. Elements with a null or empty id never match.
        /// </summary>
        private bool FillVisuals(DependencyObject current, ref DependencyObject mapLabel, string elementId)
        {
            string elementName = current.GetValue(ActionInfo.IdProperty) as string;
            if (!String.IsNullOrEmpty(elementName) && String.Equals(elementName, elementId))
            {
                mapLabel = current;
                return true;
            }
            int visualChildsCount = VisualTreeHelper.GetChildrenCount(current);
            for (int i = 0; i < visualChildsCount; i++)
            {
                DependencyObject visual = VisualTreeHelper.GetChild(current, i);
                if (FillVisuals(visual, ref mapLabel, elementId)) return true;
            }
            return false;
        }

        /// <summary>
        /// The string parameter comes first here; that different order is what keeps this overload
        /// apart from the id-lookup overload with the same parameter types.
        /// </summary>
        private bool FillVisuals(string bookmarkLabel, DependencyObject current, ref DependencyObject bookmarkElement)
        {
            string elementName = current.GetValue(ActionInfo.BookmarkProperty) as string;
            if (!String.IsNullOrEmpty(elementName) && String.Equals(elementName, bookmarkLabel))
            {
                bookmarkElement = current;
                return true;
            }
            int visualChildsCount = VisualTreeHelper.GetChildrenCount(current);
            for (int i = 0; i < visualChildsCount; i++)
            {
                DependencyObject visual = VisualTreeHelper.GetChild(current, i);
                if (FillVisuals(bookmarkLabel, visual, ref bookmarkElement)) return true;
            }
            return false;
        }
        /// <summary>
        /// A PageNumber of -1 means not found. It is returned while the page is not loaded, when it
        /// has no content, or when no element matches.
        /// </summary>
        public ReportRegion MakeClientSideToggleItemSearch(string toggleItemId)
        {
            ReportRegion result = new ReportRegion(-1, new Rect(0, 0, 0, 0));
            if (Page.IsLoaded)
            {
                Panel pageContent = Page.PageContent;
                if(pageContent != null)
                    result = FindToggleItem(pageContent, toggleItemId);
            }
            return result;
        }

        /// <summary>
        /// The current element is tested before its children. Elements that aren't
        /// FrameworkElements fail the test but their children are still searched.
        /// </summary>
        private ReportRegion FindToggleItem(DependencyObject current, string toggleItemId)
        {            
            var fe = current as FrameworkElement;
            ReportRegion result = GetToggleItemReportRegion(fe, toggleItemId);
            if (result.PageNumber != -1)
                return result;
            
            
            int visualChildsCount = VisualTreeHelper.GetChildrenCount(current);
            for (int i = 0; i < visualChildsCount; i++)
            {
                DependencyObject visual = VisualTreeHelper.GetChild(current, i);
                result = FindToggleItem(visual, toggleItemId);
                if (result.PageNumber != -1)
                    return result;                
            }
            
            return new ReportRegion(-1, new Rect(0, 0, 0, 0));

        }
        /// <summary>
        /// Matches when ActionInfo.ValueProperty equals "toggle:" followed by the id; id "12"
        /// matches "toggle:12".
        /// </summary>
        private ReportRegion GetToggleItemReportRegion(FrameworkElement dependencyObject, string toggleItemId)
        {
            if (dependencyObject == null)
                return new ReportRegion(-1, new Rect(0, 0, 0, 0));

            string toggle = dependencyObject.GetValue(ActionInfo.ValueProperty) as string;
            if (!String.IsNullOrEmpty(toggle) && toggle == "toggle:" + toggleItemId)
            {
                // The region uses the parent's bounds when the parent is a FrameworkElement,
                // otherwise the element's own bounds.
                FrameworkElement parentEllement = dependencyObject;
                if (parentEllement.Parent is FrameworkElement)
                    parentEllement = (FrameworkElement)parentEllement.Parent;
                // A zero actual size, as before layout, is replaced by 100, so an element not yet
                // measured still gets a 100 by 100 region.
                var rr = new Rect()
                             {
                                 Width = parentEllement.ActualWidth != 0 ? parentEllement.ActualWidth : 100,
                                 Height = parentEllement.ActualHeight != 0 ? parentEllement.ActualHeight : 100
                             };
                GeneralTransform gt = parentEllement.TransformToVisual(pageCanvas);
                Point pt = gt.Transform(new Point(0, 0));
                rr.X = pt.X;
                rr.Y = pt.Y;
                return new ReportRegion(Page.PageNumber, rr);
            }
            return new ReportRegion(-1, new Rect(0, 0, 0, 0));

        }
    }
}
