/*
 * Base for input tools bound to one ViewManager. Subclasses implement the mouse, key and wheel
 * handlers. The shared UpdateCursorLayer chooses between a system cursor and a bitmap cursor drawn
 * by the CursorLayer service.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public abstract partial class Tool
    {
        private readonly ViewManager viewManager;

        public abstract void MouseDown(MouseEventArgs args);
        public abstract void MouseUp(MouseEventArgs args);
        public abstract void MouseMove(MouseEventArgs args);
        public abstract void KeyDown(KeyEventArgs args);
        public abstract void KeyUp(KeyEventArgs args);
        public abstract void MouseWheel(double delta);

        protected Tool(ViewManager manager)
        {
            viewManager = manager;
        }

        public ViewManager ViewManager
        {
            get
            {
                return viewManager;
            }
        }

        public virtual void UpdateCursor()
        {
        }

        public void UpdateCursorLayer(string resourceName, double centerX, double centerY)
        {
            if (ViewManager != null)
            {
                var cursorLayer = ViewManager.GetService<CursorLayer>();
                if (cursorLayer != null)
                {
                    // When custom cursors are off and HasSystemCursor is true, the cursor is set
                    // on the layer's parent, which must be a FrameworkElement. Otherwise the named
                    // image is handed to the layer with the given hotspot.
                    if (!cursorLayer.CustomCursorsUsing && HasSystemCursor())
                    {
                        ((FrameworkElement)cursorLayer.Parent).Cursor = GetSystemCursor();
                    }
                    else
                    {
                        cursorLayer.SetCursor(GetIcon(resourceName), centerX, centerY);
                    }
                }
            }
        }

        public void UpdateCursorLayer(string resourceName)
        {
            // The one-argument overload passes 0.5 for both hotspot coordinates.
            UpdateCursorLayer(resourceName, 0.5, 0.5);
        }

        protected virtual void UpdateCursorLayer()
        {
            UpdateCursorLayer(GetIconResourceName());
        }

        protected BitmapImage GetIcon(string resourceName)
        {
            // Builds a new BitmapImage from the name, taken as a relative URI, on every call;
            // nothing is cached.
            return new BitmapImage(new Uri(resourceName, UriKind.Relative));
        }
    }
}
