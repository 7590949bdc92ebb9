/*
 * Attaches a RadialMenu to any FrameworkElement through an attached property and shows it in a
 * Popup near where the user presses. Setting the property hooks PointerPressed. A press maps the
 * pointer into the element's local space, picks a nearby point that keeps the menu host inside the
 * element, and maps it back before showing. Popups live in a static dictionary keyed by menu, so a
 * menu has at most one cached popup: showing it again hides the old one first, and closing or
 * losing focus removes the entry.
 */
using System;
using System.Collections.Generic;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Input;

namespace GarteTo.Controls
{
    public class RadialMenuService : DependencyObject
    {
        private static readonly Size hostCenterSize = new Size(46, 46);
        private static readonly Point hostCenterOffset = new Point(116, 156);
        /// <summary>
        /// Distance from the press point to the chosen show point, before direction and scaling.
        /// </summary>
        private static readonly Point performPointerOffset = new Point(40, 20);

        public static readonly DependencyProperty RadialMenuProperty =
            DependencyProperty.RegisterAttached(
            "RadialMenu",
            typeof(RadialMenu),
            typeof(RadialMenuService),
            new PropertyMetadata(null, OnRadialMenuChanged));
        /// <summary>
        /// Shared by every element; an entry stays until HideMenu removes it.
        /// </summary>
        private static readonly Dictionary<object, Popup> popupCache = new Dictionary<object, Popup>();

        public static void SetRadialMenu(FrameworkElement element, RadialMenu value)
        {
            element.SetValue(RadialMenuProperty, value);
        }

        public static RadialMenu GetRadialMenu(FrameworkElement element)
        {
            return (RadialMenu)element.GetValue(RadialMenuProperty);
        }

        /// <summary>
        /// When one menu replaces another, the remove-then-add keeps a single subscription; the
        /// handler reads the current menu at press time.
        /// </summary>
        private static void OnRadialMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var frameworkElement = d as FrameworkElement;
            if (frameworkElement != null)
            {
                var oldValue = e.OldValue as RadialMenu;
                var newValue = e.NewValue as RadialMenu;

                if (oldValue != null)
                {
                    frameworkElement.PointerPressed -= OnElementPointerPressed;
                }

                if (newValue != null)
                {
                    frameworkElement.PointerPressed += OnElementPointerPressed;
                }
            }
        }

        private static void OnElementPointerPressed(object sender, PointerRoutedEventArgs e)
        {
            var element = sender as FrameworkElement;
            var rootMenu = GetRadialMenu(element);
            if (element != null && rootMenu != null)
            {
                // Define transforms and inverse transform from element to application
                var transform = element.TransformToVisual(null);
                var inverseTransform = transform.Inverse;

                // Get the point of the element that clicked by the user.
                var applicationPotint = e.GetCurrentPoint(null).Position;

                // Transform the application point to local.
                var localPoint = inverseTransform.TransformPoint(applicationPotint);
                var perfromPoint = GetPerformPoint(localPoint, new Size(element.ActualWidth, element.ActualHeight)); 

                // Transform the local point back to application.
                var performApplicationPoint = transform.TransformPoint(perfromPoint);

                // Light dismiss is on, and the menu is not opened, so only its root host shows.
                ShowMenu(performApplicationPoint, rootMenu, true, false);
            }
        }

        /// <summary>
        /// Starts right and up, flips an axis whose offset would leave the element, then clamps.
        /// For size 200x200, local (50,100) gives (90,60); local (180,100) flips X because
        /// 220+46&gt;200 and gives (100,60).
        /// </summary>
        private static Point GetPerformPoint(Point localPoint, Size size)
        {
            var direction = new Point(1, -1);
            if (localPoint.X + direction.X * performPointerOffset.X < 0
                || localPoint.X + direction.X * performPointerOffset.X + hostCenterSize.Width > size.Width)
            {
                direction.X = -direction.X;
            }

            if (localPoint.Y + direction.Y * performPointerOffset.Y < 0
                || localPoint.Y + direction.Y * performPointerOffset.Y + hostCenterSize.Height > size.Height)
            {
                direction.Y = -direction.Y;
            }

            // A negative direction doubles the offset, so left or down moves go twice as far as
            // right or up ones.
            Func<double, double> scale = (w) => w == -1 ? -2 : w;
            var point = new Point(localPoint.X + scale(direction.X) * performPointerOffset.X,
                localPoint.Y + scale(direction.Y) * performPointerOffset.Y);
            
            point.X = MathHelper.Clamp(point.X, 0, size.Width - hostCenterSize.Width);
            point.Y = MathHelper.Clamp(point.Y, 0, size.Height - hostCenterSize.Height);

            return new Point(point.X, point.Y);
        }

        public static void ShowMenu(Point centerPosition, RadialMenu menu, bool isLightDismissEnabled = false, bool isOpen = false)
        {
            // The menu must be detached from an earlier popup before it can be the child of a new
            // one.
            if (popupCache.ContainsKey(menu))
            {
                HideMenu(menu);
            }

            Popup popup = new Popup
            {
                Child = menu,
                IsLightDismissEnabled = isLightDismissEnabled
            };

            // The identity check stops a stale popup's Closed from evicting the popup that
            // replaced it.
            popup.Closed += (sender, e) =>
            {
                Popup cached;
                if (popupCache.TryGetValue(menu, out cached) && cached == popup)
                {
                    HideMenu(menu);
                }
            };

            // Runs on every close, stale or current, returning the menu to its root closed state.
            popup.Closed += (sender, e) =>
            {
                menu.Close(MenuToggleMode.Root);
            };

            popup.LostFocus += OnPopupLostFocus;
            // Center (300,400) gives horizontal 300-116-23=161 and vertical 400-156-23=221.
            popup.VerticalOffset = centerPosition.Y - hostCenterOffset.Y - hostCenterSize.Height / 2;
            popup.HorizontalOffset = centerPosition.X - hostCenterOffset.X - hostCenterSize.Width / 2;
            popup.IsOpen = true;
            popupCache[menu] = popup;

            if (isOpen)
            {
                menu.Open(MenuToggleMode.Root);
            }
        }

        /// <summary>
        /// Setting IsOpen to false raises Closed, which runs both handlers above.
        /// </summary>
        private static void OnPopupLostFocus(object sender, RoutedEventArgs e)
        {
            var popup = (Popup)sender;
            popup.IsOpen = false;
        }

        /// <summary>
        /// Removes the entry before closing, so the Closed handler finds nothing and does not call
        /// back in; clearing Child frees the menu for reuse. Unknown menus are ignored.
        /// </summary>
        public static void HideMenu(RadialMenu rootMenu)
        {
            if (popupCache.ContainsKey(rootMenu))
            {
                var cachedPopup = popupCache[rootMenu];
                popupCache.Remove(rootMenu);
                cachedPopup.IsOpen = false;
                cachedPopup.Child = null;
            }
        }

        /// <summary>
        /// Changes only the menu's toggle state, not its popup; null is ignored.
        /// </summary>
        public static void OpenMenu(RadialMenu menu)
        {
            if (menu != null)
            {
                menu.Open(MenuToggleMode.Root);
            }
        }

        public static void CloseMenu(RadialMenu menu)
        {
            if (menu != null)
            {
                menu.Close(MenuToggleMode.Root);
            }
        }
    }
}
