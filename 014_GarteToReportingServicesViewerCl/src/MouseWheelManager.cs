#if SILVERLIGHT
using GarteTo.ReportingServices.Viewer.Client.Utils;

namespace GarteTo.ReportingServices.Viewer.Client
#else
using GarteTo.ReportingServices.Viewer.WPF.Utils;

namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
	using System.Windows;
	using System.Windows.Input;
	using System.Windows.Media;

	/// <summary>Represents mouse wheel event manager.</summary>
	public class MouseWheelManager
	{
		/// <summary>The root visual.</summary>
		private readonly UIElement _rootVisual;

		/// <summary>Initializes a new instance of the MouseWheelManager class.</summary>
		/// <param name="rootVisual">Instance of <c>UIElement</c>. The rool element from which the mouse wheel events will be redirected for tools.</param>
		/// <exception cref="System.ArgumentNullException">Thrown when <c>rootVisual</c> is null.</exception>
		public MouseWheelManager(UIElement rootVisual)
		{
			// Throws at once rather than failing later inside the event handler.
			if (rootVisual == null)
				throw new System.ArgumentNullException("rootVisual");

			_rootVisual = rootVisual;
			// The handler is attached for the lifetime of this manager. Nothing here detaches it.
			_rootVisual.MouseWheel += new MouseWheelEventHandler(HandleMouseWheel);
		}

		/// <summary>Handles mouse wheel trans event</summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void HandleMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
		{
			// In MSDN docs, this is documented that the value returned
			// for e.Delta is typically -120 or 120, and always occurs
			// in multiples of 120. It is also pointed out that these values
			// are device independent. I wonder if this is where the "device independent
			// pixels" that WPF uses comes from...

			double deltaClicks = e.Delta / 120.0;

			// Floating-point division: a Delta of 240 gives 2, and 60 or -60 gives 0.5 or -0.5.
			// Only a zero delta is dropped, and the original event is then left unhandled.
			if (deltaClicks != 0 && sender is UIElement)
			{
				Point pos = e.GetPosition((UIElement)sender);
				MouseWheelEventArgs wheelArgs = new MouseWheelEventArgs(
					deltaClicks, pos);
				SendToListener(wheelArgs);

				// Now that we've used e.Delta to produce our own event, we must
				// mark the original as handled, so that scrollviewers and other
				// items don't try to respond as well
				e.Handled = wheelArgs.Handled;
			}
		}

		/// <summary>Sends event to listener.</summary>
		/// <param name="wheelArgs">Instance of <c>MouseWheelEventArgs</c></param>
		private void SendToListener(MouseWheelEventArgs wheelArgs)
		{
			// Hit-tested elements come topmost first, so the innermost listener is offered the
			// event before its ancestors.
#if SILVERLIGHT
			var elems = VisualTreeHelperUtils.FindElementsInHostCoordinates(wheelArgs.Location, _rootVisual);
#else
			var elems = VisualTreeHelperUtils.HitTestTree(_rootVisual, wheelArgs.Location);
#endif
			foreach (UIElement elem in elems)
			{
				if (elem is IMouseWheelListener)
				{
					((IMouseWheelListener)elem).OnMouseWheel(wheelArgs);

					// Stops at the first listener that sets Handled. Listeners further down never
					// see the event.
					if (wheelArgs.Handled)
						break;
				}
			}
		}
	}
}
