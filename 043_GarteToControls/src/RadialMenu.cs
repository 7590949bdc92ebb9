/*
 * Radial menu whose RadialItem children sit in an observable Items collection, written directly as
 * XAML content. Whenever the collection is replaced or changes, each item's ParentMenu is kept
 * pointing at the menu that owns it. Pointer events from the base class, which carry a RadialArea
 * (item index and placement: center, body, ring or outer), drive item visual states, a tooltip,
 * submenu navigation and item presses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation.Peers;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using System.Collections.ObjectModel;
using Windows.Foundation;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Markup;

namespace GarteTo.Controls
{
    [ContentProperty(Name = "Items")]
    public class RadialMenu : RadialMenuBase
    {
        /// <summary>
        /// Passed in place of a null area so that UpdateItemsVisualStates always has an index and
        /// placement to compare against.
        /// </summary>
        private readonly RadialArea fakeArea = RadialArea.CreateFakeArea();

        #region Dependency Properties

        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register("Items", typeof(ObservableCollection<RadialItem>), typeof(RadialMenu), new PropertyMetadata(null, OnItemsChanged));

        public ObservableCollection<RadialItem> Items
        {
            get { return (ObservableCollection<RadialItem>)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        /// <summary>
        /// Clears ParentMenu on every item of the old collection and stops listening to it, then
        /// adopts the new collection's items and subscribes to its changes, so only the current
        /// collection updates this menu.
        /// </summary>
        static void OnItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var menu = d as RadialMenu;
            if (e.OldValue != null)
            {
                var items = e.OldValue as ObservableCollection<RadialItem>;
                foreach (var item in items)
                {
                    item.ParentMenu = null;
                }
                items.CollectionChanged -= menu.OnItemsCollectionChanged;
            }
            if (e.NewValue != null)
            {
                var items = e.NewValue as ObservableCollection<RadialItem>;
                foreach (var item in items)
                {
                    item.ParentMenu = menu;
                }
                items.CollectionChanged += menu.OnItemsCollectionChanged;
            }
        }

        /// <summary>
        /// Keeps ParentMenu in step with items added or removed after the collection was assigned.
        /// </summary>
        void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (var oldItem in e.OldItems)
                {
                    (oldItem as RadialItem).ParentMenu = null;
                }
            }
            if (e.NewItems != null)
            {
                foreach (var newItem in e.NewItems)
                {
                    (newItem as RadialItem).ParentMenu = this;
                }
            }
        }

        #endregion

        public RadialMenu()
        {
            this.DefaultStyleKey = typeof(RadialMenu);
            Initialize();
        }

        private void Initialize()
        {
            // Assigning the collection runs OnItemsChanged, which subscribes to it before any
            // items are added.
            this.Items = new ObservableCollection<RadialItem>();

            // Sets the starting states without transition animations.
            this.UpdateVisualState(null, false);
        }

        protected override void OnPointerMove(RadialArea area)
        {
            base.OnPointerMove(area);
            this.UpdateVisualState(area);

            // The tooltip shows only over the body or ring of an existing item; it uses the item's
            // ToolTip and falls back to its Label.
            RadialItem hoverItem = this.GetItem(area.Index);
            if (hoverItem != null && area.Placement != RadialAreaPlacement.Center)
            {
                this.SetToolTip(hoverItem.ToolTip ?? hoverItem.Label, this.BodyBrush);
            }
            else
            {
                this.SetToolTip(null, null);
            }
        }

        /// <summary>
        /// Ring and Body placements are exclusive, so one press either opens a submenu or activates
        /// an item, never both.
        /// </summary>
        protected override void OnPointerPressed(RadialArea area)
        {
            base.OnPointerPressed(area);

            RadialItem pressItem = this.GetItem(area.Index);
            if (pressItem != null)
            {
                if (area.Placement == RadialAreaPlacement.Ring && pressItem.Submenu != null)
                {
                    this.GoToSubmenu(pressItem.Submenu);
                }
                // Disabled items ignore presses on their body; CloseOnClick closes the menu back
                // to its root.
                if (pressItem.IsEnabled && area.Placement == RadialAreaPlacement.Body)
                {
                    pressItem.Press();
                    if (pressItem.CloseOnClick)
                    {
                        this.Close(MenuToggleMode.Root);
                    }
                }
            }
        }

        protected override void OnPointerExited()
        {
            base.OnPointerExited();
            this.UpdateVisualState();
            this.SetToolTip(null, null);
        }

        #region Version 1.1 Features - Styles 

        /// <summary>
        /// Gets/Sets the RadialMenu Image
        /// </summary>
        public ImageSource Image
        {
            get { return (ImageSource)this.GetValue(RadialMenu.ImageProperty); }
            set { this.SetValue(RadialMenu.ImageProperty, value); }
        }

        /// <summary>
        /// Gets/Sets the RadialMenu Content
        /// </summary>
        public object Content
        {
            get { return this.GetValue(RadialMenu.ContentProperty); }
            set { this.SetValue(RadialMenu.ContentProperty, value); }
        }

        public static readonly DependencyProperty ImageProperty =
             DependencyProperty.Register("Image", typeof(ImageSource), typeof(RadialMenu), new PropertyMetadata(null));
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(RadialMenu), new PropertyMetadata(null));

        #endregion

        /// <summary>
        /// Matches on each item's Index rather than its position in the list; with duplicate
        /// indexes the first wins, and a null Items gives null.
        /// </summary>
        public RadialItem GetItem(int index)
        {
            return (this.Items == null) ? null : this.Items.FirstOrDefault(item => item.Index == index);
        }

        protected override void UpdateVisualState(RadialArea area = null, bool useTransition = true)
        {
            base.UpdateVisualState(area, useTransition);
            // Ring hover applies only to items that have a Submenu; the cast means every item in
            // Items is treated as a RadialItem.
            this.UpdateItemsVisualStates(this.Items, (RadialItemBase item) => (item as RadialItem).Submenu != null, area, useTransition);
        }

        /// <summary>
        /// Sets each item's state from the pointer area: items at other indexes, or at the center
        /// or outer placement, get Unhover; body gives HoverBody when the item is enabled; ring
        /// gives HoverRing when canRingHover allows it. With mapRingToBody, ring is handled like
        /// body.
        /// </summary>
        protected void UpdateItemsVisualStates(IEnumerable<RadialItemBase> items, Predicate<RadialItemBase> canRingHover, RadialArea area, bool useTransition, bool mapRingToBody = false)
        {
            if (items == null)
            {
                return;
            }
            if (area == null)
            {
                area = fakeArea;
            }

            foreach (RadialItemBase item in items)
            {
                if (item.Index != area.Index)
                {
                    VisualStateManager.GoToState(item, "Unhover", useTransition);
                }
                else
                {
                    switch (area.Placement)
                    {
                        case RadialAreaPlacement.Center:
                        case RadialAreaPlacement.Outer:
                            VisualStateManager.GoToState(item, "Unhover", useTransition);
                            break;

                        case RadialAreaPlacement.Body:
                            VisualStateManager.GoToState(item, (item.IsEnabled) ? "HoverBody" : "Unhover", useTransition);
                            break;

                        case RadialAreaPlacement.Ring:
                            if (mapRingToBody)
                            {
                                VisualStateManager.GoToState(item, (item.IsEnabled) ? "HoverBody" : "Unhover", useTransition);
                            }
                            else
                            {
                                VisualStateManager.GoToState(item, canRingHover(item) ? "HoverRing" : "Unhover", useTransition);
                            }
                            break;
                    }
                }
                // Runs after the hover state is chosen so each item can apply its own states on
                // top.
                item.UpdateVisualState(useTransition);
            }
        }
    }
}
