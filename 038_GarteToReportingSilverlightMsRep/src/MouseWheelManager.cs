/*
 * Listens for MouseWheel on a root element and passes each non-zero wheel step on to the
 * IMouseWheelListener elements under the pointer, in hit-test order. Dispatch stops at the first
 * listener that marks the arguments handled, and that flag is copied back to the original event.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class MouseWheelManager
    {

        private readonly UIElement _rootVisual;


        public MouseWheelManager(UIElement rootVisual)
        {
            if (rootVisual == null)
            {
                throw new ArgumentNullException("rootVisual");
            }

            _rootVisual = rootVisual;
            // The handler stays attached for as long as the root element lives.
            _rootVisual.MouseWheel += _rootVisual_MouseWheel;
        }

        private void _rootVisual_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            // Delta is divided as a double, so 240 gives 2 and a fine step such as 60 gives 0.5;
            // only a zero delta is dropped below.
            double relativeDelta = e.Delta / 120.0;

            if (relativeDelta != 0)
            {
                if (sender is UIElement)
                {
                    // The position is taken relative to the element that raised the event and is
                    // also used for hit testing.
                    Point p = e.GetPosition((UIElement) sender);
                    var wheelArgs = new MouseWheelEventArgs(relativeDelta, p);

                    SendToListener(wheelArgs);

                    // Copying the flag back stops the original event from bubbling further once a
                    // listener has handled it.
                    e.Handled = wheelArgs.Handled;
                }
            }
        }

        private void SendToListener(MouseWheelEventArgs wheelArgs)
        {
            // Looks for hits only within the root element's subtree; elements under the point that
            // do not implement the interface are skipped.
            var hitsTests = VisualTreeHelper.FindElementsInHostCoordinates(wheelArgs.Location, _rootVisual);

            foreach (UIElement hitUiElement in hitsTests)
            {

                if (hitUiElement is IMouseWheelListener)
                {
                    var l = ((IMouseWheelListener) hitUiElement);
                    l.OnMouseWheel(wheelArgs);

                    if (wheelArgs.Handled)
                    {
                        break;
                    }
                }
            }
        }
    }
}
