/*
 * Event data pairing a field with a point, plus a settable Handled flag that a handler can set to
 * mark the event as dealt with.
 */
using System.Drawing;

namespace GarteTo.Olap.Windows.Forms
{
	public class FieldExecutingEventArgs : FieldEventArgs
	{
		private Point point;
		private bool handled;

		public FieldExecutingEventArgs(Field field, Point point) : base(field)
		{
			this.point = point;
		}

		public Point Point
		{
			get
			{
				return point;
			}
		}

		public bool Handled {
			get { 
				return handled;
			}
			set {
				handled = value;
			}
		}
	}
}
