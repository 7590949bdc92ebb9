/*
 * Displays one report page. Init applies the template and sizes the control to the page. It then
 * shows the page content, or, while the page is not loaded, a LoadingPagePresenter that is
 * replaced by the content when the page raises Loaded. The template's highlight element is added
 * to the page canvas after the content, and ShowSearch positions it to mark a search hit on this
 * page. ViewManager must be assigned before Init, because both the loading text and the search
 * check read it. PageSelectedEventArgs carries a page number.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class PageSelectedEventArgs : EventArgs
    {
        private readonly int pageNumber;

        public PageSelectedEventArgs(int pageNumber)
        {
            this.pageNumber = pageNumber;
        }

        public int PageNumber
        {
            get { return pageNumber; }
        }
    }

    [TemplatePart(Name = pageCanvasName, Type = typeof(Canvas))]
    [TemplatePart(Name = hightlightName, Type = typeof(FrameworkElement))]
    public class PagePresenter : Control
    {
        private const string pageCanvasName = "pageCanvas";
        private const string hightlightName = "hightlight";
        private Canvas pageCanvas;
        public PagePresenter()
        {
            DefaultStyleKey = typeof(PagePresenter);
        }

        /// <summary>
        /// Set only by code in this assembly; Init and the content swap read it without checking
        /// for null.
        /// </summary>
        public ViewManager ViewManager
        {
            get;
            internal set;
        }

        public FrameworkElement Hightlight
        {
            get; private set;
        }
        public Page Page
        {
            get; 
            private set;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            pageCanvas = GetTemplateChild(pageCanvasName) as Canvas;
            Hightlight = GetTemplateChild(hightlightName) as FrameworkElement;
        }

        /// <summary>
        /// ApplyTemplate runs first so pageCanvas and Hightlight are found before content is
        /// placed. Without a template they stay null and nothing is drawn, though Width and Height
        /// are still taken from the page.
        /// </summary>
        public void Init(Page page,Style loadingPageStyle)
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
        /// The loading text comes from the localization manager. The Loaded subscription happens
        /// only when the template supplied a canvas.
        /// </summary>
        private void SetLoadingState(Style loadingPageStyle)
        {
            var presenter = new LoadingPagePresenter();
            presenter.LoadingText = ViewManager.LocalizationManager.PageLoading;
            if (loadingPageStyle != null)
            {
                presenter.Style = loadingPageStyle;
            }
            if (pageCanvas != null)
            {
                pageCanvas.Children.Clear();
                presenter.Height = Page.Height;
                presenter.Width = Page.Width;
                pageCanvas.Children.Add(presenter);
                // Removed again in Dispose; when the page finishes loading, page_Loaded replaces
                // the placeholder with the real content.
                Page.Loaded += page_Loaded;
            }
        }

        private void SetPageContent()
        {
            if (pageCanvas != null)
            {
                pageCanvas.Children.Clear();
                var content = Page.PageContent;
                // An element can have only one parent, so a canvas still holding the content is
                // emptied first; otherwise the Add below would throw.
                if (content.Parent != null)
                {
                    var Parent = content.Parent as Canvas;
                    Parent.Children.Clear();
                }
                pageCanvas.Children.Add(content);
                // Added after the content so the highlight draws on top of it.
                if (Hightlight != null)
                {
                    pageCanvas.Children.Add(Hightlight);
                }
                // Shows an existing search hit again when this page's content arrives, if the
                // hit's page number matches this page.
                if (ViewManager.DocumentManager.SearchResult.TextFound)
                {
                    var pos = ViewManager.DocumentManager.SearchResult.Region;
                    if (pos.PageNumber == Page.PageNumber)
                    {
                        ShowSearch(pos.Rectangle);
                    }
                }
            }
        }
        void  page_Loaded(object sender, EventArgs e)
        {
 	        SetPageContent();
        }

         /// <summary>
         /// Clears the canvas and unsubscribes from Loaded so the page no longer calls back into
         /// this presenter; pageCanvas must exist when this runs.
         /// </summary>
         internal void Dispose()
        {
            pageCanvas.Children.Clear();
            Page.Loaded -=page_Loaded;
        }
        /// <summary>
        /// rect is in page canvas coordinates. For a hit at (10, 20) sized 100 by 12, the highlight
        /// is placed at left 10 and top 20, sized 100 by 12, and shown.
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
        /// Only collapses the highlight; its last position and size remain until the next
        /// ShowSearch.
        /// </summary>
        public void HideSearch()
        {
            if (Hightlight != null)
            {
                Hightlight.Visibility = Visibility.Collapsed;
            }
        }
    }
}
