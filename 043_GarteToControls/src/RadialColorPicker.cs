/*
 * Implements a two-level radial color picker on top of RadialMenu. The primary ring shows base
 * colors from ColorItems, and each of those items carries its own ColorItems of shades. Pressing
 * the body of a primary item sets Color at once. Pressing its ring switches to the secondary
 * state, which binds that item's shades to the template's ItemsControl. Picking a shade sets Color
 * and also copies the shade's brush and tooltip onto the primary item. GoToBack and Open both
 * return to the primary ring. ParentMenu on every item is kept in step with the collections that
 * hold it.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation;
using Windows.UI.Xaml.Automation.Peers;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Navigation;

namespace GarteTo.Controls
{
    /// <summary>
    /// The template is expected to supply the PickerStates group, which UpdateVisualState switches
    /// between Primary and Secondary. It should also supply an ItemsControl named
    /// SecondaryColorItems, which OnApplyTemplate looks up to show the shades.
    /// </summary>
    [TemplateVisualState(GroupName = GroupPicker, Name = StatePrimary)]
    [TemplateVisualState(GroupName = GroupPicker, Name = StateSecondary)]
    [TemplatePart(Name = SecondaryColorItemsName, Type = typeof(ItemsControl))]
    public class RadialColorPicker : RadialMenu
    {
        #region Properties

        /// <summary>
        /// Holds the last color the user picked, converted from an item's brush through
        /// ColorHelper. The metadata has no change callback, so assigning Color from outside does
        /// not alter any item or visual state.
        /// </summary>
        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register(
            "Color",
            typeof(Color),
            typeof(RadialColorPicker),
            new PropertyMetadata(default(Color)));

        /// <summary>
        /// The primary ring of base colors. An item is matched to a radial area by its Index
        /// property, not by its position in the collection. Replacing the whole collection runs
        /// OnItemsChanged.
        /// </summary>
        public ObservableCollection<RadialColorPickerItem> ColorItems
        {
            get { return (ObservableCollection<RadialColorPickerItem>)GetValue(ColorItemsProperty); }
            set { SetValue(ColorItemsProperty, value); }
        }
        public static readonly DependencyProperty ColorItemsProperty = DependencyProperty.Register(
            "ColorItems",
            typeof(ObservableCollection<RadialColorPickerItem>),
            typeof(RadialColorPicker),
            new PropertyMetadata(null, OnItemsChanged));
        /// <summary>
        /// Detaches the old collection and attaches the new one. Detaching clears each item's
        /// ParentMenu and unsubscribes from the collection. Attaching points each item at this
        /// picker and subscribes, so later Add or Remove calls keep ParentMenu correct. Without the
        /// unsubscribe, a replaced collection would keep reparenting items into this picker.
        /// </summary>
        private static void OnItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var senderMenu = d as RadialColorPicker;
            if (e.OldValue != null)
            {
                var oldItems = e.OldValue as ObservableCollection<RadialColorPickerItem>;
                foreach (var item in oldItems)
                {
                    item.ParentMenu = null;
                }
                oldItems.CollectionChanged -= senderMenu.OnItemsCollectionChanged;
            }
            if (e.NewValue != null)
            {
                var newItems = e.NewValue as ObservableCollection<RadialColorPickerItem>;
                foreach (var item in newItems)
                {
                    item.ParentMenu = senderMenu;
                }
                newItems.CollectionChanged += senderMenu.OnItemsCollectionChanged;
            }
        }
        /// <summary>
        /// Handles incremental edits of the primary collection. Removed or replaced items lose
        /// their ParentMenu and added ones gain this picker, mirroring what OnItemsChanged does for
        /// a whole collection.
        /// </summary>
        private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    (item as RadialColorPickerItem).ParentMenu = null;
                }
            }
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    (item as RadialColorPickerItem).ParentMenu = this;
                }
            }
        }

        #endregion

        #region Constants
        /// <summary>
        /// Name of the template part looked up in OnApplyTemplate.
        /// </summary>
        private const string SecondaryColorItemsName = "SecondaryColorItems";


        /// <summary>
        /// Public so templates and callers can refer to the same visual state group and state names
        /// that UpdateVisualState uses.
        /// </summary>
        public const string GroupPicker = "PickerStates";
        public const string StatePrimary = "Primary";
        public const string StateSecondary = "Secondary";
        #endregion

        #region Variables

        /// <summary>
        /// Tracks which ring is active. The field starts at its default, Primary, because that is
        /// the first enum member.
        /// </summary>
        private enum State { Primary, Secondary }
        private State state;
        /// <summary>
        /// The primary item whose shades are on screen. It is set only by GoToSecondaryState and
        /// reset to null by GoToPrimaryState. Code that reads primaryItem.ColorItems therefore runs
        /// only while the state is Secondary.
        /// </summary>
        private RadialColorPickerItem primaryItem;


        /// <summary>
        /// Stays null if the template has no matching part. In that case entering the secondary
        /// state still changes state and visuals, but no shades are bound for display.
        /// </summary>
        private ItemsControl secondaryColorItems;

        #endregion

        #region Constructors

        /// <summary>
        /// SetDefaultScheme assigns ColorItems, which runs OnItemsChanged. The default items
        /// therefore get this picker as ParentMenu before any template is applied.
        /// </summary>
        public RadialColorPicker()
        {
            this.DefaultStyleKey = typeof(RadialColorPicker);
            SetDefaultScheme();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Undoes what GoToSecondaryState did. It clears ParentMenu on the shades of the item that
        /// was open, drops primaryItem and refreshes the visuals. The ItemsSource of the secondary
        /// ItemsControl is left as it was.
        /// </summary>
        private void GoToPrimaryState(bool useTransition = true)
        {
            state = State.Primary;
            if (primaryItem != null)
            {
                if (primaryItem.ColorItems != null)
                {
                    foreach (var item in primaryItem.ColorItems)
                    {
                        if (item.ParentMenu != null)
                        {
                            item.ParentMenu = null;
                        }
                    }
                }
                primaryItem = null;
            }
            UpdateVisualState(null, useTransition);
        }
        /// <summary>
        /// The item must be non-null, since its ColorItems are read at once and later lookups
        /// dereference primaryItem. OnPointerPressed only calls this after finding a primary item.
        /// If the item has no shades, the state still becomes Secondary, but nothing is bound.
        /// </summary>
        private void GoToSecondaryState(RadialColorPickerItem item, bool useTransition = true)
        {
            state = State.Secondary;
            primaryItem = item;
            if (secondaryColorItems != null && item.ColorItems != null)
            {
                secondaryColorItems.ItemsSource = item.ColorItems;
                foreach (var color in item.ColorItems)
                {
                    if (color.ParentMenu != this)
                    {
                        color.ParentMenu = this;
                    }
                }
            }
            UpdateVisualState(null, useTransition);
        }

        /// <summary>
        /// In the secondary state a back action returns to the primary ring and the menu stays
        /// open. The base back behaviour runs only from the primary ring.
        /// </summary>
        protected override void GoToBack()
        {
            if (state == State.Secondary)
            {
                GoToPrimaryState();
                return;
            }
            base.GoToBack();
        }

        /// <summary>
        /// Runs after the base so the base template parts are resolved first. The cast yields null
        /// when the part is missing or of another type.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            secondaryColorItems = GetTemplateChild(SecondaryColorItemsName) as ItemsControl;
        }

        /// <summary>
        /// Chooses the lookup by state, so the same area index means a base color on the primary
        /// ring and a shade on the secondary ring. A tooltip tinted with the item's own brush is
        /// shown unless the pointer is over the Body placement.
        /// </summary>
        protected override void OnPointerMove(RadialArea area)
        {
            base.OnPointerMove(area);
            var item = state == State.Primary ? GetColorItem(area.Index) : GetSecondaryColorItem(area.Index);
            if (item != null && area.Placement != RadialAreaPlacement.Body)
            {
                SetToolTip(item.ToolTip, item.Foreground);
            }
        }

        /// <summary>
        /// On the primary ring, Body commits the base color and Ring drills into its shades. On the
        /// secondary ring, Body and Ring both commit a shade. Other placements and unmatched
        /// indexes do nothing.
        /// </summary>
        protected override void OnPointerPressed(RadialArea area)
        {
            base.OnPointerPressed(area);
            switch (state)
            {
                default:
                    return;
                case State.Primary:
                    var primary = GetColorItem(area.Index);
                    if (primary != null)
                    {
                        switch (area.Placement)
                        {
                            default:
                                return;
                            case RadialAreaPlacement.Body:
                                // Picks the base color directly and stays on the primary ring.
                                Color = ColorHelper.GetColorFromBrush(primary.Foreground);
                                return;
                            case RadialAreaPlacement.Ring:
                                GoToSecondaryState(primary);
                                return;
                        }
                    }
                    break;
                case State.Secondary:
                    var colorItem = GetSecondaryColorItem(area.Index);
                    if (colorItem != null)
                    {
                        switch (area.Placement)
                        {
                            case RadialAreaPlacement.Body:
                            case RadialAreaPlacement.Ring:
                                Brush foreground;
                                // Assigns the same Brush instance to both the primary item and the
                                // local, so the primary ring then shows the chosen shade. For
                                // example, pressing the ring of the default Orange item (Index 6)
                                // and then shade Index 6 makes the primary item Gold, with the
                                // Gold tooltip. Color is set to the matching value, and the picker
                                // stays in the secondary state.
                                primaryItem.Foreground = foreground = colorItem.Foreground;
                                Color = ColorHelper.GetColorFromBrush(foreground);
                                primaryItem.ToolTip = colorItem.ToolTip;
                                return;
                            default:
                                return;
                        }

                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the first primary item whose Index equals the area index, or null when none
        /// does. Areas with no item are therefore ignored by the pointer handlers.
        /// </summary>
        private RadialColorPickerItem GetColorItem(int index)
        {
            return ColorItems.FirstOrDefault(item => item.Index == index);
        }
        /// <summary>
        /// Reads primaryItem, so callers use it only in the secondary state, where
        /// GoToSecondaryState has set that field.
        /// </summary>
        private RadialColorPickerItem GetSecondaryColorItem(int index)
        {
            return primaryItem.ColorItems == null ? null : primaryItem.ColorItems.FirstOrDefault(item => item.Index == index);
        }

        /// <summary>
        /// Every open starts on the primary ring without transitions, so reopening never shows the
        /// shades left over from a previous session.
        /// </summary>
        public override void Open(MenuToggleMode mode = MenuToggleMode.Root)
        {
            base.Open(mode);
            GoToPrimaryState(false);
        }

        /// <summary>
        /// Updates the hover indicator, the enabled or back indicator, the picker state group and
        /// then the item states for the active ring. The back look is also used in the secondary
        /// state, because GoToBack then leads to the primary ring rather than out of the menu.
        /// </summary>
        protected override void UpdateVisualState(RadialArea area = null, bool useTransition = true)
        {
            // Always animates the hover indicator, whatever useTransition says.
            VisualStateManager.GoToState(this, IsIndicatorHover ? StateIndicatorHoverActive : StateIndicatorHoverNone, true);
            var hasParent = ParentMenu != null || state == State.Secondary;
            if (!IsEnabled)
            {
                VisualStateManager.GoToState(this, hasParent ? StateIndicatorBackDisabled : StateIndicatorDisabled, useTransition);
            }
            else
            {
                VisualStateManager.GoToState(this, hasParent ? StateIndicatorBack : StateIndicatorNormal, useTransition);
            }
            VisualStateManager.GoToState(this, state == State.Primary ? StatePrimary : StateSecondary, useTransition);
            switch (state)
            {
                default:
                    return;
                case State.Primary:
                    // The predicate is true only for primary items that have at least one shade,
                    // and it is passed to the base item-state update for the primary ring.
                    UpdateItemsVisualStates(ColorItems,
                        item => (item as RadialColorPickerItem).ColorItems != null && (item as RadialColorPickerItem).ColorItems.Count > 0, area, useTransition, false);
                    break;
                case State.Secondary:
                    // While the shades are shown, every primary item is forced into Unhover and
                    // OnlyBody.
                    foreach (var item in ColorItems)
                    {
                        VisualStateManager.GoToState(item, "Unhover", useTransition);
                        VisualStateManager.GoToState(item, "OnlyBody", useTransition);
                    }
                    if (primaryItem.ColorItems != null)
                    {
                        // The shades go through the same base update with a predicate that is
                        // always false and the final flag set to true. Each shade is then set to
                        // None.
                        UpdateItemsVisualStates(primaryItem.ColorItems, item => false, area, useTransition, true);
                        foreach (var item in primaryItem.ColorItems)
                        {
                            VisualStateManager.GoToState(item, "None", useTransition);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds five one-item collections and places their first items on the primary ring at
        /// Indexes 6, 7, 0, 1 and 2. Indexes 3 to 5 have no item, so GetColorItem returns null
        /// there and presses on those areas are ignored. Each base color carries eight shades
        /// indexed 0 to 7, matching the areas of the secondary ring.
        /// </summary>
        void SetDefaultScheme()
        {
            var color1 = new ObservableCollection<RadialColorPickerItem>
            {
                new RadialColorPickerItem
                {
                    Index = 6,
                    Foreground = ColorHelper.GetBrushFromName("#F6901E"),
                    ToolTip = "Orange",
                    ColorItems = new ObservableCollection<RadialColorPickerItem>
                {
                    new RadialColorPickerItem { Index = 0, Foreground = ColorHelper.GetBrushFromName("#FFEB9C"), ToolTip = "Light Yellow" },
                    new RadialColorPickerItem { Index = 1, Foreground = ColorHelper.GetBrushFromName("#FFFF00"), ToolTip = "Yellow" },
                    new RadialColorPickerItem { Index = 2, Foreground = ColorHelper.GetBrushFromName("#AC4D25"), ToolTip = "Brown" },
                    new RadialColorPickerItem { Index = 3, Foreground = ColorHelper.GetBrushFromName("#D16227"), ToolTip = "Orange" },
                    new RadialColorPickerItem { Index = 4, Foreground = ColorHelper.GetBrushFromName("#EB7C23"), ToolTip = "Orange" },
                    new RadialColorPickerItem { Index = 5, Foreground = ColorHelper.GetBrushFromName("#F6901E"), ToolTip = "Orange" },
                    new RadialColorPickerItem { Index = 6, Foreground = ColorHelper.GetBrushFromName("#FFC000"), ToolTip = "Gold" },
                    new RadialColorPickerItem { Index = 7, Foreground = ColorHelper.GetBrushFromName("#FFD55F"), ToolTip = "Light Yellow" }
                }}};
            var color2 = new ObservableCollection<RadialColorPickerItem>
            {
                new RadialColorPickerItem
                {
                    Index = 7,
                    Foreground = ColorHelper.GetBrushFromName("#C00000"),
                    ToolTip = "Dark Red",
                    ColorItems = new ObservableCollection<RadialColorPickerItem>
                    {
                        new RadialColorPickerItem { Index = 0, Foreground = ColorHelper.GetBrushFromName("#E8158D"), ToolTip = "Pink" },
                        new RadialColorPickerItem { Index = 1, Foreground = ColorHelper.GetBrushFromName("#FF00FF"), ToolTip = "Purple" },
                        new RadialColorPickerItem { Index = 2, Foreground = ColorHelper.GetBrushFromName("#630331"), ToolTip = "Plum" },
                        new RadialColorPickerItem { Index = 3, Foreground = ColorHelper.GetBrushFromName("#800000"), ToolTip = "Dark Red" },
                        new RadialColorPickerItem { Index = 4, Foreground = ColorHelper.GetBrushFromName("#C00000"), ToolTip = "Dark Red" },
                        new RadialColorPickerItem { Index = 5, Foreground = ColorHelper.GetBrushFromName("#FF0000"), ToolTip = "Red" },
                        new RadialColorPickerItem { Index = 6, Foreground = ColorHelper.GetBrushFromName("#F6A2A4"), ToolTip = "Rose" },
                        new RadialColorPickerItem { Index = 7, Foreground = ColorHelper.GetBrushFromName("#FFC7CE"), ToolTip = "Rose" }
                    }}};
            var color3 = new ObservableCollection<RadialColorPickerItem>
            {
                new RadialColorPickerItem
                {
                    Index = 0,
                    Foreground = ColorHelper.GetBrushFromName("#008000"),
                    ToolTip = "Dark Green",
                    ColorItems = new ObservableCollection<RadialColorPickerItem>
                {
                    new RadialColorPickerItem { Index = 0, Foreground = ColorHelper.GetBrushFromName("#C6EFCE"), ToolTip = "Light Green" },
                    new RadialColorPickerItem { Index = 1, Foreground = ColorHelper.GetBrushFromName("#00FF00"), ToolTip = "Green" },
                    new RadialColorPickerItem { Index = 2, Foreground = ColorHelper.GetBrushFromName("#1D421E"), ToolTip = "Dark Green" },
                    new RadialColorPickerItem { Index = 3, Foreground = ColorHelper.GetBrushFromName("#1D5A2D"), ToolTip = "Dark Green" },
                    new RadialColorPickerItem { Index = 4, Foreground = ColorHelper.GetBrushFromName("#1D5A2D"), ToolTip = "Dark Green" },
                    new RadialColorPickerItem { Index = 5, Foreground = ColorHelper.GetBrushFromName("#008000"), ToolTip = "Dark Green" },
                    new RadialColorPickerItem { Index = 6, Foreground = ColorHelper.GetBrushFromName("#00B050"), ToolTip = "Dark Green" },
                    new RadialColorPickerItem { Index = 7, Foreground = ColorHelper.GetBrushFromName("#92D050"), ToolTip = "Lime" }
                }}};
            var color4 = new ObservableCollection<RadialColorPickerItem>
            {
                new RadialColorPickerItem
                {
                    Index = 1,
                    Foreground = ColorHelper.GetBrushFromName("#002060"),
                    ToolTip = "Dark Blue",
                    ColorItems = new ObservableCollection<RadialColorPickerItem>
                {
                    new RadialColorPickerItem { Index = 0, Foreground = ColorHelper.GetBrushFromName("#0070C0"), ToolTip = "Dark Blue" },
                    new RadialColorPickerItem { Index = 1, Foreground = ColorHelper.GetBrushFromName("#00B0F0"), ToolTip = "Turquoise" },
                    new RadialColorPickerItem { Index = 2, Foreground = ColorHelper.GetBrushFromName("#00FFFF"), ToolTip = "Aqua" },
                    new RadialColorPickerItem { Index = 3, Foreground = ColorHelper.GetBrushFromName("#C5F7FF"), ToolTip = "SkyBlue" },
                    new RadialColorPickerItem { Index = 4, Foreground = ColorHelper.GetBrushFromName("#7030A0"), ToolTip = "Purple" },
                    new RadialColorPickerItem { Index = 5, Foreground = ColorHelper.GetBrushFromName("#800080"), ToolTip = "Dark Purple" },
                    new RadialColorPickerItem { Index = 6, Foreground = ColorHelper.GetBrushFromName("#002060"), ToolTip = "Dark Blue" },
                    new RadialColorPickerItem { Index = 7, Foreground = ColorHelper.GetBrushFromName("#0000FF"), ToolTip = "Blue" },
             }}};
            var color5 = new ObservableCollection<RadialColorPickerItem>
            {
                new RadialColorPickerItem
                {
                    Index = 2,
                    Foreground = ColorHelper.GetBrushFromName("#000000"),
                    ToolTip = "Black",
                    ColorItems = new ObservableCollection<RadialColorPickerItem>
                {
                    new RadialColorPickerItem { Index = 0, Foreground = ColorHelper.GetBrushFromName("#323232"), ToolTip = "Gray-80%" },
                    new RadialColorPickerItem { Index = 1, Foreground = ColorHelper.GetBrushFromName("#646464"), ToolTip = "Gray-80%" },
                    new RadialColorPickerItem { Index = 2, Foreground = ColorHelper.GetBrushFromName("#969696"), ToolTip = "Gray-50%" },
                    new RadialColorPickerItem { Index = 3, Foreground = ColorHelper.GetBrushFromName("#B9B9B9"), ToolTip = "Gray-25%" },
                    new RadialColorPickerItem { Index = 4, Foreground = ColorHelper.GetBrushFromName("#D7D7D7"), ToolTip = "Gray-25%" },
                    new RadialColorPickerItem { Index = 5, Foreground = ColorHelper.GetBrushFromName("#F0F0F0"), ToolTip = "Gray-25%" },
                    new RadialColorPickerItem { Index = 6, Foreground = ColorHelper.GetBrushFromName("#FFFFFF"), ToolTip = "White" },
                    new RadialColorPickerItem { Index = 7, Foreground = ColorHelper.GetBrushFromName("#000000"), ToolTip = "Black" },
             }}};
            
            // The order in this list does not matter for placement, since each item's Index
            // decides its area. The assignment runs OnItemsChanged, which sets ParentMenu on all
            // five items and subscribes to the collection.
            ColorItems = new ObservableCollection<RadialColorPickerItem>
            {
                color1[0],
                color2[0],
                color3[0],
                color4[0],
                color5[0]
            };
        }

        #endregion
    }
}
