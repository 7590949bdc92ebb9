using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
#if !SILVERLIGHT
using GarteTo.Reporting.WPF.Model;
using GarteTo.Reporting.WPF.Utils;
#else
using GarteTo.Reporting.Silverlight.Client.Utils;
#endif

#if SILVERLIGHT
namespace GarteTo.Reporting.Silverlight.Client
#else
namespace GarteTo.Reporting.WPF.Controls
#endif
{
    /// <summary>
    /// Page-thumbnail panel. Thumbnails are requested lazily: only items on screen plus a window
    /// around the last visible page raise LoadThumbnail.
    /// </summary>
    public class DocumentThumbnails : NavigationDocumentElement
    {
        #region fields

        private myListBox listBox;

        #endregion

        #region Events

        public event SelectionChangedEventHandler SelectedItemChanged;
        public event EventHandler<GetThumbnailsEventArgs> LoadThumbnail;

        #endregion

        public ThumbnailImageCollection ThumbnailCollection { get; set; }

        #region Constructors

        public DocumentThumbnails()
        {
            DefaultStyleKey = typeof(DocumentThumbnails);
            ThumbnailCollection = new ThumbnailImageCollection();
            this.DataContext = ThumbnailCollection;
        }

#if SILVERLIGHT
        public void SetLocalization(Localization.LocalizationManager localizationManager)
#else
        internal void SetLocalization(Localization.LocalizationManager localizationManager)
#endif
        {
            var title = new Binding("DocumentElementPagesTitle") { Source = localizationManager };
            SetBinding(TitleProperty, title);
        }

        #endregion

        #region override methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            CollapseButton = GetTemplateChild(CollapseButtonName) as Button;
            if (CollapseButton != null)
                CollapseButton.Click += new RoutedEventHandler(CollapseButton_Click);

            // Scrolling, scroll value changes and resizing can all bring new items into view, so
            // each one re-checks which thumbnails are visible.
            listBox = GetTemplateChild("itemList") as myListBox;
            if (listBox != null)
            {
                listBox.SelectionChanged += new SelectionChangedEventHandler(listBox_SelectionChanged);
                listBox.SizeChanged += new SizeChangedEventHandler(listBox_SizeChanged);
                listBox.Scrolling += new EventHandler<ScrollEventArgs>(listBox_Scrolling);
                listBox.ScrollValueChanged += new EventHandler<RoutedPropertyChangedEventArgs<double>>(listBox_ScrollValueChanged);
            }
        }

        void listBox_ScrollValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            DetermVisualListBoxItem();
        }

        void listBox_Scrolling(object sender, ScrollEventArgs e)
        {
            DetermVisualListBoxItem();
        }

        void listBox_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            DetermVisualListBoxItem();
        }

        private void listBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectedItemChanged(sender, e);
        }

        private void CollapseButton_Click(object sender, RoutedEventArgs e)
        {
            OnCollapse(this, e);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            return base.ArrangeOverride(finalSize);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            return base.MeasureOverride(availableSize);
        }

        #endregion


        #region Methods

        /// <summary>
        /// Clears first, so earlier thumbnails and their load state are dropped. The list index
        /// doubles as the zero-based page number.
        /// </summary>
        public void SetThumbnailsInfo(int countPage, Size size)
        {
            ThumbnailCollection.Clear();
            for (int i = 0; i < countPage; i++)
            {
                ThumbnailCollection.Add(new ThumbnailImage(i, size));
            }

            // Before the template is applied there is no list to inspect. Loading then starts on
            // the first scroll or size event.
            if (listBox != null)
                DetermVisualListBoxItem();
        }

        /// <summary>
        /// Requests every visible thumbnail that is neither loaded nor loading. It then extends the
        /// request around the highest visible index, which stays 0 when nothing is visible.
        /// </summary>
        private void DetermVisualListBoxItem()
        {
#if SILVERLIGHT
            var items = VisualTreeHelperUtils.FindElementsInHostCoordinates(listBox.TransformToVisual(listBox.GetRootElement() as Visual).TransformBounds(new Rect() { X = 0, Y = 0, Width = listBox.ActualWidth, Height = listBox.ActualHeight }), listBox);
#else
            var items = VisualTreeHelperUtils.HitTestTree(listBox, new Rect() { X = 0, Y = 0, Width = listBox.ActualWidth, Height = listBox.ActualHeight });
#endif

            var UIElements = items.Where(u => u is ListBoxItem).Select(u => u as ListBoxItem);
            int endIndex = 0;
            foreach (var o in UIElements)
            {
                ThumbnailImage item = o.Content as ThumbnailImage;
                if (item != null)
                {
                    if (!item.Loaded && !item.Loading)
                    {
                        // Marked as loading before the request is raised, so later scroll events
                        // do not ask for the same page again.
                        item.Loading = true;
                        LoadThumbnail(this, new GetThumbnailsEventArgs() { PageNumber = item._Index });
                    }

                    endIndex = 
                        item._Index > endIndex ? item._Index : endIndex;
                }
            }
            DetermNextGroup(endIndex);
        }

        /// <summary>
        /// Requests pages in [endIndex - 15, endIndex + 15), clipped to the collection. For
        /// example, endIndex 40 with 100 pages gives 25..54. endIndex 5 gives 0..19. endIndex 5
        /// with 10 pages gives 0..9.
        /// </summary>
        private void DetermNextGroup(int endIndex)
        {
            int step = 15;
            int leftover = 15;
            int d_i = endIndex - step < 0 ? 0 : endIndex - step;
            int d_j = endIndex + leftover > ThumbnailCollection.Count ? ThumbnailCollection.Count : endIndex + leftover;
            for (int i = d_i; i < d_j; i++)
            {
                if (!ThumbnailCollection[i].Loaded && !ThumbnailCollection[i].Loading)
                {
                    ThumbnailCollection[i].Loading = true;
                    LoadThumbnail(this, new GetThumbnailsEventArgs() { PageNumber = ThumbnailCollection[i]._Index });
                }
            }
        }

        public void SetThumbnailImage(int pageNumber, BitmapImage source)
        {
            // Page numbers at or beyond the current count are ignored. This covers results that
            // arrive after SetThumbnailsInfo shrank the list.
            if (pageNumber < ThumbnailCollection.Count)
            {
                ThumbnailCollection[pageNumber].Loaded = true;
                ThumbnailCollection[pageNumber]._Source = source;
            }
        }

        /// <summary>
        /// Selects the thumbnail of the page (numbered from 1) and scrolls it into view; other
        /// numbers leave the selection as it is. The change is not raised as SelectedItemChanged.
        /// </summary>
        public void SetSelection(int pageNumber)
        {
            if (listBox != null && pageNumber >= 1 && pageNumber <= ThumbnailCollection.Count && listBox.SelectedIndex != pageNumber - 1)
            {
                listBox.SelectionChanged -= listBox_SelectionChanged;
                listBox.SelectedIndex = pageNumber - 1;
                listBox.SelectionChanged += listBox_SelectionChanged;
                listBox.ScrollIntoView(listBox.SelectedItem);
            }
        }
        #endregion
    }
}
