using System;
using System.Windows.Forms;

namespace GarteTo.InstrumentationPDA
{
	using GarteTo.InstrumentationPDA.Mathematics;

	/// <summary>
	/// Base class for two-position switches.
	/// </summary>
	public abstract class SwitchBase : Widget
	{
		/// <summary>
		/// Protected constructor of SwitchBase.
		/// </summary>
		protected SwitchBase()
		{
		}

		/// <summary>
		/// Determines whether the point lies in the checked half of the switch.
		/// </summary>
		/// <param name="x">The coordinate in x direction</param>
		/// <param name="y">The coordinate in y direction</param>
		/// <returns>True if the point lies in the checked half, otherwise false.</returns>
		protected virtual bool IsCheckedPoint(int x, int y)
		{
			// The result is inverted when the Reverse property is set.
			return (new Vector((decimal)x, (decimal)y)).
				GetSecondaryValue(Direction)
				< 
				(new Vector((decimal)WorkRectangle.Width, (decimal)WorkRectangle.Height)).
				GetSecondaryValue(Direction)/2 ^ Reverse;
		}

		private bool _checked;

		public event System.EventHandler CheckedChanged;
		
		/// <summary>
		/// Raises the CheckedChanged event.
		/// </summary>
		protected virtual void OnCheckedChanged(EventArgs e)
		{
			// The event is raised only when there are subscribers.
			if (CheckedChanged != null)
				CheckedChanged(this, e);
		}

		/// <summary>
		/// Sets the state when the left mouse button is pressed.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			if (MouseButtons.Left == mevent.Button)
			{
				// The Checked setter acts only on a change, so a second press in the same half
				// does nothing.
				Checked = IsCheckedPoint(mevent.X, mevent.Y);
			}
			base.OnMouseDown(mevent);
		}

		// Updates the state while the switch is being dragged.
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// While the mouse is captured after a press, dragging across the midline flips the
			// state.
			if (Capture)
			{
				Checked = IsCheckedPoint(e.X, e.Y);
			}
			base.OnMouseMove(e);
		}

		/// <summary>
		/// State of the switch. Changing it redraws the control
		/// and raises CheckedChanged.
		/// </summary>
		public bool Checked
		{
			get
			{
				return _checked;
			}

			set
			{
				if (_checked != value)
				{
					_checked = value;
					// Only a repaint is requested; the cached static layer is kept.
					Invalidate();
					OnCheckedChanged(new EventArgs());
				}
			}
		}

		private Orientation orientation;
		/// <summary>
		///  Redraws control if the property value was set as a new one.
		/// </summary>
		public Orientation Orientation
		{
			get
			{
				return orientation;
			}

			set
			{
				if (value != orientation)
				{
					orientation = value;
					// Orientation affects the static drawing, so that layer is rebuilt.
					InvalidateStatic();
				}
			}
		}

		///<summary>Direction along which the switch is dragged.</summary>
		protected Direction Direction
		{
			get
			{
				// Horizontal splits the switch along Y and vertical along X. IsCheckedPoint
				// compares against half the work rectangle in this direction.
				if (Orientation == Orientation.Horizontal)
					return GarteTo.InstrumentationPDA.Mathematics.Direction.Y;
				return GarteTo.InstrumentationPDA.Mathematics.Direction.X;
			}
		}

		private bool reverse;

		public bool Reverse
		{
			get
			{
				return reverse;
			}
			set
			{
				if (value != reverse)
				{
					reverse = value;
					// Reverse swaps which half counts as checked. The current Checked value is
					// left unchanged.
					InvalidateStatic();
				}
			}
		}
	}
}
