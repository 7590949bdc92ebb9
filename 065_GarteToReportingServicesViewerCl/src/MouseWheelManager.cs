/*
 * Turns mouse wheel events on a root element into notch-based events and offers them to the
 * elements under the pointer that implement IMouseWheelListener. The constructor subscribes to the
 * root's MouseWheel event, so forwarding starts as soon as the manager is created.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class MouseWheelManager
    {
        private readonly UIElement _rootVisual;

        public MouseWheelManager(UIElement rootVisual)
        {
            if (rootVisual == null)
                throw new ArgumentNullException("rootVisual");
            _rootVisual = rootVisual;
            _rootVisual.MouseWheel += _rootVisual_MouseWheel;
        }

        private void _rootVisual_MouseWheel( object sender, System.Windows.Input.MouseWheelEventArgs e )
        {
            // Counts notches of 120 as a double, so 240 gives 2 and 60 gives 0.5; only a zero
            // count is not forwarded.
            var delta = e.Delta/120.0;
            if (delta != 0 && sender is UIElement)
            {
                var point = e.GetPosition(sender as UIElement);
                var args = new MouseWheelEventArgs(delta, point);
                SendToListener(args);
                // The original event is marked handled only if a listener handled the forwarded
                // arguments.
                e.Handled = args.Handled;
            }
        }

        private void SendToListener( MouseWheelEventArgs wheelArgs )
        {
            // Hit-tests the pointer position within the root's subtree. Listeners are called in
            // the returned order, and the first one that sets Handled stops the rest.
            var results = VisualTreeHelper.FindElementsInHostCoordinates(wheelArgs.Location, _rootVisual);
            foreach (var result in results)
            {
                if (result is IMouseWheelListener)
                {
                    ((IMouseWheelListener) result).OnMouseWheel(wheelArgs);
                    if (wheelArgs.Handled)
                        break;
                }
            }
        }
    }
}
