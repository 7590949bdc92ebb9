/*
 * Shows one report page inside a templated control. The ViewManager must be set first, because
 * assigning it builds the DataContext and later steps read its localization and document managers.
 * Init sizes the control to the page. It then places the page content on the template canvas, or a
 * loading placeholder that is replaced when the page raises Loaded. A highlight element from the
 * template marks the current search hit. The small view-model classes let bindings fetch a
 * control's image by page number and then by control index.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using GarteTo.Reporting.WPF.Model;
using GarteTo.Reporting.WPF.Managing;
using System.ComponentModel;
using Page = GarteTo.Reporting.WPF.Model.Page;


namespace GarteTo.Reporting.WPF.Presentation
{
    /// <summary>
    /// The template must provide a Canvas named pageCanvas and may provide a highlight element. If
    /// either is missing, the matching steps below do nothing.
    /// </summary>
    [TemplatePart(Name = pageCanvasName, Type = typeof (Canvas))]
    [TemplatePart(Name = hightlightName, Type = typeof (FrameworkElement))]
    public class PagePresenter : Control
    {
        private const string pageCanvasName = "pageCanvas";
        private const string hightlightName = "hightlight";

        private Canvas pageCanvas;
        
        public FrameworkElement Hightlight { get; private set; }
        public Page Page { get; private set; }

        private ViewManager _viewManager;
        /// <summary>
        /// The setter reads value.DocumentManager, so assigning null throws.
        /// </summary>
        internal ViewManager ViewManager
        {
            get { return _viewManager; }
            set
            {
                _viewManager = value;
                DataContext=new PageViewModel(value.DocumentManager);
            }
        }

        public PagePresenter()
        {
            // Points WPF to the default style keyed by this type, which supplies the template with
            // the named parts.
            DefaultStyleKey = typeof(PagePresenter); 
        }
        
        /// <summary>
        /// Resolves the named parts. If a part is missing or has the wrong type, the field becomes
        /// null and later steps skip it.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            pageCanvas = GetTemplateChild(pageCanvasName) as Canvas;
            Hightlight = GetTemplateChild(hightlightName) as FrameworkElement;
        }
        
        public void Init(Page page, Style loadingPageStyle)
        {
            // Forces the template to apply now so the canvas and highlight exist before content is
            // placed. Without it they could still be null here and nothing would be shown.
            ApplyTemplate();
            Page = page;
            Width = page.Width;
            Height = page.Height;
            if (page.IsLoaded)
            {
                SetPageContent();
                return;
            }
            SetLoadingState(loadingPageStyle);
        }
        /// <summary>
        /// Shows a placeholder sized to the page, using the localized loading text and the optional
        /// style. It then waits for the page's Loaded event to swap in the real content.
        /// </summary>
        private void SetLoadingState(Style loadingPageStyle)
        {
            var loading = new LoadingPagePresenter();
            loading.LoadingText = ViewManager.LocalizationManager.PageLoading;
            
            if (loadingPageStyle != null)
                loading.Style = loadingPageStyle;

            // With no canvas, nothing is shown and the Loaded handler is never attached, so the
            // content will not appear later either.
            if (pageCanvas != null)
            {
                pageCanvas.Children.Clear();
                loading.Height = Page.Height;
                loading.Width = Page.Width;
                pageCanvas.Children.Add(loading);
                Page.Loaded += page_Loaded;
            }
        }
        /// <summary>
        /// Puts the page's content on the canvas and restores the highlight if the current search
        /// hit lies on this page.
        /// </summary>
        private void SetPageContent()
        {
            if (pageCanvas != null)
            {
                pageCanvas.Children.Clear();
                var pageContent = Page.PageContent;

                // A WPF element can have only one parent, so the content is detached from a
                // previous canvas before it is added here. That parent is assumed to be a Canvas;
                // any other type makes the cast yield null and the call throw.
                if (pageContent.Parent != null)
                {
                    var panel = pageContent.Parent as Canvas;
                    panel.Children.Clear();
                }

                pageCanvas.Children.Add(pageContent);
                // The highlight is added after the content, so it draws on top of it.
                if (Hightlight != null)
                    pageCanvas.Children.Add(Hightlight);

                // Re-applies a search hit found before this page finished loading. For example, a
                // hit on page 3 is drawn only by the presenter whose Page.PageNumber is 3.
                if (ViewManager.DocumentManager.SearchResult.TextFound)
                {
                    var region = ViewManager.DocumentManager.SearchResult.Region;
                    if (region.PageNumber == Page.PageNumber)
                        ShowSearch(region.Rectangle);
                }
            }
        }
        private void page_Loaded(object sender, EventArgs e)
        {
            SetPageContent();
        }
        /// <summary>
        /// Detaches the content and the Loaded handler so the page no longer calls back into this
        /// presenter. Init must have run first, because Page is read here without a null check.
        /// </summary>
        internal void Dispose()
        {
            if (pageCanvas != null)
                pageCanvas.Children.Clear();
            Page.Loaded -= page_Loaded;
        }
        
        /// <summary>
        /// Positions the highlight in page canvas coordinates. For example, a rect at (10, 20)
        /// sized 100 by 15 puts it at Left 10 and Top 20, 100 wide and 15 high.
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
        /// Collapsed hides the highlight without taking any layout space.
        /// </summary>
        public void HideSearch()
        {
            if (Hightlight != null)
                Hightlight.Visibility = Visibility.Collapsed;
        }
    }


    /// <summary>
    /// Serves as the DataContext of a page presenter and gives bindings a route from the document
    /// manager to control images.
    /// </summary>
    class PageViewModel :INotifyPropertyChanged 
    {
        private DocumentManager _documentManager;
    
        public PageViewModel(DocumentManager documentManager)
        {
            _documentManager = documentManager;
        }

        /// <summary>
        /// A new DocumentImages is built on each read, so it holds no cached images of its own.
        /// </summary>
        public DocumentImages ReportImages
        {
            get { return new DocumentImages(_documentManager); }
        }


        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }

    class DocumentImages : INotifyPropertyChanged
    {
        private DocumentManager _documentManager;
        public DocumentImages(DocumentManager documentManager)
        {
            _documentManager = documentManager;
        }

        /// <summary>
        /// Indexed by page number, this returns a fresh object that remembers the page. A second
        /// index then selects a control on that page.
        /// </summary>
        public PageImages this[int pageNumber]
        {
            get { return new PageImages(_documentManager,pageNumber); }
        }


        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
    class PageImages : INotifyPropertyChanged
    {
        private DocumentManager _documentManager;
        private int _pageNumber;
        public PageImages(DocumentManager documentManager, int pageNumber)
        {
            _documentManager = documentManager;
            _pageNumber = pageNumber;
        }

        /// <summary>
        /// Delegates to the document manager for the image of one control on this page.
        /// </summary>
        public System.Windows.Media.ImageSource this[int controlIndex]
        {
            get { return _documentManager.GetControlImage(_pageNumber, controlIndex); }
        }


       #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
