/*
 * A Silverlight drop-down control that shows one ToolButton from ExportItems in a content
 * presenter and lists the other buttons in a popup list box, one row per button with its tooltip
 * text beside it. Assigning ExportItems or applying the template runs CreateContent, which
 * rebuilds the rows and restores the earlier index or picks the first visible button.
 * SelectedIndex and SelectedToolButton feed one routine that moves buttons between rows and
 * presenter, keeps both properties in step and raises SelectionChanged. IsDropDownOpen drives
 * popup and toggle and is cleared by Escape, outside clicks, losing focus or disabling;
 * ArrangePopup places the popup on each arrange or popup resize.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Automation.Text;

namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>
    /// The template is expected to supply these four named parts; OnApplyTemplate casts each with
    /// 'as', so a missing part becomes null and the code using it checks for null and skips that
    /// work.
    /// </summary>
    [TemplatePart(Name = ContentPresenterElementName, Type = typeof(ContentPresenter))]
    [TemplatePart(Name = ToggleButtonElementName, Type = typeof(ToggleButton))]
    [TemplatePart(Name = PopupElementName, Type = typeof(Popup))]
    [TemplatePart(Name = ListBoxElementName, Type = typeof(ListBox))]
    public class ExportListControl : Control
    {
        #region DependencyProperty ExportItems

        /// <summary>
        /// The metadata default list is one instance for the whole registration; the constructor
        /// assigns a fresh list to each control. Only assigning a new list raises
        /// OnExportItemsChanged, because adding to or removing from the current list does not
        /// change the property value.
        /// </summary>
        public static readonly DependencyProperty ExportItemsProperty =
            DependencyProperty.Register(
            "ExportItems",
            typeof(List<ToolButton>),
            typeof(ExportListControl),
            new PropertyMetadata(new List<ToolButton>(), OnExportItemsChanged));

        public List<ToolButton> ExportItems
        {
            get { return (List<ToolButton>)GetValue(ExportItemsProperty); }
            set { SetValue(ExportItemsProperty, value); }
        }

        private static void OnExportItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExportListControl owner = d as ExportListControl;
            owner.OnExportItemsChanged();
        }

        /// <summary>
        /// Before OnApplyTemplate the list box field is null, so no rebuild happens here;
        /// OnApplyTemplate calls CreateContent itself once the parts are found.
        /// </summary>
        private void OnExportItemsChanged()
        {
            if (_listBoxElement != null)
                CreateContent();
        }

        #endregion

        #region DependencyProperty SelectedIndex

        /// <summary>
        /// -1 is the default and means no selection.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register(
            "SelectedIndex",
            typeof(int),
            typeof(ExportListControl),
            new PropertyMetadata(-1, OnSelectedIndexChanged));


        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        private static void OnSelectedIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExportListControl owner = d as ExportListControl;

            int newSelectedIndex = (int)e.NewValue;
            int oldSelectedIndex = (int)e.OldValue;

            owner.OnSelectedIndexChanged(oldSelectedIndex, newSelectedIndex);
        }

        /// <summary>
        /// Converts the indices to buttons before the shared selection routine runs. The old index
        /// is checked against the current list, which may have been replaced by a shorter one: an
        /// old index of 3 with two items gives null. The new index must be -1 or a valid index into
        /// ExportItems.
        /// </summary>
        private void OnSelectedIndexChanged(int oldValue, int newValue)
        {
            ToolButton oldObject = oldValue != -1 && oldValue < ExportItems.Count ?
                ExportItems[oldValue] : null;

            ToolButton newObject = newValue != -1 ?
                ExportItems[newValue] : null;

            ProcessSelectionPropertyChange(SelectedIndexProperty, oldObject, newObject);
        }

        #endregion

        #region DependencyProperty SelectedToolButton

        /// <summary>
        /// Null means nothing is selected; a non-null value is expected to be one of the
        /// ExportItems buttons.
        /// </summary>
        public static readonly DependencyProperty SelectedToolButtonProperty =
            DependencyProperty.Register(
            "SelectedToolButton",
            typeof(ToolButton),
            typeof(ExportListControl),
            new PropertyMetadata(null, OnSelectedToolButtonChanged));

        public ToolButton SelectedToolButton
        {
            get { return (ToolButton)GetValue(SelectedToolButtonProperty); }
            set { SetValue(SelectedToolButtonProperty, value); }
        }

        private static void OnSelectedToolButtonChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExportListControl owner = d as ExportListControl;

            ToolButton newObject = (ToolButton)e.NewValue;
            ToolButton oldObject = (ToolButton)e.OldValue;

            owner.OnSelectedItemChanged(oldObject, newObject);
        }

        private void OnSelectedItemChanged(ToolButton oldValue, ToolButton newValue)
        {
            ProcessSelectionPropertyChange(SelectedToolButtonProperty, oldValue, newValue);
        }

        /// <summary>
        /// Shared handler for both selection properties. It rebuilds the list rows without the
        /// newly selected button, shows that button in the presenter, sets whichever selection
        /// property did not trigger the call, and raises SelectionChanged.
        /// </summary>
        private void ProcessSelectionPropertyChange(DependencyProperty changedProperty, ToolButton oldValue, ToolButton newValue)
        {
            // Setting the other selection property below calls back into this method; the flag
            // makes that nested call return at once, so the rows are rebuilt and the event raised
            // only once per change.
            if (_processingSelectionPropertyChange)
                return;

            try
            {
                this._processingSelectionPropertyChange = true;

                List<Object> removed = new List<Object>();
                List<Object> added = new List<Object>();

                // A UIElement can have only one parent, so the previously selected button is
                // removed from the presenter first; it can then be placed in a new list row.
                if (_contentPresenterElement != null)
                    _contentPresenterElement.Content = null;

                // Emptying every old row detaches all the buttons, so each can be added to a new
                // row or to the presenter.
                ClearListBoxExportItems();

                // For items A, B and C with B selected, the rows become A and C while B goes to
                // the presenter.
                foreach (ToolButton item in ExportItems)
                    if (item != newValue)
                        _listBoxExportItems.Add(CreateListBoxItem(item));

                if (oldValue != null)
                    removed.Add(oldValue);

                ToolButton newItem = null;
                int newIndex = -1;

                if (newValue != null)
                {
                    if (_contentPresenterElement != null)
                        _contentPresenterElement.Content = newValue;

                    newItem = newValue;
                    // If the button is not in ExportItems, IndexOf returns -1, so SelectedIndex
                    // becomes -1 while SelectedToolButton keeps the button.
                    newIndex = ExportItems.IndexOf(newItem);

                    added.Add(newValue);
                }

                // The property that started the change already holds its new value; only the other
                // one is written, and its callback stops at the guard flag.
                if (SelectedIndexProperty != changedProperty)
                    SelectedIndex = newIndex;

                if (SelectedToolButtonProperty != changedProperty)
                    SelectedToolButton = newItem;

                // Each list holds at most one item: the old selection in removed and the new one
                // in added.
                OnSelectionChanged(new SelectionChangedEventArgs(Selector.SelectionChangedEvent, removed, added));
            }
            finally
            {
                // Resetting in finally keeps later selection changes working even if a step above
                // throws.
                this._processingSelectionPropertyChange = false;
            }
        }

        /// <summary>
        /// Raises the SelectionChanged event.
        /// </summary>
        /// <param name="e">Arguments of the event being raised.</param>
        private void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // Raised only when a handler is attached.
            if (this.SelectionChanged != null)
                this.SelectionChanged(this, e);
        }

        #endregion

        #region DependencyProperty IsDropDownOpen

        /// <summary>
        /// Identifies the IsDropDownOpen dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDropDownOpenProperty =
            DependencyProperty.Register(
            "IsDropDownOpen",
            typeof(bool),
            typeof(ExportListControl),
            new PropertyMetadata(false, OnIsDropDownOpenChanged));

        /// <summary>
        /// Gets or sets a value indicating whether to show the dropdown or not.
        /// </summary>
        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        /// <summary>
        /// IsDropDownOpen property changed handler.
        /// </summary>
        /// <param name="d">ExportListControl that changed its IsDropDownOpen.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnIsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExportListControl ownerControl = (d as ExportListControl);

            bool newValue = (bool)e.NewValue;
            bool oldValue = (bool)e.OldValue;

            // The popup only opens or closes once the popup and list box exist and the list has at
            // least one row; otherwise only the property value changes and the popup is left as it
            // is.
            if (ownerControl._popupElement != null && ownerControl._listBoxElement != null && ownerControl._listBoxElement.Items.Count > 0)
                if (newValue != oldValue)
                {
                    // The toggle's checked state follows the popup, and the opened or closed event
                    // follows both.
                    ownerControl._popupElement.IsOpen = newValue;

                    if (ownerControl._toggleButtonElement != null)
                        ownerControl._toggleButtonElement.IsChecked = newValue;

                    if (newValue)
                        ownerControl.OnDropDownOpened(new RoutedEventArgs());
                    else
                        ownerControl.OnDropDownClosed(new RoutedEventArgs());
                }
        }

        /// <summary>
        /// Raises the DropDownClosed event.
        /// </summary>
        /// <param name="e">Arguments of the event being raised.</param>
        private void OnDropDownClosed(RoutedEventArgs e)
        {
            if (DropDownClosed != null)
                DropDownClosed(this, e);
        }

        /// <summary>
        /// Raises the DropDownOpened event.
        /// </summary>
        /// <param name="e">Arguments of the event being raised.</param>
        private void OnDropDownOpened(RoutedEventArgs e)
        {
            if (DropDownOpened != null)
                DropDownOpened(this, e);
        }

        #endregion

        #region DependencyProperty TextForeground

        /// <summary>
        /// Identifies the TextForeground dependency property.
        /// </summary>
        public static readonly DependencyProperty TextForegroundProperty =
            DependencyProperty.Register(
            "TextForeground",
            typeof(Brush),
            typeof(ExportListControl),
            new PropertyMetadata(OnTextForegroundPropertyChanged));

        /// <summary>
        /// Gets or sets the text foreground brush.
        /// </summary>
        public Brush TextForeground
        {
            get { return (Brush)GetValue(TextForegroundProperty); }
            set { SetValue(TextForegroundProperty, value); }
        }

        private static void OnTextForegroundPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExportListControl ownerControl = (ExportListControl)d;
            Brush newBrush = (Brush)e.NewValue;

            ownerControl.OnTextForegroundPropertyChanged(newBrush);
        }

        /// <summary>
        /// Updates the text colour of rows that already exist; rows created later take
        /// TextForeground in CreateListBoxItem.
        /// </summary>
        private void OnTextForegroundPropertyChanged(Brush newBrush)
        {
            if (_listBoxElement != null)
            {
                StackPanel panel;

                foreach (var item in _listBoxExportItems)
                {
                    // Every row comes from CreateListBoxItem, a StackPanel with the button at
                    // index 0 and the TextBlock at index 1.
                    panel = item as StackPanel;

                    if (panel.Children.Count > 1)
                    {
                        var textBlock = panel.Children[1] as TextBlock;

                        if (textBlock != null)
                            textBlock.Foreground = newBrush;
                    }
                }
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when the drop-down opened.
        /// </summary>
        public event RoutedEventHandler DropDownOpened;

        /// <summary>
        /// Occurs when the drop-down closed.
        /// </summary>
        public event RoutedEventHandler DropDownClosed;

        /// <summary>
        /// Occurs when the selection of the ExportListControl changes.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged;

        #endregion

        #region Non-DependencyProperty properties

        /// <summary>
        /// The rows shown by the list box, which uses this collection as its ItemsSource; each row
        /// holds a ToolButton and its caption TextBlock.
        /// </summary>
        private readonly ObservableCollection<UIElement> _listBoxExportItems = new ObservableCollection<UIElement>();

        #endregion

        #region Fields

        /// <summary>
        /// These names must match the x:Name values of the parts in the control template.
        /// </summary>
        private const string ContentPresenterElementName = "ContentPresenterElement";
        private const string ToggleButtonElementName = "ToggleButtonElement";
        private const string PopupElementName = "PopupElement";
        private const string ListBoxElementName = "ListBoxElement";

        private ContentPresenter _contentPresenterElement;
        private ToggleButton _toggleButtonElement;
        private Popup _popupElement;
        private ListBox _listBoxElement;
        /// <summary>
        /// The popup child from the template, the canvas that replaces it as the popup's child, and
        /// a transparent page-sized canvas behind that child which catches clicks outside the list.
        /// </summary>
        private FrameworkElement _popupChildElement;
        private Canvas _popupChildCanvasElement;
        private Canvas _outsidePopupElement;

        /// <summary>
        /// Guards ProcessSelectionPropertyChange against re-entry while it writes the other
        /// selection property.
        /// </summary>
        private bool _processingSelectionPropertyChange;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportListControl"/> class.
        /// </summary>
        public ExportListControl()
        {
            // Makes the control pick up its default style and template keyed by its own type.
            this.DefaultStyleKey = typeof(ExportListControl);

            // Gives each instance its own list; no rebuild runs here because the template is not
            // yet applied.
            ExportItems = new List<ToolButton>();

            this.GotFocus += OnGotFocus;
            this.LostFocus += OnLostFocus;
            this.IsEnabledChanged += OnIsEnabledChanged;
        }

        #endregion

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Fetches the template parts, wires their events, wraps the popup content in canvases
            // and then builds the rows.
            base.OnApplyTemplate();

            _contentPresenterElement = GetTemplateChild(ContentPresenterElementName) as ContentPresenter;

            _toggleButtonElement = GetTemplateChild(ToggleButtonElementName) as ToggleButton;

            if (_toggleButtonElement != null)
                _toggleButtonElement.Click += _toggleButtonElement_Click;

            _popupElement = GetTemplateChild(PopupElementName) as Popup;

            // The popup starts closed only when a toggle exists to open it.
            if (_popupElement != null && _toggleButtonElement != null)
                _popupElement.IsOpen = false;

            _listBoxElement = GetTemplateChild(ListBoxElementName) as ListBox;

            if (_listBoxElement != null)
            {
                _listBoxElement.MouseLeftButtonUp += _listBoxElement_MouseLeftButtonUp;

                _listBoxElement.LostFocus += _listBoxElement_LostFocus;
            }

            if (_popupElement != null)
            {
                _popupChildElement = _popupElement.Child as FrameworkElement;

                _outsidePopupElement = new Canvas();
            }
            else
            {
                _popupChildElement = null;
                _outsidePopupElement = null;
            }

            if (_outsidePopupElement != null)
            {
                // A transparent background makes the canvas hit-testable, so a click on an empty
                // part of the page reaches its MouseLeftButtonDown and closes the drop-down.
                _outsidePopupElement.Background = new SolidColorBrush(Colors.Transparent);
                _outsidePopupElement.MouseLeftButtonDown += _outsidePopupElement_MouseLeftButtonDown;
            }

            // The same handler is added to the popup content, so keys pressed while focus is
            // inside the popup get the same Escape, Enter and Space handling.
            KeyEventHandler onKeyDown = (sender, e) => OnKeyDown(e);

            this.KeyDown += onKeyDown;

            if (_popupChildElement != null)
            {
                _popupChildElement.SizeChanged += _popupChildElement_SizeChanged;
                _popupChildElement.LostFocus += _popupChildElement_LostFocus;
                _popupChildElement.GotFocus += _popupChildElement_GotFocus;
                _popupChildElement.KeyDown += onKeyDown;

                _popupChildCanvasElement = new Canvas();
            }
            else
                _popupChildCanvasElement = null;

            // Replacing Child first detaches the template's content from the popup so it can be
            // added to the new canvas. The outside canvas is added first, so the content is drawn
            // above it and only clicks that miss the content reach it.
            if (_popupElement != null && _popupChildCanvasElement != null && _outsidePopupElement != null)
            {
                _popupElement.Child = _popupChildCanvasElement;
                _popupChildCanvasElement.Children.Add(_outsidePopupElement);
                _popupChildCanvasElement.Children.Add(_popupChildElement);
            }

            // Builds the rows now that the list box and presenter are known.
            CreateContent();
        }

        #region Focus changed

        /// <summary>
        /// Focus events from the control, the popup content and the list box all go through
        /// FocusChanged, which closes the drop-down once HasFocus finds focus outside the control.
        /// </summary>
        private void OnGotFocus(object sender, RoutedEventArgs args)
        {
            FocusChanged(HasFocus());
        }

        private void OnLostFocus(object sender, RoutedEventArgs e)
        {
            FocusChanged(HasFocus());
        }

        /// <summary>
        /// A disabled control cannot keep its drop-down open.
        /// </summary>
        private void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            bool isEnabled = (bool)e.NewValue;

            if (!isEnabled)
                this.IsDropDownOpen = false;
        }

        private void _popupChildElement_GotFocus(object sender, RoutedEventArgs e)
        {
            FocusChanged(HasFocus());
        }

        private void _popupChildElement_LostFocus(object sender, RoutedEventArgs e)
        {
            FocusChanged(HasFocus());
        }

        private void _popupChildElement_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ArrangePopup();
        }

        /// <summary>
        /// A click outside the list content lands on the transparent page-sized canvas and closes
        /// the drop-down.
        /// </summary>
        private void _outsidePopupElement_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IsDropDownOpen = false;
        }

        private void _listBoxElement_LostFocus(object sender, RoutedEventArgs e)
        {
            FocusChanged(HasFocus());
        }

        /// <summary>
        /// Focusing the list box lets its LostFocus close the drop-down later. Clearing its
        /// selection means a row chosen in an earlier opening is not read again on the next
        /// mouse-up. A null IsChecked counts as closed.
        /// </summary>
        private void _toggleButtonElement_Click(object sender, RoutedEventArgs e)
        {
            if (_listBoxElement != null && this.IsEnabled)
            {
                _listBoxElement.Focus();

                _listBoxElement.SelectedItem = null;

                this.IsDropDownOpen = _toggleButtonElement.IsChecked.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Reads the clicked row's button from index 0 of its StackPanel. Selecting it moves it
        /// into the presenter through ProcessSelectionPropertyChange, then PerformClick runs its
        /// action. The drop-down closes whenever a row was selected, even if the button was already
        /// the selection.
        /// </summary>
        private void _listBoxElement_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            StackPanel panel = _listBoxElement.SelectedItem as StackPanel;

            if (panel != null)
            {
                if (panel.Children.Count > 0)
                {
                    ToolButton item = panel.Children[0] as ToolButton;

                    if (item != null)
                        if (item != SelectedToolButton)
                        {
                            SelectedToolButton = item;
                            item.PerformClick();
                        }

                }

                if (_popupElement != null && _popupElement.IsOpen)
                    this.IsDropDownOpen = false;
            }
        }

        /// <summary>
        /// Only closes the drop-down; gaining focus never opens it.
        /// </summary>
        private void FocusChanged(bool hasFocus)
        {
            if (!hasFocus)
            {
                IsDropDownOpen = false;
            }
        }

        #endregion

        #region Arrange

        /// <summary>
        /// When implemented in a derived class, re-positions and resizes child elements.
        /// </summary>
        /// <param name="arrangeBounds">The size that the <see cref="T:System.Windows.Controls.Control" /> derived class computes for the child elements layout.</param>
        /// <returns>
        /// The size that the <see cref="T:System.Windows.Controls.Control" /> derived class determines it needs after it positions its child elements.
        /// </returns>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // Each arrange pass places the popup again so it follows the control when the layout
            // moves.
            Size result = base.ArrangeOverride(arrangeBounds);

            ArrangePopup();

            return result;
        }

        private void ArrangePopup()
        {
            // Positioning runs only while the drop-down is open and every part it uses exists.
            if (_popupElement != null && _popupChildElement != null && _contentPresenterElement != null && _outsidePopupElement != null && IsDropDownOpen)
            {
                // The page size is taken from the application's main window.
                FrameworkElement htmlPage = Application.Current.MainWindow;

                double pageWidth = htmlPage.ActualWidth;
                double pageHeight = htmlPage.ActualHeight;

                double popupWidth = _popupChildElement.ActualWidth;
                double popupHeight = _popupChildElement.ActualHeight;

                // Any zero size, such as before the first layout pass, leaves the popup where it
                // is.
                if (pageHeight != 0 && pageWidth != 0 && popupWidth != 0 && popupHeight != 0)
                {
                    GeneralTransform main = null;

                    try
                    {
                        main = _contentPresenterElement.TransformToVisual(null);
                    }
                    catch
                    {
                        IsDropDownOpen = false;
                    }

                    // exception throws when a browser url is changed
                    if (main != null)
                    {
                        // Transforming the origin and the two unit points yields the control's
                        // position on the page and, from the differences, its scale and rotation.
                        Point origin = new Point(0, 0);
                        Point x = new Point(1, 0);
                        Point y = new Point(0, 1);

                        Point tpOrigin = main.Transform(origin);
                        Point tpX = main.Transform(x);
                        Point tpY = main.Transform(y);

                        double originLeft = tpOrigin.X;
                        double originTop = tpOrigin.Y;

                        double height = ActualHeight;
                        double width = ActualWidth;

                        // heightPopup starts infinite, so it is always replaced by three fifths of
                        // the page height left beside the control: a page 800 high and a control
                        // 30 high give (800 - 30) * 3 / 5 = 462.
                        double heightPopup = Double.PositiveInfinity;

                        if (double.IsInfinity(heightPopup) || double.IsNaN(heightPopup))
                            heightPopup = (pageHeight - height) * 3.0 / 5.0;

                        // The width is capped at the page width but never below the control's
                        // width: content 100 wide in a control 150 wide becomes 150. The height is
                        // capped at heightPopup.
                        popupWidth = Math.Min(popupWidth, pageWidth);
                        popupHeight = Math.Min(popupHeight, heightPopup);

                        popupWidth = Math.Max(width, popupWidth);

                        double offsetLeft = originLeft;

                        // Shifts the list left when it would overflow the right edge, never past
                        // 0: page 800, origin 700, width 200 gives 800 - 200 = 600.
                        if (pageWidth < (offsetLeft + popupWidth))
                        {
                            offsetLeft = pageWidth - popupWidth;

                            offsetLeft = Math.Max(0, offsetLeft);
                        }

                        // Below the control is preferred. If that overflows the page bottom, above
                        // is tried; if above would start at a negative offset, the list goes below
                        // when the control sits in the upper half of the space left by its own
                        // height and otherwise stays above. Page 600, top 500, control 30, list
                        // 200: 530 + 200 > 600, so it opens above at 300.
                        bool topAlign = true;
                        double offsetTop = originTop + height;

                        if (pageHeight < (offsetTop + popupHeight))
                        {
                            topAlign = false;
                            offsetTop = originTop - popupHeight;

                            if (offsetTop < 0)
                            {
                                if (originTop < (pageHeight - height) / 2.0)
                                {
                                    topAlign = true;
                                    offsetTop = originTop + height;
                                }
                                else
                                {
                                    offsetTop = originTop - popupHeight;

                                }
                            }
                        }


                        // Caps the height at the room on the chosen side: below, the page height
                        // minus the top offset; above, the distance from the page top to the
                        // control.
                        if (topAlign)
                            heightPopup = Math.Min(pageHeight - offsetTop, heightPopup);
                        else
                            heightPopup = Math.Min(originTop, heightPopup);

                        // All placement is done through the canvas coordinates set below, so the
                        // popup's own offsets stay at zero.
                        _popupElement.HorizontalOffset = 0;
                        _popupElement.VerticalOffset = 0;

                        _outsidePopupElement.Width = pageWidth;
                        _outsidePopupElement.Height = pageHeight;

                        // With no scaling or rotation the matrix is a pure move by (-originLeft,
                        // -originTop), which shifts the page-sized canvas from the control's
                        // corner back to the page's top-left so it covers the whole page.
                        Matrix transformMatrix = Matrix.Identity;

                        //Matrix defines an affine transformation which can be appled to Rendering of an ue element
                        transformMatrix.M11 = tpX.X - tpOrigin.X;
                        transformMatrix.M12 = tpX.Y - tpOrigin.Y;

                        transformMatrix.M21 = tpY.X - tpOrigin.X;
                        transformMatrix.M22 = tpY.Y - tpOrigin.Y;

                        transformMatrix.OffsetX -= tpOrigin.X;
                        transformMatrix.OffsetY -= tpOrigin.Y;

                        MatrixTransform renderTransform = new MatrixTransform();

                        renderTransform.Matrix = transformMatrix;

                        _outsidePopupElement.RenderTransform = renderTransform;

                        // The list is at least as wide and tall as the control, at most the page
                        // width wide, and never given a negative height limit.
                        _popupChildElement.MinWidth = width;
                        _popupChildElement.MaxWidth = pageWidth;

                        _popupChildElement.MinHeight = height;
                        _popupChildElement.MaxHeight = Math.Max(0, heightPopup);

                        _popupChildElement.HorizontalAlignment = HorizontalAlignment.Left;
                        _popupChildElement.VerticalAlignment = VerticalAlignment.Top;

                        // Canvas positions are relative to the control's corner, so the page
                        // offsets are turned into differences: offsetLeft 600 with originLeft 700
                        // puts the list at -100.
                        Canvas.SetLeft(_popupChildElement, offsetLeft - originLeft);
                        Canvas.SetTop(_popupChildElement, offsetTop - originTop);
                    }
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the rows from ExportItems and restores a selection. SelectedIndex is first set
        /// to -1, so restoring the same index later still counts as a change and reruns
        /// ProcessSelectionPropertyChange, which moves the selected button from its row to the
        /// presenter. An empty list leaves no selection.
        /// </summary>
        private void CreateContent()
        {
            int oldSelectedIndex = SelectedIndex;

            ToolButton aux = null;

            SelectedIndex = -1;

            if (ExportItems.Count > 0)
            {
                // With a single item there is nothing to choose, so the toggle is hidden and the
                // last column of its parent Grid is collapsed to zero width.
                if (ExportItems.Count == 1 && _toggleButtonElement != null)
                {
                    _toggleButtonElement.Visibility = Visibility.Collapsed;

                    Grid parent = _toggleButtonElement.Parent as Grid;

                    if (parent != null)
                        parent.ColumnDefinitions[parent.ColumnDefinitions.Count - 1].Width = new GridLength(0);
                }

                if (_contentPresenterElement != null)
                    _contentPresenterElement.Content = null;

                if (_listBoxElement != null)
                {
                    ClearListBoxExportItems();

                    foreach (ToolButton item in ExportItems)
                    {
                        _listBoxExportItems.Add(CreateListBoxItem(item));

                        // Remembers the first visible button as the fallback selection.
                        if (aux == null && item.Visibility == Visibility.Visible)
                            aux = item;
                    }

                    _listBoxElement.ItemsSource = _listBoxExportItems;
                }

                // An earlier index still in range is restored: index 2 survives a three-item list,
                // while with two items the first visible button is selected instead.
                if (oldSelectedIndex >= 0 && oldSelectedIndex < ExportItems.Count)
                    SelectedIndex = oldSelectedIndex;
                else
                    SelectedToolButton = aux;
            }
        }

        /// <summary>
        /// Clears the list box selection, then empties each row so its button loses its parent
        /// before the rows are dropped.
        /// </summary>
        private void ClearListBoxExportItems()
        {
            if (_listBoxElement != null)
                _listBoxElement.SelectedItem = null;

            StackPanel panelItem;

            foreach (var item in _listBoxExportItems)
            {
                panelItem = item as StackPanel;

                panelItem.Children.Clear();
            }

            _listBoxExportItems.Clear();
        }

        /// <summary>
        /// The button itself goes into the row, not a copy, so a button sits either in one row or
        /// in the presenter. The caption takes the button's TooltipText and the current
        /// TextForeground.
        /// </summary>
        private UIElement CreateListBoxItem(ToolButton button)
        {
            StackPanel panel = new StackPanel();

            panel.Orientation = Orientation.Horizontal;

            panel.Children.Add(button);

            panel.Children.Add(
               new TextBlock() { Text = button.TooltipText, VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center, Foreground = TextForeground, Margin = new Thickness(5) }
            );

            return panel;
        }

        /// <summary>
        /// Determines whether this <see cref="ExportListControl"/> has logical or visual focus.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance has focus, otherwise <c>false</c>.
        /// </returns>
        private bool HasFocus()
        {
            // Walks up from the focused element and returns true on reaching this control. Where
            // an element has no visual parent, the walk continues through its logical Parent,
            // which lets it pass a root such as the popup's content.
            DependencyObject element = Keyboard.FocusedElement as DependencyObject;

            while (element != null)
            {
                if (Object.ReferenceEquals(element, this))
                    return true;

                DependencyObject parent = VisualTreeHelper.GetParent(element);

                if (parent == null)
                {
                    var frameworkElement = element as FrameworkElement;

                    if (frameworkElement != null)
                        parent = frameworkElement.Parent;
                }

                element = parent;
            }

            return false;
        }

        #endregion

        #region override Control methods

        /// <summary>
        /// Arguments of the KeyDown event.
        /// </summary>
        /// <param name="e">Provides data for <see cref="E:System.Windows.Controls.Control.KeyDown"/>, <see cref="E:System.Windows.Controls.Control.KeyUp"/>, <see cref="E:System.Windows.UIElement.KeyDown"/>, and <see cref="E:System.Windows.UIElement.KeyUp"/> events.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Keys already handled or pressed while disabled are ignored; otherwise an open
            // drop-down gets popup handling and a closed one gets main handling.
            base.OnKeyDown(e);

            if (!e.Handled && IsEnabled)
            {
                if (IsDropDownOpen)
                    PopupKeyDown(e);
                else
                    MainKeyDown(e);
            }
        }

        /// <summary>
        /// Only Escape is handled, closing the drop-down; other keys pass on unhandled.
        /// </summary>
        private void PopupKeyDown(KeyEventArgs e)
        {
            if (e.Handled)
                return;

            switch (e.Key)
            {
                case Key.Escape:
                    IsDropDownOpen = false;
                    break;
            }
        }

        /// <summary>
        /// Enter or Space opens the drop-down and marks the key handled; any other key is set back
        /// to unhandled so it keeps routing.
        /// </summary>
        private void MainKeyDown(KeyEventArgs e)
        {
            if (!e.Handled)
            {
                e.Handled = true;

                switch (e.Key)
                {
                    case Key.Enter:
                    case Key.Space:
                        IsDropDownOpen = true;
                        break;
                    default:
                        e.Handled = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Invoked whenever an unhandled <see cref="E:System.Windows.UIElement.GotFocus"/> event reaches this element in its route.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            // Runs alongside the GotFocus handler attached in the constructor; both only close the
            // drop-down when focus is outside.
            base.OnGotFocus(e);

            FocusChanged(HasFocus());
        }

        /// <summary>
        /// Invoked whenever an unhandled <see cref="E:System.Windows.UIElement.LostFocus"/> event reaches this element in its route.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);

            // Closes the drop-down only when HasFocus finds focus outside both the control and its
            // popup.
            FocusChanged(HasFocus());
        }

        #endregion
    }
}
