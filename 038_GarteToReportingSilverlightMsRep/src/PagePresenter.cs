#region

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GarteTo.Reporting.Silverlight.MsReporting.Client;
using GarteTo.Reporting.Silverlight.MsReporting.Client.ReportService;

#endregion

#if !FREE


#endif

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    [TemplatePart(Name = PageCanvasName, Type = typeof(Canvas))]
    [TemplatePart(Name = HightlightName, Type = typeof(FrameworkElement))]
    public class PagePresenter : Control
    {
        #region Constructors

        public PagePresenter()
        {
            DefaultStyleKey = typeof(PagePresenter);
        }

        #endregion

        #region Public Properties

        public ViewManager ViewManager { get; internal set; }

        public FrameworkElement Hightlight { get; private set; }

        public Page Page { get; private set; }

        #endregion

        #region Public Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            pageCanvas = GetTemplateChild(PageCanvasName) as Canvas;
            Hightlight = GetTemplateChild(HightlightName) as FrameworkElement;
        }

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

        private void SetLoadingState(Style loadingPageStyle)
        {
            var loadingPageView = new LoadingPagePresenter { LoadingText = ViewManager.LocalizationManager.PageLoading };
            if (loadingPageStyle != null)
            {
                loadingPageView.Style = loadingPageStyle;
            }
            if (pageCanvas != null)
            {
                pageCanvas.Children.Clear();
                loadingPageView.Height = Page.Height;
                loadingPageView.Width = Page.Width;
                pageCanvas.Children.Add(loadingPageView);
                Page.Loaded += page_Loaded;
            }
        }

        private void SetPageContent()
        {
            if (pageCanvas != null)
            {
                pageCanvas.Children.Clear();

                var pageContent = Page.PageContent;
                if (pageContent.Parent != null)
                {
                    var parent = pageContent.Parent as Canvas;
                    parent.Children.Clear();
                }

                pageCanvas.Children.Add(pageContent);
                if (Hightlight != null)
                {
                    pageCanvas.Children.Add(Hightlight);
                }

#if !FREE
                if (ViewManager.DocumentManager.SearchResult != null && ViewManager.DocumentManager.SearchResult.TextFound)
                {
                    ReportRegion region = ViewManager.DocumentManager.SearchResult.Region;
                    if (region.PageNumber == Page.PageNumber)
                    {
                        ShowSearch(region.Rectangle);
                    }
                }
#endif
            }
        }

        private void page_Loaded(object sender, EventArgs e)
        {
            SetPageContent();
        }

        #endregion

        #region Internals

        internal void Dispose()
        {
            pageCanvas.Children.Clear();
            Page.Loaded -= page_Loaded;
        }

        #endregion

        #region Constants

        private const string PageCanvasName = "pageCanvas";
        private const string HightlightName = "hightlight";

        #endregion

        #region UI

        private Canvas pageCanvas;

        #endregion

        #region Fields

#if !FREE
        private Panel _searchResultControl;
        private ReportService.SearchResult _searchResult;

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
            if (Hightlight != null)
            {
                Hightlight.Visibility = Visibility.Collapsed;
            }
        }

        public bool MakeClientSideSearch(ReportService.SearchResult oldSearchResult, ReportService.SearchResult newSearchResult)
        {
            var textBlocks = new System.Collections.Generic.List<TextBlock>();
            var presenter = Page.PageContent;
            if (presenter != null)
            {
                FillVisuals(presenter, ref textBlocks);
            }

            int startIndex = newSearchResult.Direction == SearchDirectionEnum.Forward ? 0 : textBlocks.Count - 1;
            if (!newSearchResult.FromBegining && oldSearchResult.TextFound && oldSearchResult.FindText == newSearchResult.FindText && oldSearchResult.PageIndex == newSearchResult.PageIndex && oldSearchResult.ClientSideControl != null)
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

            if (newSearchResult.Direction == SearchDirectionEnum.Forward)
            {
                for (int i = startIndex; i < textBlocks.Count; i++)
                {
                    if (TestTextBlock(textBlocks[i], newSearchResult))
                    {
                        return true;
                    }
                }
            }
            else if (newSearchResult.Direction == SearchDirectionEnum.Backward)
            {
                for (int i = startIndex; i >= 0; i--)
                {
                    if (TestTextBlock(textBlocks[i], newSearchResult))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool TestTextBlock(TextBlock textBlock, ReportService.SearchResult newSearchResult)
        {
            if (textBlock.Text.ToLower().Contains(newSearchResult.FindText.ToLower()))
            {
                newSearchResult.ClientSideControl = textBlock;
                newSearchResult.Width = ((Panel)textBlock.Parent).ActualWidth;
                newSearchResult.Height = ((Panel)textBlock.Parent).ActualHeight;

                var transform = ((Panel)textBlock.Parent).TransformToVisual(pageCanvas);
                Point p = transform.Transform(new Point(0, 0));
                newSearchResult.X = p.X;
                newSearchResult.Y = p.Y;

                if (textBlock.Parent is Panel)
                {
                    _searchResult = newSearchResult;
                    _searchResultControl = (Panel)textBlock.Parent;
                    _searchResultControl.SizeChanged += OnSizeChanged;
                    _searchResultControl.LayoutUpdated += OnLayoutUpdated;
                }

                return true;
            }

            return false;
        }

        private void OnLayoutUpdated(object sender, EventArgs args)
        {
            OnSearchResultControlChanged();
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            OnSearchResultControlChanged();
        }

        private void OnSearchResultControlChanged()
        {
            if (pageCanvas.ActualHeight != 0 && pageCanvas.ActualWidth != 0 && _searchResult != null && _searchResultControl != null && Hightlight.Visibility == Visibility.Visible)
            {
                var rect = new Rect
                               {
                                   Width = _searchResultControl.ActualWidth,
                                   Height = _searchResultControl.ActualHeight,
                               };

                var transform = _searchResultControl.TransformToVisual(pageCanvas);
                Point p = transform.Transform(new Point(0, 0));

                rect.X = p.X;
                rect.Y = p.Y;

                if (_searchResult.X != rect.X || _searchResult.Y != rect.Y || _searchResult.Width != rect.Width || _searchResult.Height != rect.Height)
                {
                    _searchResult.X = rect.X;
                    _searchResult.Y = rect.Y;
                    _searchResult.Width = rect.Width;
                    _searchResult.Height = rect.Height;
                    ViewManager.ViewModel.EnsureVisible(_searchResult.Region);
                    ShowSearch(rect);
                }
            }
        }

        private void FillVisuals(DependencyObject current, ref System.Collections.Generic.List<TextBlock> textBlocks)
        {
            if (current is TextBlock)
            {
                textBlocks.Add((TextBlock)current);
            }

            for (int count = VisualTreeHelper.GetChildrenCount(current), i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(current, i);
                FillVisuals(child, ref textBlocks);
            }
        }

#endif

        #endregion
    }
}
