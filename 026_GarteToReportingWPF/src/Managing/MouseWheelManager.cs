/*
 * Turns WPF wheel events on one root element into notch-based events and offers them to the
 * elements under the pointer that implement IMouseWheelListener. The constructor subscribes to the
 * root's MouseWheel event. Each event is converted to notches and paired with the pointer position
 * relative to the sender. Listeners are then offered it in the order HitTestTree returns them,
 * until one sets Handled, and that result is copied back to the WPF event.
 */
using System;
using System.Windows;
using System.Windows.Input;
using GarteTo.Reporting.WPF.Utils;

namespace GarteTo.Reporting.WPF.Managing
{
	/// <summary>
	/// Wheel event carrying notches rather than raw WPF deltas, plus a Handled flag that
	/// stops propagation between listeners.
	/// </summary>
	class MouseWheelEventArgs : EventArgs
	{
		/// <summary>
		/// Location defaults to the point (0,0).
		/// </summary>
		public MouseWheelEventArgs (double delta)
			: this (delta, new Point ())
		{ }

		public MouseWheelEventArgs(double delta, Point location)
		{
			this.Delta = delta;
			this.Location = location;
		}

		public Point Location { get; private set; }
		public double Delta { get; private set; }
		public bool Handled { get; set; }
	}

	class MouseWheelManager
	{
		private readonly UIElement _rootVisual;

		public MouseWheelManager (UIElement rootVisual)
		{
			if (rootVisual == null)
				throw new ArgumentNullException ("rootVisual");

			this._rootVisual = rootVisual;
			this._rootVisual.MouseWheel += new MouseWheelEventHandler (_rootVisual_MouseWheel);
		}

		void _rootVisual_MouseWheel (object sender, System.Windows.Input.MouseWheelEventArgs e)
		{
			// Floating-point division: deltas under 120 (fine-grained wheels and touchpads) give
			// fractional notches; -240 gives -2.
			double step = e.Delta / 120.0;

			// A zero delta, or a sender that is not a UIElement, produces no listener call and
			// leaves the WPF event unhandled.
			if ((step == 0) || !(sender is UIElement))
				return;

			Point point = e.GetPosition ((UIElement)sender);

			var wheelArgs = new MouseWheelEventArgs (step, point);

			SendToListener (wheelArgs);

			// Marks the WPF event handled only when a listener claimed it, so otherwise normal
			// routing continues.
			e.Handled = wheelArgs.Handled;
		}

		private void SendToListener(MouseWheelEventArgs wheelArgs)
		{
			var visualParents = this._rootVisual.HitTestTree (wheelArgs.Location);

			foreach (UIElement visualParent in visualParents)
			{
				if (visualParent is IMouseWheelListener)
				{
					((IMouseWheelListener)visualParent).OnMouseWheel (wheelArgs);
					// The first listener that sets Handled ends the walk, so elements later in the
					// hit order never see the event.
					if (wheelArgs.Handled)
						break;
				}
			}
		}
	}
}
