/*
 * Listens to MouseWheel on the root visual and converts each wheel delta to notches. It wraps the
 * notches with the pointer position in this namespace's MouseWheelEventArgs. That object goes to
 * elements under the pointer that implement IMouseWheelListener, in the order
 * FindElementsInHostCoordinates returns them. Delivery stops at the first listener that sets
 * Handled, and that flag is copied back to the original event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GarteTo.Reporting.Silverlight.Client.Utils;

namespace GarteTo.Reporting.Silverlight.Client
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

		private void _rootVisual_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
		{
			// Division by 120 per notch: 240 gives 2, and a fine step such as 60 gives 0.5.
			double delta = e.Delta/120.0;
			// A zero delta is ignored; the position is taken relative to the sender, which is the
			// root visual this handler is attached to.
			if (delta != 0 && sender is UIElement)
			{
				Point point = e.GetPosition((UIElement)sender);
				var wheelArgs = new MouseWheelEventArgs(delta, point);
				SendToListener(wheelArgs);
				// The platform event is marked handled only if a listener handled the wrapped one.
				e.Handled = wheelArgs.Handled;
			}
		}

		private void SendToListener(MouseWheelEventArgs wheelArgs)
		{
			var elementsInHostCoordinates = VisualTreeHelperUtils.FindElementsInHostCoordinates(wheelArgs.Location, _rootVisual);
			foreach (var element in elementsInHostCoordinates)
			{
				if (element is IMouseWheelListener)
				{
					((IMouseWheelListener)element).OnMouseWheel(wheelArgs);
					if (wheelArgs.Handled)
						break;
				}
			}
		}
	}

}
