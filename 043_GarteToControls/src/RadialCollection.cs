/*
 * Runs one layer of a radial menu whose RadialItem entries are addressed by their Index and have a
 * body area and a ring area. Pointer input arrives from outside as RadialArea values through
 * OnPointerMove, OnPointerPressed and OnPointerExit. The control maps each area to an item with
 * GetItem, switches its HoverStates visual state, sets or clears the host tooltip, and on a press
 * clicks the item, opens its submenu or asks the host to go back. RootOpen, RootClose, ShowSubmenu
 * and HideSubmenu start the matching storyboards; the two opening methods apply the template first
 * and reset the hover state without a transition. A RadialCollectionModel is built around the
 * control in the constructor and exposed through Model.
 */
using Windows.Foundation;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;
using Windows.UI.Xaml.Shapes;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Input;
using Windows.System;

namespace GarteTo.Controls
{
    #region TemplateAttribute

    // UpdateVisualState builds state names as a prefix plus the item Index, so only indices 0
    // through 7 match a state declared here.
    [TemplatePart(Name = StoryboardRootOpenName, Type = typeof(Storyboard))]
    [TemplatePart(Name = StoryboardRootCloseName, Type = typeof(Storyboard))]
    [TemplatePart(Name = StoryboardShowSubmenuName, Type = typeof(Storyboard))]
    [TemplatePart(Name = StoryboardHideSubmenuName, Type = typeof(Storyboard))]
    [TemplatePart(Name = StoryboardShowLabelsName, Type = typeof(Storyboard))]

    [TemplateVisualState(Name = StateHoverNone, GroupName = GroupHover)]
    [TemplateVisualState(Name = StateHoverBody0, GroupName = GroupHover)]
    [TemplateVisualState(Name = StateHoverBody1, GroupName = GroupHover)]
    [TemplateVisualState(Name = StateHoverBody2, GroupName = GroupHover)]
    [TemplateVisualState(Name = StateHoverBody3, GroupName = GroupHover)]
    [TemplateVisualState(Name = StateHoverBody4, GroupName = GroupHover)]
    [TemplateVisualState(Name = StateHoverBody5, GroupName = GroupHover)]
    [TemplateVisualState(Name = StateHoverBody6, GroupName = GroupHover)]
    [TemplateVisualState(Name = StateHoverBody7, GroupName = GroupHover)]
    [TemplateVisualState(Name = StateHoverRing0, GroupName = GroupHover)]
    [TemplateVisualState(Name = StateHoverRing1, GroupName = GroupHover)]
    [TemplateVisualState(Name = StateHoverRing2, GroupName = GroupHover)]
    [TemplateVisualState(Name = StateHoverRing3, GroupName = GroupHover)]
    [TemplateVisualState(Name = StateHoverRing4, GroupName = GroupHover)]
    [TemplateVisualState(Name = StateHoverRing5, GroupName = GroupHover)]
    [TemplateVisualState(Name = StateHoverRing6, GroupName = GroupHover)]
    [TemplateVisualState(Name = StateHoverRing7, GroupName = GroupHover)]

    #endregion

    public class RadialCollection : Control, IRadialLayer
    {
        #region NamesPartsAndStates

        // Имена частей шаблона.
        private const string StoryboardRootOpenName = "StoryboardRootOpen";
        private const string StoryboardRootCloseName = "StoryboardRootClose";
        private const string StoryboardShowSubmenuName = "StoryboardShowSubmenu";
        private const string StoryboardHideSubmenuName = "StoryboardHideSubmenu";
        private const string StoryboardShowLabelsName = "StoryboardShowLabels";

        // Имя группы состояний.
        public const string GroupHover = "HoverStates";

        // Имена состояний.
        public const string StateHoverNone = "HoverNone";
        public const string StateHoverBody0 = "HoverBody0";
        public const string StateHoverBody1 = "HoverBody1";
        public const string StateHoverBody2 = "HoverBody2";
        public const string StateHoverBody3 = "HoverBody3";
        public const string StateHoverBody4 = "HoverBody4";
        public const string StateHoverBody5 = "HoverBody5";
        public const string StateHoverBody6 = "HoverBody6";
        public const string StateHoverBody7 = "HoverBody7";
        public const string StateHoverRing0 = "HoverRing0";
        public const string StateHoverRing1 = "HoverRing1";
        public const string StateHoverRing2 = "HoverRing2";
        public const string StateHoverRing3 = "HoverRing3";
        public const string StateHoverRing4 = "HoverRing4";
        public const string StateHoverRing5 = "HoverRing5";
        public const string StateHoverRing6 = "HoverRing6";
        public const string StateHoverRing7 = "HoverRing7";

        #endregion

        #region ModelPrivateFields

        // UpdateVisualState uses this area whenever it gets null: on construction, on pointer exit
        // and before the opening animations. Which state results depends on the Index and
        // Placement that CreateFakeArea gives it.
        private readonly RadialArea fakeArea = RadialArea.CreateFakeArea();
        private readonly RadialCollectionModel model;

        #endregion

        #region DependencyProperties

        // The constructor gives each instance its own collection. GetItem searches it by each
        // item's Index property, not by position in the list.
        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register("Items", typeof(ObservableCollection<RadialItem>), typeof(RadialCollection),
            new PropertyMetadata(null, new PropertyChangedCallback(OnItemsPropertyChanged)));

        public static readonly DependencyProperty HostProperty =
            DependencyProperty.Register("Host", typeof(IRadialHost), typeof(RadialCollection),
            new PropertyMetadata(null, new PropertyChangedCallback(OnHostPropertyChanged)));

        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register("Image", 
            typeof(ImageSource), typeof(RadialCollection), new PropertyMetadata(null));

        #endregion

        #region PrivateFields

        private Storyboard storyboardRootOpen;
        private Storyboard storyboardRootClose;
        private Storyboard storyboardShowSubmenu;
        private Storyboard storyboardHideSubmenu;
        private Storyboard storyboardShowLabels;

        private bool isTemplateApplied;

        #endregion

        #region .ctor

        public RadialCollection()
        {
            DefaultStyleKey = typeof(RadialCollection);

            model = new RadialCollectionModel(this);

            Items = new ObservableCollection<RadialItem>();

            // Состояние по умолчанию.
            UpdateVisualState(null, false);
        }

        #endregion
        #region Properties

        public RadialCollectionModel Model
        {
            get { return model; }
        }

        #endregion

        #region Appearance

        // Any of these lookups may return null, and every method that plays a storyboard checks
        // for null before calling Begin.
        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Части.
            storyboardRootOpen = GetTemplateChild(StoryboardRootOpenName) as Storyboard;
            storyboardRootClose = GetTemplateChild(StoryboardRootCloseName) as Storyboard;
            storyboardShowSubmenu = GetTemplateChild(StoryboardShowSubmenuName) as Storyboard;
            storyboardHideSubmenu = GetTemplateChild(StoryboardHideSubmenuName) as Storyboard;
            storyboardShowLabels = GetTemplateChild(StoryboardShowLabelsName) as Storyboard;

            isTemplateApplied = true;
        }

        // Host is dereferenced without a check, so it must be set before pointer events arrive. A
        // tooltip is shown only for a matching item outside Empty placement. For example, area
        // Index 2 on the Ring with an item of Index 2 gives state HoverRing2 and that item's
        // ToolTip and BodyBrush.
        public virtual void OnPointerMove(RadialArea area)
        {
            UpdateVisualState(area);

            // Текст подсказки.
            var item = GetItem(area.Index);
            if (item != null && area.Placement != RadialAreaPlacement.Empty)
            {
                Host.SetTooltip(item.ToolTip, item.BodyBrush);
            }
            else
                Host.SetTooltip(null, null);
        }

        // Hidden items are ignored. Ring plus Submenu mode navigates even when the item is
        // disabled. A click needs IsEnabled and either the Body or the Ring in Continues mode.
        // Since a ring is either Submenu or Continues, one press never does both.
        public virtual void OnPointerPressed(RadialArea area)
        {
            var item = GetItem(area.Index);
            if (item != null && item.IsVisible)
            {
                if (area.Placement == RadialAreaPlacement.Ring &&
                    item.RingMode == RadialRingMode.Submenu && item.Submenu != null)
                {
                    Host.GoToSubmenu(item.Submenu as IRadialLayer);
                }

                if (item.IsEnabled)
                {
                    if (area.Placement == RadialAreaPlacement.Body
                     || area.Placement == RadialAreaPlacement.Ring && item.RingMode == RadialRingMode.Continues)
                    {
                        item.OnClick();
                    }
                }
            }

            // Переход к родительскому меню.
            if (area.Placement == RadialAreaPlacement.Empty)
            {
                // This is checked apart from the item lookup, so a press in empty space goes back
                // even when no item matches the index.
                Host.GoToBack();
            }
        }

        // Resets the visual state through the default area and clears the tooltip; Host must be
        // non-null.
        public virtual void OnPointerExit()
        {
            UpdateVisualState(null);

            Host.SetTooltip(null, null);
        }

        public void RootOpen()
        {
            // Иначе фокус уходит в нулевом индексе, если меню открывается
            // по нажатию Tab.
            if (!isTemplateApplied)
                ApplyTemplate();

            // Jumps to the non-hover state without a transition, so the open animation starts from
            // a neutral look.
            UpdateVisualState(null, false);
            if (storyboardRootOpen != null)
                storyboardRootOpen.Begin();
        }

        // Only plays the storyboard, and only if the template provided one.
        public void RootClose()
        {
            if (storyboardRootClose != null)
                storyboardRootClose.Begin();
        }

        // Same order as RootOpen (template, state reset, animation), but with the submenu
        // storyboard.
        public void ShowSubmenu()
        {
            // Иначе фокус уходит в нулевом индексе, если меню открывается
            // по нажатию Tab.
            if (!isTemplateApplied)
                ApplyTemplate();

            UpdateVisualState(null, false);

            if (storyboardShowSubmenu != null)
                storyboardShowSubmenu.Begin();
        }

        // Only plays the storyboard, and only if the template provided one.
        public void HideSubmenu()
        {
            if (storyboardHideSubmenu != null)
                storyboardHideSubmenu.Begin();
        }

        // A missing item, or Empty placement, leaves HoverNone. The Body state needs an enabled
        // item, while the Ring state does not. For example, a disabled item with Index 3 gives
        // HoverNone over its Body but HoverRing3 over its Ring. With useTransition false, the
        // change is immediate.
        private void UpdateVisualState(RadialArea area = null, bool useTransition = true)
        {
            if (area == null)
                area = fakeArea;

            var item = GetItem(area.Index);

            // Имя состояния для отображения.
            string state = StateHoverNone;
            if (item != null)
            {
                switch (area.Placement)
                {
                    case RadialAreaPlacement.Body:
                        if (item.IsEnabled)
                            state = "HoverBody" + area.Index;
                        break;
                    case RadialAreaPlacement.Ring:
                        state = "HoverRing" + area.Index;
                        break;
                }
            }

            VisualStateManager.GoToState(this, state, useTransition);
        }

        #endregion

        #region PrivateMembers

        // Returns the first item whose Index matches, so of two items with the same Index only the
        // earlier one is ever found. Returns null when nothing matches or Items is null.
        public RadialItem GetItem(int index)
        {
            if (Items != null)
                return Items.FirstOrDefault(item => item.Index == index);
            return null;
        }

        #endregion

        #region DependencyProperties Implementation

        public ObservableCollection<RadialItem> Items
        {
            get { return (ObservableCollection<RadialItem>)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        private static void OnItemsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RadialCollection).OnItemsChanged(
                new PropertyChangedEventArgs<ObservableCollection<RadialItem>>(e.OldValue, e.NewValue));
        }

        public event EventHandler<PropertyChangedEventArgs<ObservableCollection<RadialItem>>> ItemsChanged;
        // Only raises the event. No per-item hookup is needed, because GetItem searches the
        // current collection on each lookup.
        protected virtual void OnItemsChanged(PropertyChangedEventArgs<ObservableCollection<RadialItem>> e)
        {
            var handler = ItemsChanged;
            if (handler != null) handler(this, e);
        }

        public IRadialHost Host
        {
            get { return (IRadialHost)GetValue(HostProperty); }
            set { SetValue(HostProperty, value); }
        }

        private static void OnHostPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as RadialCollection).OnHostChanged(new PropertyChangedEventArgs<IRadialHost>(e.OldValue, e.NewValue));
        }

        public event EventHandler<PropertyChangedEventArgs<IRadialHost>> HostChanged;
        // Only raises the event. Host is read on each pointer event, so a new host takes effect on
        // the next event.
        protected virtual void OnHostChanged(PropertyChangedEventArgs<IRadialHost> e)
        {
            var handler = HostChanged;
            if (handler != null) handler(this, e);
        }

        public ImageSource Image
        {
            get { return (ImageSource)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        #endregion
    }
}
