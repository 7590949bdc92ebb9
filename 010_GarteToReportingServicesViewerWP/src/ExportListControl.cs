/*
 * Provides a drop-down picker over a list of ToolButtons. The chosen button is shown in the
 * content presenter, and the others are listed in a popup ListBox as rows that pair each button
 * with a TextBlock bound to its TooltipText. The selection is held twice, as SelectedIndex and as
 * SelectedToolButton, and ProcessSelectionPropertyChange keeps the two in step, rebuilds the rows
 * and raises SelectionChanged. Rows are first built in OnApplyTemplate and rebuilt whenever the
 * ExportItems list is replaced; before the template is applied, only the property values change.
 * The popup opens from the toggle button or from Return/Space, and closes on Escape, on leaving it
 * with the mouse, on clicking the transparent canvas, on picking a row or on disabling the
 * control.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Each part is looked up with a cast and a null check, so a template may leave any of them
    /// out; the matching behaviour is then skipped.
    /// </summary>
    [TemplatePart(Name = ContentPresenterElementName, Type = typeof(ContentPresenter))]
    [TemplatePart(Name = ToggleButtonElementName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = PopupElementName, Type = typeof(Popup))]
    [TemplatePart(Name = ListBoxElementName, Type = typeof(ListBox))]
    public class ExportListControl : Control
    {
        #region Fields

        #region Templated

        private const string ContentPresenterElementName = "ContentPresenterElement";
        private ContentPresenter _contentPresenterElement;

        private const string ToggleButtonElementName = "ToggleButtonElement";
        private ToggleButton _toggleButtonElement;

        private const string PopupElementName = "PopupElement";
        private Popup _popupElement;

        private const string ListBoxElementName = "ListBoxElement";
        private ListBox _listBoxElement;

        /// <summary>
        /// Holds the StackPanel rows bound to the ListBox; the collection is always cleared and
        /// refilled as a whole rather than edited row by row.
        /// </summary>
        private readonly ObservableCollection<UIElement> _listBoxExportItems = new ObservableCollection<UIElement>();

        #endregion

        #region Popup placement

        /// <summary>
        /// The popup's own child from the template; OnApplyTemplate moves it into
        /// _popupChildCanvasElement next to _outsidePopupElement, a transparent canvas whose clicks
        /// close the drop-down.
        /// </summary>
        private FrameworkElement _popupChildElement;
        private Canvas _popupChildCanvasElement;
        private Canvas _outsidePopupElement;

        #endregion

        /// <summary>
        /// Set while one selection property is being synchronised, so the callback fired by setting
        /// the other property returns at once instead of recursing.
        /// </summary>
        private bool _processingSelectionPropertyChange;

        #region Event fields

        public event RoutedEventHandler DropDownOpened;
        public event RoutedEventHandler DropDownClosed;
        public event SelectionChangedEventHandler SelectionChanged;

        #endregion

        #endregion

        #region Constructor

        public ExportListControl()
        {
            DefaultStyleKey = typeof(ExportListControl);
            // Each instance gets its own list, because the list given as the metadata default is
            // one object shared by every instance. Setting it fires OnExportItemsChanged, which
            // does nothing yet since no template part is loaded.
            ExportItems = new List<ToolButton>();
            IsEnabledChanged += OnIsEnabledChanged;
        }

        #endregion

        #region Public Properties

        #region List of export items

        public static readonly DependencyProperty ExportItemsProperty =
            DependencyProperty.Register("ExportItems", typeof(List<ToolButton>), typeof(ExportListControl),
                new PropertyMetadata(new List<ToolButton>(), OnExportItemsChanged));

        public List<ToolButton> ExportItems
        {
            get { return (List<ToolButton>)GetValue(ExportItemsProperty); }
            set { SetValue(ExportItemsProperty, value); }
        }

        private static void OnExportItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExportListControl control = d as ExportListControl;
            control.OnExportItemsChanged();
        }

        /// <summary>
        /// Only replacing the list fires this; adding to the existing list raises no property
        /// change. Before the template is applied there is no ListBox, and OnApplyTemplate calls
        /// CreateContent itself later.
        /// </summary>
        private void OnExportItemsChanged()
        {
            if (_listBoxElement != null)
            {
                this.CreateContent();
            }
        }

        #endregion

        #region SelectedIndex

        /// <summary>
        /// -1 means no selection.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), typeof(ExportListControl),
            new PropertyMetadata(-1, OnSelectedIndexChanged));

        
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        private static void OnSelectedIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExportListControl control = d as ExportListControl;
            int newValue = (int)e.NewValue;
            int oldValue = (int)e.OldValue;
            control.OnSelectedIndexChanged(oldValue, newValue);
        }

        private void OnSelectedIndexChanged(int oldValue, int newValue)
        {
            // If the list was replaced by a shorter one, the old index may point past its end; the
            // previous item is then null. Example: old index 3 against a two-item list gives null.
            ToolButton previousItem = -1 != oldValue ? oldValue < ExportItems.Count ? ExportItems[oldValue] : null : null;
            ToolButton currentItem = -1 != newValue ? ExportItems[newValue] : null;
            this.ProcessSelectionPropertyChange(SelectedIndexProperty, previousItem, currentItem);
        }

        #endregion

        #region SelectedToolButton

        public static readonly DependencyProperty SelectedToolButtonProperty =
            DependencyProperty.Register("SelectedToolButton", typeof(ToolButton), typeof(ExportListControl),
                new PropertyMetadata(null, OnSelectedToolButtonChanged));

        public ToolButton SelectedToolButton
        {
            get { return (ToolButton)GetValue(SelectedToolButtonProperty); }
            set { SetValue(SelectedToolButtonProperty, value); }
        }

        private static void OnSelectedToolButtonChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExportListControl control = d as ExportListControl;
            ToolButton newValue = (ToolButton)e.NewValue;
            ToolButton oldValue = (ToolButton)e.OldValue;
            control.OnSelectedItemChanged(oldValue, newValue);
        }

        private void OnSelectedItemChanged(ToolButton oldValue, ToolButton newValue)
        {
            this.ProcessSelectionPropertyChange(SelectedToolButtonProperty, oldValue, newValue);
        }

        /// <summary>
        /// Shared by both selection callbacks. It clears the presenter, rebuilds the rows without
        /// the newly selected button, shows that button in the presenter, sets whichever selection
        /// property did not trigger the call, and raises SelectionChanged once.
        /// </summary>
        private void ProcessSelectionPropertyChange(DependencyProperty changedProperty, ToolButton oldValue,
                                                    ToolButton newValue)
        {
            if (!_processingSelectionPropertyChange)
            {
                try
                {
                    _processingSelectionPropertyChange = true;

                    List<object> removedItems = new List<object>();
                    List<object> addedItems = new List<object>();

                    if (null != _contentPresenterElement)
                    {
                        // The presenter and the old rows let go of their buttons before any button
                        // is added to a new row, because a WPF element can have only one parent at
                        // a time.
                        this._contentPresenterElement.Content = null;
                    }
                    this.ClearListBoxExportItems();

                    foreach (ToolButton item in this.ExportItems)
                    {
                        // The selected button is left out of the rows, so the drop-down lists only
                        // the alternatives. The comparison is by reference.
                        if (item != newValue)
                        {
                            _listBoxExportItems.Add(this.CreateListBoxItem(item));
                        }

                    }

                    if (null != oldValue)
                    {
                        removedItems.Add(oldValue);
                    }

                    {
                        ToolButton currentItem = null;
                        int index = -1;

                        if (null != newValue)
                        {
                            if (null != _contentPresenterElement)
                            {
                                this._contentPresenterElement.Content = newValue;
                            }

                            currentItem = newValue;
                            // IndexOf gives -1 when the button is not in ExportItems, so
                            // SelectedIndex then reads as no selection.
                            index = ExportItems.IndexOf(currentItem);

                            addedItems.Add(newValue);
                        }

                        // Example: setting SelectedIndex to 2 comes through here with
                        // SelectedIndexProperty, so only SelectedToolButton is set, to
                        // ExportItems[2]. Its callback finds the guard set and returns.
                        if (SelectedIndexProperty != changedProperty)
                        {
                            this.SelectedIndex = index;
                        }

                        if (SelectedToolButtonProperty != changedProperty)
                        {
                            this.SelectedToolButton = currentItem;
                        }
                    }

                    // Raised as a plain CLR event, not routed; Selector.SelectionChangedEvent only
                    // fills in the event-args identity.
                    this.OnSelectionChanged(new SelectionChangedEventArgs(Selector.SelectionChangedEvent, removedItems, addedItems));
                }
                finally
                {
                    // Cleared in finally so that a throwing handler or setter does not leave every
                    // later selection change ignored.
                    _processingSelectionPropertyChange = false;
                }
            }
        }

        private void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            SelectionChangedEventHandler handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region IsDropDownOpen

        public static readonly DependencyProperty IsDropDownOpenProperty =
            DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(ExportListControl),
                new PropertyMetadata(false, OnIsDropDownOpenChanged));

        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        private static void OnIsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExportListControl control = d as ExportListControl;
            bool newValue = (bool)e.NewValue;
            bool oldValue = (bool)e.OldValue;

            // The popup changes only when all parts exist and the ListBox has at least one row;
            // otherwise the property still takes the new value but the popup and toggle button
            // stay as they were.
            if (null != control._popupElement && null != control._listBoxElement &&
                0 < control._listBoxElement.Items.Count && newValue != oldValue)
            {
                control._popupElement.IsOpen = newValue;
                if (null != control._toggleButtonElement)
                    control._toggleButtonElement.IsChecked = newValue;

                if (newValue)
                {
                    control.OnDropDownOpened(new RoutedEventArgs());
                }
                else
                {
                    control.OnDropDownClosed(new RoutedEventArgs());
                }
            }
        }

        private void OnDropDownClosed(RoutedEventArgs e)
        {
            RoutedEventHandler handler = DropDownClosed;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnDropDownOpened(RoutedEventArgs e)
        {
            RoutedEventHandler handler = DropDownOpened;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region TextForeground

        public static readonly DependencyProperty TextForegroundProperty =
            DependencyProperty.Register("TextForeground", typeof(Brush), typeof(ExportListControl),
                new PropertyMetadata(OnTextForegroundPropertyChanged));

        public Brush TextForeground
        {
            get { return (Brush)GetValue(TextForegroundProperty); }
            set { SetValue(TextForegroundProperty, value); }
        }

        private static void OnTextForegroundPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExportListControl control = (ExportListControl)d;
            Brush newValue = (Brush)e.NewValue;
            control.OnTextForegroundPropertyChanged(newValue);
        }

        /// <summary>
        /// Only rows that already exist are updated here; CreateListBoxItem reads TextForeground
        /// for new rows. The TextBlock is found as the second child of each row.
        /// </summary>
        private void OnTextForegroundPropertyChanged(Brush newBrush)
        {
            if (null != _listBoxElement)
            {
                foreach (UIElement item in _listBoxExportItems)
                {
                    StackPanel itemAsStackPanel = item as StackPanel;
                    if (itemAsStackPanel.Children.Count > 1)
                    {
                        TextBlock tb = itemAsStackPanel.Children[1] as TextBlock;
                        if (null != tb)
                        {
                            tb.Foreground = newBrush;
                        }
                    }
                }
            }
        }
        #endregion

        #region MaxDropDownHeight

        /// <summary>
        /// Used only in ArrangePopup as the height limit when measuring the ListBox. There is no
        /// change callback, so a new value takes effect on the next arrange pass.
        /// </summary>
        public static readonly DependencyProperty MaxDropDownHeightProperty =
            DependencyProperty.Register("MaxDropDownHeight", typeof(double), typeof(ExportListControl),
                new UIPropertyMetadata(Double.PositiveInfinity));

        public double MaxDropDownHeight
        {
            get { return (double)GetValue(MaxDropDownHeightProperty); }
            set { SetValue(MaxDropDownHeightProperty, value); }
        }

        #endregion

        #endregion

        #region Methods

        #region Ovverrides

        /// <summary>
        /// Lookups and wiring run every time a template is applied, and content is rebuilt at the
        /// end, once all parts are known.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _contentPresenterElement = GetTemplateChild(ContentPresenterElementName) as ContentPresenter;

            _toggleButtonElement = GetTemplateChild(ToggleButtonElementName) as ToggleButton;
            if (null != _toggleButtonElement)
            {
                _toggleButtonElement.Click += _toggleButtonElement_Click;
            }

            _popupElement = GetTemplateChild(PopupElementName) as Popup;
            if (_popupElement != null && _toggleButtonElement != null)
            {
                // The popup starts closed only when a toggle button exists to open it.
                _popupElement.IsOpen = false;
                _popupElement.MouseLeave += _popupElement_MouseLeave;
            }

            _listBoxElement = GetTemplateChild(ListBoxElementName) as ListBox;
            if (null != _listBoxElement)
            {
                _listBoxElement.MouseLeftButtonUp += _listBoxElement_MouseLeftButtonUp;
            }

            if (null != _popupElement)
            {
                this._popupChildElement = _popupElement.Child as FrameworkElement;
                _outsidePopupElement = new Canvas();
            }
            else
            {
                this._popupChildElement = null;
                _outsidePopupElement = null;
            }

            if (null != _outsidePopupElement)
            {
                _outsidePopupElement.Background = new SolidColorBrush(Colors.Transparent);
                _outsidePopupElement.MouseLeftButtonDown += _outsidePopupElement_MouseLeftButtonDown;
            }

            // The same handler is attached to the popup's content, so key presses there also go
            // through OnKeyDown, for example Escape to close.
            KeyEventHandler keyDownHandler = (sender, e) => OnKeyDown(e);

            this.KeyDown += keyDownHandler;

            if (null != this._popupChildElement)
            {
                _popupChildElement.SizeChanged += _popupChildElement_SizeChanged;
                this._popupChildElement.KeyDown += keyDownHandler;
                this._popupChildCanvasElement = new Canvas();
            }
            else
            {
                this._popupChildCanvasElement = null;
            }

            if (null != this._popupElement && null != _popupChildCanvasElement && null != _outsidePopupElement)
            {
                // Setting Child to the new canvas first detaches the template's original child,
                // which can then be added to the canvas; a single element cannot sit under two
                // parents.
                this._popupElement.Child = _popupChildCanvasElement;

                _popupChildCanvasElement.Children.Add(_outsidePopupElement);
                _popupChildCanvasElement.Children.Add(_popupChildElement);
            }

            this.CreateContent();
        }

        void _popupElement_MouseLeave(object sender, MouseEventArgs e)
        {
            IsDropDownOpen = false;
        }

        /// <summary>
        /// The popup is resized after each normal arrange pass, so its size follows the ListBox's
        /// current content while it is open.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Size result = base.ArrangeOverride(arrangeBounds);
            this.ArrangePopup();
            return result;
        }

        /// <summary>
        /// Keys are ignored when disabled or already handled. An open drop-down reacts to Escape,
        /// and a closed one to Return and Space.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && this.IsEnabled)
            {
                if (this.IsDropDownOpen)
                {
                    this.PopupKeyDown(e);
                }
                else
                {
                    this.MainKeyDown(e);
                }
            }
        }

        #endregion

        #region Private auxiliary methods

        private void PopupKeyDown(KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            if (e.Key == Key.Escape)
            {
                this.IsDropDownOpen = false;
            }
        }

        private void MainKeyDown(KeyEventArgs e)
        {
            if (!e.Handled)
            {
                // Marked handled up front and unmarked in the default branch, so only Return and
                // Space are consumed.
                e.Handled = true;
                switch (e.Key)
                {
                    case Key.Return:
                    case Key.Space:
                        this.IsDropDownOpen = true;
                        break;

                    default:
                        e.Handled = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Measures the ListBox with unlimited width and MaxDropDownHeight as the height, then
        /// gives the popup and its child exactly that desired size. Example: a limit of 200 with
        /// content needing 350 gives a desired height of at most 200.
        /// </summary>
        private void ArrangePopup()
        {
            if (null != _popupElement && null != _popupChildElement && null != _listBoxElement && IsDropDownOpen)
            {
                object popupRoot = GetTemplateChild("PopupRoot");
                _listBoxElement.Measure(new Size(Double.PositiveInfinity, this.MaxDropDownHeight));
                _popupElement.Width = _listBoxElement.DesiredSize.Width;
                _popupElement.Height = _listBoxElement.DesiredSize.Height;
                _popupChildElement.Width = _listBoxElement.DesiredSize.Width;
                _popupChildElement.Height = _listBoxElement.DesiredSize.Height;
                _popupElement.Arrange(new Rect(_listBoxElement.DesiredSize));
            }
        }

        /// <summary>
        /// Rebuilds the rows from ExportItems and then restores the selection. Setting
        /// SelectedIndex to -1 first means that restoring the same index is a real property change,
        /// so its callback runs and moves that button into the presenter.
        /// </summary>
        private void CreateContent()
        {
            int index = this.SelectedIndex;

            ToolButton setVisibleTool = null;
            this.SelectedIndex = -1;

            if (0 < this.ExportItems.Count)
            {
                // With exactly one item there is nothing to choose, so the toggle button is hidden
                // and the last column of its parent Grid is given zero width.
                if (1 == ExportItems.Count && null != _toggleButtonElement)
                {
                    _toggleButtonElement.Visibility = Visibility.Collapsed;
                    Grid parent = _toggleButtonElement.Parent as Grid;
                    if (null != parent)
                    {
                        parent.ColumnDefinitions[parent.ColumnDefinitions.Count - 1].Width = new GridLength(0);
                    }
                }

                if (null != _contentPresenterElement)
                {
                    _contentPresenterElement.Content = null;
                }

                if (null != _listBoxElement)
                {
                    this.ClearListBoxExportItems();

                    foreach (ToolButton item in this.ExportItems)
                    {
                        _listBoxExportItems.Add(this.CreateListBoxItem(item));
                        // Remembers the first visible button as the fallback selection.
                        if (null == setVisibleTool && item.Visibility == Visibility.Visible)
                        {
                            setVisibleTool = item;
                        }
                    }

                    _listBoxElement.ItemsSource = _listBoxExportItems;
                }

                // Example: a saved index of 4 against three items falls back to the first visible
                // button. A saved -1 passes this check, so a control with nothing selected stays
                // unselected.
                if (index < this.ExportItems.Count)
                {
                    this.SelectedIndex = index;
                }
                else
                {
                    this.SelectedToolButton = setVisibleTool;
                }
            }
        }

        /// <summary>
        /// ListBox selection is cleared first, then each row is emptied so its button is detached
        /// and can be placed in a new row or in the presenter. Every row is assumed to be a
        /// StackPanel from CreateListBoxItem.
        /// </summary>
        private void ClearListBoxExportItems()
        {
            if (null != _listBoxElement)
            {
                this._listBoxElement.SelectedItem = null;
            }

            foreach (UIElement item in _listBoxExportItems)
            {
                StackPanel itemAsStackPanel = item as StackPanel;
                itemAsStackPanel.Children.Clear();
            }

            _listBoxExportItems.Clear();
        }

        /// <summary>
        /// Row layout matters elsewhere: the button is child 0 (read on mouse-up) and the TextBlock
        /// child 1 (read when TextForeground changes). The binding replaces the initial Text and
        /// keeps the label in step with the button's TooltipText.
        /// </summary>
        private UIElement CreateListBoxItem(ToolButton button)
        {
            StackPanel sp = new StackPanel() { Orientation = Orientation.Horizontal };

            sp.Children.Add(button);
            Binding binding = new Binding("TooltipText");
            binding.Source = button;
            TextBlock tb = new TextBlock
            {
                Text = button.TooltipText,                
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                Foreground = TextForeground,
                Margin = new Thickness(5)
            };
            tb.SetBinding(TextBlock.TextProperty, binding);
            sp.Children.Add(tb);

            return sp;
        }

        #endregion

        #region Event handlers

        private void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            bool newValue = (bool)e.NewValue;
            if (!newValue)
            {
                // Disabling closes the drop-down; enabling does not reopen it.
                this.IsDropDownOpen = false;
            }
        }

        /// <summary>
        /// Re-sizes the popup when its content changes size.
        /// </summary>
        private void _popupChildElement_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.ArrangePopup();
        }

        private void _outsidePopupElement_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IsDropDownOpen = false;
        }

        /// <summary>
        /// Clears the ListBox selection when the drop-down is toggled, so the mouse-up handler acts
        /// only on a row picked after that. The drop-down then follows the toggle's checked state,
        /// with null treated as closed.
        /// </summary>
        private void _toggleButtonElement_Click(object sender, RoutedEventArgs e)
        {
            if (null != _listBoxElement && IsEnabled)
            {
                _listBoxElement.Focus();
                _listBoxElement.SelectedItem = null;

                IsDropDownOpen = _toggleButtonElement.IsChecked ?? false;
            }
        }

        private void _listBoxElement_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Reacts to the row selected by this click; a release with no selected row does
            // nothing.
            StackPanel panel = _listBoxElement.SelectedItem as StackPanel;

            if (null != panel)
            {
                if (panel.Children.Count > 0)
                {
                    ToolButton tb = panel.Children[0] as ToolButton;
                    if (null != tb && tb != this.SelectedToolButton)
                    {
                        // Selecting the button rebuilds the rows and moves it into the presenter.
                        // PerformClick then runs the button's own click as if it had been pressed.
                        // Picking the button already selected does neither.
                        this.SelectedToolButton = tb;
                        tb.PerformClick();
                    }
                    this.ArrangePopup();
                }

                if (null != _popupElement && _popupElement.IsOpen)
                {
                    this.IsDropDownOpen = false;
                }
            }
        }

        #endregion

        #endregion
    }
}
