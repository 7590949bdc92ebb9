/*
 * Shows a side panel of page thumbnails in a templated list box whose DataContext is a
 * ThumbnailImageCollection. Images load lazily. On every scroll, scroll-value change or resize,
 * the panel finds the list items on screen and raises LoadThumbnail for each one that is neither
 * loaded nor loading, plus a neighbour of the last visible item. The host answers by calling
 * SetThumbnailImage. Selection syncs in both directions: user picks raise SelectedItemChanged, and
 * SetSelection uses the CanChange flag so that its own change is not echoed back.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using GarteTo.ReportingServices.Viewer.WPF.Localization;
using GarteTo.ReportingServices.Viewer.WPF.Utils;
using System.Windows.Media.Imaging;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class DocumentThumbnails : NavigationDocumentElement
    {
        #region Свойства
        /// <summary>
        /// Registered with no default value, so these brushes stay null until a style or a caller
        /// sets them.
        /// </summary>
        public static readonly DependencyProperty ListBoxBackgroundProperty = DependencyProperty.Register("ListBoxBackground", typeof(Brush), typeof(DocumentThumbnails), null);
        public Brush ListBoxBackground
        {
            get { return (Brush)GetValue(ListBoxBackgroundProperty); }
            set { SetValue(ListBoxBackgroundProperty, value); }
        }

        public static readonly DependencyProperty ListBoxForegroundProperty = DependencyProperty.Register("ListBoxForeground", typeof(Brush), typeof(DocumentThumbnails), null);
        public Brush ListBoxForeground
        {
            get { return (Brush)GetValue(ListBoxForegroundProperty); }
            set { SetValue(ListBoxForegroundProperty, value); }
        }

        public static readonly DependencyProperty TitleForegroundProperty = DependencyProperty.Register("TitleForeground", typeof(Brush), typeof(DocumentThumbnails), null);
        public Brush TitleForeground
        {
            get { return (Brush)GetValue(TitleForegroundProperty); }
            set { SetValue(TitleForegroundProperty, value); }
        }

        /// <summary>
        /// Starts as an empty collection created in the constructor. It is later replaced by the
        /// DocumentManager's collection or by SetThumbnailsInfo, and both of those paths also make
        /// it the DataContext.
        /// </summary>
        public ThumbnailImageCollection ThumbnailCollection { get; set; }
        internal DocumentManager DocumentManager { get; set; }

        #endregion Свойства


        #region События
        public event SelectionChangedEventHandler SelectedItemChanged;
        /// <summary>
        /// Raised with a page number for each thumbnail that is neither loaded nor loading. The
        /// item is marked Loading first, so repeated scroll events do not request it again.
        /// </summary>
        public event EventHandler<GetThumbnailsEventArgs> LoadThumbnail;
        #endregion События

        #region Поля
        private myListBox listBox;
        /// <summary>
        /// False only between the moment SetSelection changes the list box index and the resulting
        /// SelectionChanged. That event is then consumed without raising SelectedItemChanged, and
        /// the flag is reset.
        /// </summary>
        private bool CanChange = true;
        #endregion Поля
        public DocumentThumbnails() : base()
        {
            this.DefaultStyleKey = typeof(DocumentThumbnails);
            ThumbnailCollection = new ThumbnailImageCollection();
        }

        #region Перегрузки
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            CollapseButton = GetTemplateChild(CollapseButtonName) as Button;
            if (CollapseButton != null)
            {
                CollapseButton.Click += new RoutedEventHandler(CollapseButton_Click);
            }

            // The list part is found by a literal name. Its scroll, resize and selection events
            // all feed the lazy-loading pass.
            listBox = GetTemplateChild("itemList") as myListBox;
            if(listBox != null)
            {
                listBox.SelectionChanged += new SelectionChangedEventHandler(listBox_SelectionChanged);
                listBox.SizeChanged += new SizeChangedEventHandler(listBox_SizeChanged);
                listBox.Scrolling += listBox_Scrolling;
                listBox.ScrollValueChanged += listBox_ScrollValueChanged;
            }
            UpdateContent();
        }

        /// <summary>
        /// Adopts the DocumentManager's collection as the binding source when a DocumentManager is
        /// set and its collection differs from the current one. Because OnApplyTemplate calls this,
        /// a DocumentManager set before the template is applied takes effect at that point.
        /// </summary>
        private void UpdateContent()
        {
            if(DocumentManager != null && ThumbnailCollection != DocumentManager.ThumbnailCollection)
            {
                ThumbnailCollection = DocumentManager.ThumbnailCollection;
                this.DataContext = ThumbnailCollection;
            }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            return base.ArrangeOverride(finalSize);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            return base.MeasureOverride(availableSize);
        }
        #endregion Перегрузки

        public override void ClearElement()
        {
            ClearThumbnails();
        }

        #region обработчики событий
        void listBox_ScrollValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            DetermVisualListBoxItem();
        }

        private void listBox_Scrolling(object sender, ScrollEventArgs e)
        {
            DetermVisualListBoxItem();
        }

        private void listBox_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            DetermVisualListBoxItem();
        }

        /// <summary>
        /// A selection made by the user is forwarded as SelectedItemChanged. A selection made by
        /// SetSelection is swallowed once.
        /// </summary>
        private void listBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(CanChange)
            {
                SelectedItemChanged(sender, e);
            }
            else
            {
                CanChange = true;
            }

        }

        private void CollapseButton_Click(object sender, RoutedEventArgs e)
        {
            OnCollapse(this, e);
        }
        #endregion обработчики событий

        public void SetLocalization(LocalizationManager localizationManager)
        {
            Binding titleBinding = new Binding("DocumentElementPagesTitle") { Source = localizationManager };
            SetBinding(TitleProperty, titleBinding);
        }

        /// <summary>
        /// Replaces the collection and forces a layout pass so the list box has created and
        /// positioned its items, then requests images for the items now visible.
        /// </summary>
        public void SetThumbnailsInfo(ThumbnailImageCollection thumbnailCollection)
        {
            ThumbnailCollection = thumbnailCollection;
            this.DataContext = ThumbnailCollection;
            if (listBox != null)
            {
                listBox.UpdateLayout();
                DetermVisualListBoxItem();
            }
        }

        /// <summary>
        /// Empties the current collection in place instead of replacing it, so the DataContext
        /// keeps the same instance.
        /// </summary>
        private void ClearThumbnails()
        {
            if (ThumbnailCollection != null)
            {
                ThumbnailCollection.Clear();
            }
        }

        /// <summary>
        /// Hit-tests the list box's whole area, from (0,0) to its actual size, to find the
        /// ListBoxItems on screen. Each visible ThumbnailImage that is neither Loaded nor Loading
        /// is marked Loading and requested through LoadThumbnail, and the largest _Index seen is
        /// kept. That index, or 0 when nothing is visible, goes to DetermNextGroup. The template's
        /// list box must exist.
        /// </summary>
        private void DetermVisualListBoxItem()
        {
            Rect r = new Rect();
            r.X = 0;
            r.Y = 0;
            r.Width = listBox.ActualWidth;
            r.Height = listBox.ActualHeight;
            var list = VisualTreeHelperUtils.HitTestTree(listBox, r)
                .Where(u => u is ListBoxItem)
                .Select(u => u as ListBoxItem);
            int LastVisibleItemInGroup = 0;
            foreach (ListBoxItem i in list)
            {
                var ins = i.Content as ThumbnailImage;
                if (ins != null)
                {
                    if (!ins.Loaded && !ins.Loading)
                    {
                        ins.Loading = true;
                        LoadThumbnail(this, new GetThumbnailsEventArgs { PageNumber = ins._Index });
                    }
                    LastVisibleItemInGroup = ins._Index>LastVisibleItemInGroup?ins._Index:LastVisibleItemInGroup;
                }
            }
            DetermNextGroup(LastVisibleItemInGroup);
        }

        /// <summary>
        /// Both offsets are 1, so the positions checked are from endIndex - 1 up to, but not
        /// including, endIndex + 1, clamped to 0 and to Count. For example, endIndex 5 with Count
        /// 10 checks positions 4 and 5, endIndex 0 checks only position 0, and Count 0 checks
        /// nothing. Items are looked up by their position in the collection, while the event
        /// carries each item's _Index.
        /// </summary>
        private void DetermNextGroup(int endIndex)
        {
            var vnextGroup = 1;
            var vpreviousGroup = 1;
            var start = endIndex - vpreviousGroup < 0 ? 0 : endIndex - vpreviousGroup;
            var end = endIndex + vnextGroup > ThumbnailCollection.Count ? ThumbnailCollection.Count : endIndex + vnextGroup;
            for(int i=start;i<end;i++)
            {
                if(!ThumbnailCollection[i].Loaded && !ThumbnailCollection[i].Loading)
                {
                    ThumbnailCollection[i].Loading = true;
                    LoadThumbnail(this, new GetThumbnailsEventArgs { PageNumber = ThumbnailCollection[i]._Index });
                }
            }
        }

        /// <summary>
        /// Treats pageNumber as a position in the collection and ignores numbers at or past Count.
        /// Setting Loaded makes later visibility passes skip this page.
        /// </summary>
        public void SetThumbnailImage(int pageNumber, BitmapImage source)
        {
            if(pageNumber < ThumbnailCollection.Count)
            {
                ThumbnailCollection[pageNumber].Loaded = true;
                ThumbnailCollection[pageNumber]._Source = source;
            }
        }

        public void SetSelection(int pageNumber)
        {
            // pageNumber is 1-based here, so page 1 selects index 0. Numbers out of range, and a
            // selection already at that index, change nothing. Otherwise CanChange is cleared so
            // that the resulting SelectionChanged is not echoed as SelectedItemChanged, and the
            // new item is scrolled into view.
            if((pageNumber-1)>=0 && (pageNumber-1) < ThumbnailCollection.Count)
            {
                if (listBox != null && listBox.SelectedIndex != pageNumber - 1)
                {
                    CanChange = false;
                    listBox.SelectedIndex = pageNumber - 1;
                    listBox.ScrollIntoView(listBox.SelectedItem);
                }
            }
        }

    }
}
