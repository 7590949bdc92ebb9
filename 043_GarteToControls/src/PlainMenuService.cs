/*
 * Lets XAML attach a PlainMenu to an element so that it opens on Click (ClickPlainMenu, which only
 * works on a ButtonBase) or on right-tap (ContextPlainMenu, which works on any FrameworkElement).
 * Both event handlers lead to the private ShowMenu. It hosts the menu either in a Popup placed at
 * the pointer, for Mouse placement when a point is known, or in a Flyout anchored to the element.
 * A static dictionary records the host of each shown root menu, so showing a menu first tears down
 * its old host. Host Closed events and the menu's own root Closed event both route back to
 * HideMenu.
 */
using System.Collections.Generic;
using Windows.Foundation;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

namespace GarteTo.Controls
{
    /// <summary>
    /// PlainMenu сервис.
    /// </summary>
    public class PlainMenuService : DependencyObject
    {
        /// <summary>
        /// DependencyProperty ClickPlainMenu.
        /// </summary>
        public static readonly DependencyProperty ClickPlainMenuProperty = DependencyProperty.RegisterAttached(
            "ClickPlainMenu",
            typeof(PlainMenu),
            typeof(PlainMenuService),
            new PropertyMetadata(default(PlainMenu), OnClickPlainMenuChanged));

        /// <summary>
        /// DependencyProperty ContextPlainMenu.
        /// </summary>
        public static readonly DependencyProperty ContextPlainMenuProperty = DependencyProperty.RegisterAttached(
            "ContextPlainMenu",
            typeof(PlainMenu),
            typeof(PlainMenuService),
            new PropertyMetadata(default(PlainMenu), OnContextPlainMenuChanged));

        /// <summary>
        /// DependencyProperty Placement.
        /// </summary>
        public static readonly DependencyProperty PlacementProperty = DependencyProperty.RegisterAttached(
            "Placement",
            typeof(PlacementMode),
            typeof(PlainMenuService),
            new PropertyMetadata(PlacementMode.Mouse));

        /// <summary>
        /// Maps each currently shown PlainMenu to the Popup or Flyout hosting it, so a menu has at
        /// most one host entry. It is static, so every element and every public ShowMenu/HideMenu
        /// call shares it, and an entry lives only from ShowMenu until HideMenu.
        /// </summary>
        private static readonly Dictionary<object, object> popupCache = new Dictionary<object, object>();

        /// <summary>
        /// Установить ClickPlainMenu.
        /// </summary>
        /// <param name="element">Элемент.</param>
        /// <param name="value">ClickPlainMenu.</param>
        public static void SetClickPlainMenu(FrameworkElement element, PlainMenu value)
        {
            element.SetValue(ClickPlainMenuProperty, value);
        }

        /// <summary>
        /// Получить ClickPlainMenu.
        /// </summary>
        /// <param name="element">Элемент.</param>
        /// <returns>ClickPlainMenu.</returns>
        public static PlainMenu GetClickPlainMenu(FrameworkElement element)
        {
            return (PlainMenu)element.GetValue(ClickPlainMenuProperty);
        }

        /// <summary>
        /// Установить ContextPlainMenu.
        /// </summary>
        /// <param name="element">Элемент.</param>
        /// <param name="value">ContextPlainMenu.</param>
        public static void SetContextPlainMenu(FrameworkElement element, PlainMenu value)
        {
            element.SetValue(ContextPlainMenuProperty, value);
        }

        /// <summary>
        /// Получить ContextPlainMenu.
        /// </summary>
        /// <param name="element">Элемент.</param>
        /// <returns>ContextPlainMenu.</returns>
        public static PlainMenu GetContextPlainMenu(FrameworkElement element)
        {
            return (PlainMenu)element.GetValue(ContextPlainMenuProperty);
        }

        /// <summary>
        /// Установить Placement.
        /// </summary>
        /// <param name="element">Элемент.</param>
        /// <param name="value">Placement.</param>
        public static void SetPlacement(UIElement element, PlacementMode value)
        {
            element.SetValue(PlacementProperty, value);
        }

        /// <summary>
        /// Получить Placement.
        /// </summary>
        /// <param name="element">Элемент</param>
        /// <returns>Placement</returns>
        public static PlacementMode GetPlacement(UIElement element)
        {
            return (PlacementMode)element.GetValue(PlacementProperty);
        }

        /// <summary>
        /// Only ButtonBase targets get a handler; on other elements the value is stored but nothing
        /// happens. The handler is removed when the old value is non-null and added when the new
        /// one is, so swapping one menu for another removes and then re-adds it, leaving a single
        /// subscription.
        /// </summary>
        private static void OnClickPlainMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as ButtonBase;
            if (element != null)
            {
                var oldPlainMenu = e.OldValue as PlainMenu;
                var newPlainMenu = e.NewValue as PlainMenu;
                if (oldPlainMenu != null)
                {
                    element.Click -= OnElementClick;
                }

                if (newPlainMenu != null)
                {
                    element.Click += OnElementClick;
                }
            }
        }

        /// <summary>
        /// Same subscribe pattern as the click variant, but for RightTapped on any
        /// FrameworkElement.
        /// </summary>
        private static void OnContextPlainMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as FrameworkElement;
            if (element != null)
            {
                var oldPlainMenu = e.OldValue as PlainMenu;
                var newPlainMenu = e.NewValue as PlainMenu;
                if (oldPlainMenu != null)
                {
                    element.RightTapped -= OnElementRightTapped;
                }

                if (newPlainMenu != null)
                {
                    element.RightTapped += OnElementRightTapped;
                }
            }
        }

        private static void OnElementClick(object sender, RoutedEventArgs e)
        {
            var element = sender as FrameworkElement;
            // The menu is read when the event fires, so changing the attached value needs no
            // resubscription.
            var menu = GetClickPlainMenu(element);
            // No position is passed, so a click always goes to the Flyout path, even with Mouse
            // placement.
            ShowMenu(element, menu, null);
        }

        private static void OnElementRightTapped(object sender, RightTappedRoutedEventArgs e)
        {
            var element = sender as FrameworkElement;
            var menu = GetContextPlainMenu(element);
            // GetPosition(null) gives the tap point relative to the window, which becomes the
            // Popup's top-left corner.
            ShowMenu(element, menu, e.GetPosition(null));
            // Marks the right-tap handled so it does not bubble to ancestors that may have their
            // own context menus.
            e.Handled = true;
        }

        /// <summary>
        /// Does nothing if the sender is not a FrameworkElement or has no menu attached. Menus
        /// opened from events always use light dismiss.
        /// </summary>
        private static void ShowMenu(FrameworkElement element, PlainMenu menu, Point? position)
        {
            if (element != null && menu != null)
            {
                var placement = GetPlacement(element);
                // Mouse with a point uses a Popup at that point; Mouse without a point, or any
                // other placement, uses the Flyout overload.
                if (placement == PlacementMode.Mouse && position.HasValue)
                {
                    ShowMenu(position.Value, menu, true);
                }
                else
                {
                    ShowMenu(element, placement, menu, true);
                }
            }
        }

        /// <summary>
        /// Показать меню
        /// </summary>
        /// <param name="topLeftPosition">Позиция левого верхнего угла меню в экранных координатах</param>
        /// <param name="menu">Меню</param>
        /// <param name="isLightDismissEnabled">True, если при клике вне меню закрыть меню</param>
        public static void ShowMenu(Point topLeftPosition, PlainMenu menu, bool isLightDismissEnabled = false)
        {
            // A menu that is already shown loses its old host first, because HideMenu clears the
            // Child or Content that would otherwise still hold it.
            if (popupCache.ContainsKey(menu))
            {
                HideMenu(menu);
            }

            var visibleBounds = Window.Current.Bounds;
            var visibleSize = new Size(visibleBounds.Width, Window.Current.Bounds.Height);
            // Measuring with infinite space yields the menu's natural size, which the clamping
            // below needs.
            menu.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            var desiredSize = menu.DesiredSize;
            // The bounds passed are 10 and window size minus menu size minus 10, which keeps a
            // 10-pixel margin; for example, a window 800 wide and a menu 200 wide give an upper X
            // bound of 590.
            topLeftPosition.X = MathHelper.Clamp(topLeftPosition.X, 10, visibleSize.Width - desiredSize.Width - 10);
            topLeftPosition.Y = MathHelper.Clamp(topLeftPosition.Y, 10, visibleSize.Height - desiredSize.Height - 10);

            var popup = new Popup
            {
                Child = menu,
                IsLightDismissEnabled = isLightDismissEnabled
            };

            // The Closed handler fires on light dismiss as well. Comparing the cache entry with
            // this popup stops a late Closed from an older host from hiding the menu after it has
            // been shown again.
            popup.Closed += (sender, e) =>
            {
                object current;
                if (popupCache.TryGetValue(menu, out current) && current == popup)
                {
                    HideMenu(menu);
                }
            };
            popup.VerticalOffset = topLeftPosition.Y;
            popup.HorizontalOffset = topLeftPosition.X;
            popup.IsOpen = true;
            popupCache[menu] = popup;
            // Routes the menu's own root close back to HideMenu, so closing from inside the menu
            // also removes the host.
            menu.Closed += OnMenuClosed;
            menu.Open(MenuToggleMode.Root);
        }

        /// <summary>
        /// Показать меню
        /// </summary>
        /// <param name="target">Объект, для которого показывается меню. Нужен для корректного позиционирования меню (при необходимости)</param>
        /// <param name="placement">Вариант позиционирования</param>
        /// <param name="menu">Меню</param>
        /// <param name="isLightDismissEnabled">True, если при клике вне меню закрыть меню</param>
        public static void ShowMenu(FrameworkElement target, PlacementMode placement, PlainMenu menu, bool isLightDismissEnabled = false)
        {
            // A flyout has no pointer position to use, so Mouse falls back to Bottom.
            if (placement == PlacementMode.Mouse)
            {
                placement = PlacementMode.Bottom;
            }

            if (popupCache.ContainsKey(menu))
            {
                HideMenu(menu);
            }

            var flyout = new Flyout
            {
                Content = menu,
                PlacementTarget = target,
                Placement = placement,
            };

            flyout.Popup.IsLightDismissEnabled = isLightDismissEnabled;
            // Uses the same stale-host guard as the Popup overload, comparing against this flyout
            // instance.
            flyout.Closed += (sender, o) =>
            {
                object current;
                if (popupCache.TryGetValue(menu, out current) && current == flyout)
                {
                    HideMenu(menu);
                }
            };
            flyout.IsOpen = true;
            popupCache[menu] = flyout;
            menu.Closed += OnMenuClosed;
            menu.Open(MenuToggleMode.Root);
        }

        /// <summary>
        /// Only a Root-mode close tears down the host; closes in other modes leave it open. The
        /// handler then unsubscribes, because ShowMenu subscribes again each time.
        /// </summary>
        private static void OnMenuClosed(object sender, MenuToggleModeEventArgs e)
        {
            if (e.Mode == MenuToggleMode.Root)
            {
                var menu = (PlainMenu)sender;
                HideMenu(menu);
                menu.Closed -= OnMenuClosed;
            }
        }

        /// <summary>
        /// Спрятать меню
        /// </summary>
        /// <param name="rootMenu">Корневое меню</param>
        public static void HideMenu(PlainMenu rootMenu)
        {
            // Unknown menus are ignored. Setting Child or Content to null detaches the menu so the
            // next ShowMenu can place it in a new host.
            if (popupCache.ContainsKey(rootMenu))
            {
                var popup = popupCache[rootMenu] as Popup;
                if (popup != null)
                {
                    popup.IsOpen = false;
                    popup.Child = null;
                }

                var flyout = popupCache[rootMenu] as Flyout;
                if (flyout != null)
                {
                    flyout.IsOpen = false;
                    flyout.Content = null;
                }

                popupCache.Remove(rootMenu);
            }
        }

        /// <summary>
        /// Открыть меню
        /// </summary>
        /// <param name="menu">Меню</param>
        public static void OpenMenu(PlainMenu menu)
        {
            // Opens the menu at root level without creating a host, so it is visible only if the
            // menu is already placed somewhere; null is ignored.
            menu?.Open(MenuToggleMode.Root);
        }

        /// <summary>
        /// Закрыть меню
        /// </summary>
        /// <param name="menu">Меню</param>
        public static void CloseMenu(PlainMenu menu)
        {
            // Closing at Root level raises the menu's Closed event, which OnMenuClosed turns into
            // HideMenu for menus opened through this service.
            menu?.Close(MenuToggleMode.Root);
        }
    }
}
