using System;
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Markup;

namespace GarteTo.Controls
{
    /// <summary>
    /// A flat menu that shows one level at a time: the root level, then each submenu in its place,
    /// with a way back to the level it came from. PlainMenuService shows it in a popup or flyout.
    /// </summary>
    [ContentProperty(Name = "Root")]
    public class PlainMenu : ContentControl, IPlainHost
    {
        public static readonly DependencyProperty RootProperty =
            DependencyProperty.Register("Root", typeof(IPlainLayer), typeof(PlainMenu),
            new PropertyMetadata(null, OnRootPropertyChanged));

        /// <summary>
        /// Levels passed on the way to the one showing, the nearest last.
        /// </summary>
        private readonly Stack<IPlainLayer> backStack = new Stack<IPlainLayer>();

        public PlainMenu()
        {
            DefaultStyleKey = typeof(PlainMenu);
        }

        /// <summary>
        /// The top level of the menu.
        /// </summary>
        public IPlainLayer Root
        {
            get { return (IPlainLayer)GetValue(RootProperty); }
            set { SetValue(RootProperty, value); }
        }

        private static void OnRootPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var layer = e.NewValue as IPlainLayer;
            if (layer != null)
                layer.Host = (PlainMenu)d;
        }

        /// <summary>
        /// Gets whether the menu is open.
        /// </summary>
        public bool IsOpen { get; private set; }

        private IPlainLayer CurrentLayer
        {
            get { return Content as IPlainLayer; }
        }

        /// <summary>
        /// Opens the menu on its root level.
        /// </summary>
        public void Open(MenuToggleMode mode = MenuToggleMode.Root)
        {
            backStack.Clear();
            IsOpen = true;
            Content = Root;
            if (Root != null)
            {
                Root.Host = this;
                Root.Open(PlainMenuOpenMode.Root);
            }
        }

        /// <summary>
        /// Closes the level showing; a Root close ends the menu and its host hides it.
        /// </summary>
        public void Close(MenuToggleMode mode = MenuToggleMode.Root)
        {
            var layer = CurrentLayer;
            if (layer != null)
                layer.Close();
            if (mode == MenuToggleMode.Root)
            {
                IsOpen = false;
                backStack.Clear();
            }
            OnClosed(mode);
        }

        /// <summary>
        /// Occurs when a level of the menu or the whole menu is closed.
        /// </summary>
        public event EventHandler<MenuToggleModeEventArgs> Closed;

        private void OnClosed(MenuToggleMode mode)
        {
            var handler = Closed;
            if (handler != null)
                handler(this, new MenuToggleModeEventArgs { Mode = mode });
        }

        public void GoToSubmenu(IPlainLayer layer)
        {
            var current = CurrentLayer;
            if (current != null)
            {
                current.Close();
                backStack.Push(current);
            }
            layer.Host = this;
            Content = layer;
            layer.Open(PlainMenuOpenMode.Submenu);
        }

        /// <summary>
        /// Shows the level the current one was opened from; on the root level it closes the menu.
        /// </summary>
        public void GoToBack()
        {
            if (backStack.Count == 0)
            {
                Close(MenuToggleMode.Root);
                return;
            }
            var current = CurrentLayer;
            if (current != null)
                current.Close();
            var previous = backStack.Pop();
            Content = previous;
            previous.Open(PlainMenuOpenMode.Back);
        }
    }
}
