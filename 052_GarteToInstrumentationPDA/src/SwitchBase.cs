using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace GarteTo.InstrumentationPDA
{
	/// <summary>
	/// This class is abstract base for switch elements such as
	/// <see cref="Switch"/> and <see cref="Toggle"/>.
	/// 
	/// SwitchBase properties: 
	/// * Checked - property specified if the switch is active.
	/// * Orientation - if horizontal scale's direction is from left to right, 
	/// vertical direction is from top to bottom.
	/// * Reverse - specified if orientation is reversed - from right to left 
	/// in horizontal direction and from bottom to top in vertical direction.
	/// <example>
	/// GarteTo.InstrumentationPDA.DLL</example>
	/// </summary>
	[DefaultProperty("Checked")]
	[DefaultEvent("CheckedChanged")]
	public abstract class SwitchBase : Widget
	{
		#region Properties

		private bool _checked = false;
		[Category("Behavior"),
		DefaultValue(false),
		Description("Indicates if the switch is on")]
		public bool Checked
		{
			get
			{
				return _checked;
			}
			set
			{
				// Setting the same value again neither repaints nor raises CheckedChanged.
				if (_checked != value)
				{
					_checked = value;
					Invalidate();
					// Repaint is requested before handlers run, so a handler that reads Checked
					// sees the new value.
					OnCheckedChanged(new EventArgs());
				}
			}
		}

		private Orientation orientation = Orientation.Vertical;
		[Category("Behavior"),
		DefaultValue(Orientation.Vertical),
		Description("Control orientation")]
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
					// Orientation changes the static layout, so the static layer is redrawn and
					// not only the dynamic one.
					InvalidateStatic();
				}
			}
		}

		/// <summary>
		/// Horizontal maps to Direction.Y and vertical to Direction.X; the drawing code builds its
		/// vectors through this mapping, so one layout serves both orientations.
		/// </summary>
		protected Mathematics.Direction Direction
		{
			get
			{
				return (Orientation == Orientation.Horizontal) ? Mathematics.Direction.Y : Mathematics.Direction.X;
			}
		}

		private bool reverse = false;
		[Category("Behavior"),
		DefaultValue(false),
		Description("Scale reverse mode")]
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
					InvalidateStatic();
				}
			}
		}

		#endregion

		#region Events

		private EventHandler CheckedChangedEvent;
		public event EventHandler CheckedChanged
		{
			// Handler add and remove are synchronized, so subscribers on other threads do not lose
			// each other's handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { CheckedChangedEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { CheckedChangedEvent -= value; }
		}

		protected virtual void OnCheckedChanged(EventArgs e)
		{
			if (this.CheckedChangedEvent != null)
				this.CheckedChangedEvent(this, e);
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// The pressed half is the one nearer the origin along the secondary axis; Reverse flips
		/// it. In C# the division binds before the comparison and the comparison before ^, so the
		/// test is (coordinate &lt; half) XOR Reverse. Example: Height 100, Reverse false, y 30
		/// gives true.
		/// </summary>
		protected virtual bool IsCheckedPoint(int x, int y)
		{
			return new Mathematics.Vector(x, y).GetSecondaryValue(Direction) <
				new Mathematics.Vector(WorkRectangle.Width, WorkRectangle.Height).GetSecondaryValue(Direction) / 2 ^ Reverse;
		}

		/// <summary>
		/// A tap sets the state from which half was hit, so tapping the already active half changes
		/// nothing.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			if (mevent.Button == MouseButtons.Left)
			{
				this.Checked = IsCheckedPoint(mevent.X, mevent.Y);
			}
			base.OnMouseDown(mevent);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// While the pointer stays captured after a press, dragging across the midline flips
			// the state live.
			if (Capture)
			{
				this.Checked = IsCheckedPoint(e.X, e.Y);
			}
			base.OnMouseMove(e);
		}

		#endregion
	}
}
