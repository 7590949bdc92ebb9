/*
 * Shows one flat menu layer of PlainItem entries plus an optional back item, steered by an
 * IPlainHost that handles navigation. Open stores the open mode, makes sure the template is
 * applied, and starts the open storyboard. When that storyboard completes, every item and the back
 * item are opened and focus is placed. The back item is visible only when a host exists and this
 * layer is not the host's root; this is checked again on template apply and on every host change.
 * Clicking a submenu item asks the host for that submenu, and clicking the back item asks the host
 * to go back.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Animation;

namespace GarteTo.Controls
{
    #region TemplatePartAttribute

    // All three parts are optional: OnApplyTemplate reads them with "as" casts, and every use
    // checks for null, so a template without a part just loses the matching behaviour.
    [TemplatePart(Name = StyoryboardOpenName, Type = typeof(Storyboard))]
    [TemplatePart(Name = StyoryboardCloseName, Type = typeof(Storyboard))]
    [TemplatePart(Name = BackItemName, Type = typeof(PlainItem))]

    #endregion

    public partial class PlainCollection : Control, IPlainLayer
    {
        #region TemplatePartNames

        /// <summary>
        /// These names must match the x:Name values in the control template, or GetTemplateChild
        /// returns null for them.
        /// </summary>
        private const string StyoryboardOpenName = "StoryboardOpen";
        private const string StyoryboardCloseName = "StoryboardClose";
        private const string BackItemName = "BackItem";

        #endregion

        #region DependencyProperties

        /// <summary>
        /// Every change goes through OnHostChanged, which recomputes back-item visibility.
        /// </summary>
        public static readonly DependencyProperty HostProperty =
            DependencyProperty.Register("Host", typeof(IPlainHost), typeof(PlainCollection),
            new PropertyMetadata(null, new PropertyChangedCallback(OnHostPropertyChanged)));

        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register("Caption", typeof(string), typeof(PlainCollection),
            new PropertyMetadata(null));

        public static readonly DependencyProperty BackItemStyleProperty =
            DependencyProperty.Register("BackItemStyle", typeof(Style), typeof(PlainCollection),
            new PropertyMetadata(null));

        /// <summary>
        /// The metadata default is null. The constructor gives each instance its own collection,
        /// and that assignment already runs OnItemsChanged, so CollectionChanged is hooked from the
        /// start.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register("Items", typeof(ObservableCollection<PlainItem>), typeof(PlainCollection),
            new PropertyMetadata(null, new PropertyChangedCallback(OnItemsPropertyChanged)));

        #endregion

        #region PrivateFields

        private Storyboard storyboardOpen;
        private Storyboard storyboardClose;
        private PlainItem backItem;
        /// <summary>
        /// Set only at the end of OnApplyTemplate. Open checks it so that ApplyTemplate runs before
        /// the first animation, which fills the storyboard and back-item fields.
        /// </summary>
        private bool isTemplateApplied;

        #endregion

        #region .ctor

        public PlainCollection()
        {
            DefaultStyleKey = typeof(PlainCollection);
            Items = new ObservableCollection<PlainItem>();
        }

        #endregion

        #region Overrided members

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Opening the items and placing focus happen only from this storyboard's Completed
            // event, so a template without it never reaches that step.
            storyboardOpen = GetTemplateChild(StyoryboardOpenName) as Storyboard;
            if (storyboardOpen != null)
                storyboardOpen.Completed += new EventHandler<object>(StoryboardOpenCompleted);

            // Only Close starts this storyboard, and nothing reacts to its completion.
            storyboardClose = GetTemplateChild(StyoryboardCloseName) as Storyboard;

            backItem = GetTemplateChild(BackItemName) as PlainItem;
            if (backItem != null)
            {
                // Host is read when the click happens, not when the template is applied, so the
                // host may be assigned later.
                backItem.Click += delegate { Host.GoToBack(); };
            }

            // Covers a Host that was set before the template existed: the earlier OnHostChanged
            // call found backItem null and changed nothing.
            UpdateView();

            isTemplateApplied = true;
        }

        /// <summary>
        /// Focus goes to the first item by default, and the back item takes over whenever it is
        /// visible. If the layer was opened in Back mode and an item has been recorded by
        /// OnGotFocus, that item wins over both. For example, opened in Back mode with the back
        /// item visible and item B recorded, focus goes to B.
        /// </summary>
        private void StoryboardOpenCompleted(object sender, object e)
        {
            foreach (var item in Items)
            {
                item.Open();
            }
            if (backItem != null)
            {
                backItem.Open();
            }

            // Начальный фокус.

            PlainItem focusItem = Items.FirstOrDefault();
            if (backItem != null && backItem.Visibility == Visibility.Visible)
            {
                focusItem = backItem;
            }

            if (focusCurrentItem != null && currentOpenMode == PlainMenuOpenMode.Back)
            {
                focusCurrentItem.Focus(FocusState.Programmatic);
            }
            else if (focusItem != null)
            {
                focusItem.Focus(FocusState.Programmatic);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Visible when Host is non-null and Host.Root is another layer, that is, when this layer
        /// is nested. A root layer, or a layer without a host, collapses it.
        /// </summary>
        private void UpdateView()
        {
            if (backItem != null)
                backItem.Visibility = Host != null && Host.Root != this ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion

        #region Properties

        public IPlainHost Host
        {
            get { return (IPlainHost)GetValue(HostProperty); }
            set { SetValue(HostProperty, value); }
        }

        private static void OnHostPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as PlainCollection).OnHostChanged(new PropertyChangedEventArgs<IPlainHost>(e.OldValue, e.NewValue));
        }

        public event EventHandler<PropertyChangedEventArgs<IPlainHost>> HostChanged;
        /// <summary>
        /// Handlers are raised first; then back-item visibility is recomputed for the new host.
        /// </summary>
        protected virtual void OnHostChanged(PropertyChangedEventArgs<IPlainHost> e)
        {
            var handler = HostChanged;
            if (handler != null) handler(this, e);

            UpdateView();
        }

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        public Style BackItemStyle
        {
            get { return (Style)GetValue(BackItemStyleProperty); }
            set { SetValue(BackItemStyleProperty, value); }
        }

        public ObservableCollection<PlainItem> Items
        {
            get { return (ObservableCollection<PlainItem>)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        private static void OnItemsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as PlainCollection).OnItemsChanged(new PropertyChangedEventArgs<ObservableCollection<PlainItem>>(e.OldValue as ObservableCollection<PlainItem>, e.NewValue as ObservableCollection<PlainItem>));
        }

        public event EventHandler<PropertyChangedEventArgs<ObservableCollection<PlainItem>>> ItemsChanged;
        /// <summary>
        /// Unhooks CollectionChanged from the old collection and passes every item already in the
        /// new collection to SubscribeItem. It then hooks CollectionChanged so that later additions
        /// and removals go through OnItemsCollectionChanged.
        /// </summary>
        protected virtual void OnItemsChanged(PropertyChangedEventArgs<ObservableCollection<PlainItem>> e)
        {
            var handler = ItemsChanged;
            if (handler != null) handler(this, e);

            if (e.OldValue != null)
                e.OldValue.CollectionChanged -= OnItemsCollectionChanged;

            if (e.NewValue != null)
            {
                foreach (var item in e.NewValue)
                    SubscribeItem(item);

                e.NewValue.CollectionChanged += OnItemsCollectionChanged;
            }
        }

        /// <summary>
        /// Removed items go to DescribeItem and added items to SubscribeItem; OfType skips any
        /// entry that is not a PlainItem. A Replace does both for the same change.
        /// </summary>
        private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (var item in e.OldItems.OfType<PlainItem>())
                    DescribeItem(item);

            if (e.NewItems != null)
                foreach (var item in e.NewItems.OfType<PlainItem>())
                    SubscribeItem(item);
        }

        private void OnItemIsSelectedChanged(object sender, PropertyChangedEventArgs<bool> e)
        {
        }

        /// <summary>
        /// The item that last raised a focus event through OnGotFocus. StoryboardOpenCompleted
        /// reads it when the layer is opened in Back mode.
        /// </summary>
        private PlainItem focusCurrentItem;
        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            focusCurrentItem = sender as PlainItem;
        }

        /// <summary>
        /// Only Submenu mode is handled here, and only when both a submenu and a host are present;
        /// any other mode does nothing in this handler.
        /// </summary>
        private void OnItemClick(object sender, EventArgs e)
        {
            PlainItem item = sender as PlainItem;
            switch (item.Mode)
            {
                case PlainItemMode.Submenu:
                    if (item.Submenu != null && Host != null)
                        Host.GoToSubmenu(item.Submenu);
                    break;
            }
        }

        private PlainMenuOpenMode currentOpenMode;
        /// <summary>
        /// The mode is stored before the animation starts because StoryboardOpenCompleted reads it
        /// only after the storyboard finishes.
        /// </summary>
        public void Open(PlainMenuOpenMode mode)
        {
            currentOpenMode = mode;

            // Без этого почему-то не работает таб по итемам меню.
            if (!isTemplateApplied)
                ApplyTemplate();

            if (storyboardOpen != null)
                storyboardOpen.Begin();
        }

        /// <summary>
        /// Only plays the close storyboard; the open mode and the recorded focus item are kept.
        /// </summary>
        public void Close()
        {
            if (storyboardClose != null)
                storyboardClose.Begin();
        }
        #endregion
    }
}
