using System;
using System.Drawing;

namespace GarteTo.Olap.Windows.Forms
{
	/// <summary>
	/// A light control drawn inside a <see cref="DataCubeGrid"/>: it has a location and size in
	/// the grid's client area, a mouse state, and paints itself with the grid's painter.
	/// </summary>
	internal abstract class GridControl
	{
		private DataCubeGrid grid;
		private Point location = Point.Empty;
		private Size size = Size.Empty;
		private ControlState state = ControlState.Normal;
		private bool ignoreState;

		protected GridControl(DataCubeGrid grid)
		{
			this.grid = grid;
		}

		public DataCubeGrid Grid
		{
			get { return grid; }
		}

		public Point Location
		{
			get { return location; }
			set { location = value; }
		}

		public virtual Size Size
		{
			get { return size; }
			set { size = value; }
		}

		/// <summary>
		/// Gets or sets the mouse state (normal, hot or pressed).
		/// </summary>
		public ControlState State
		{
			get { return state; }
			set { state = value; }
		}

		/// <summary>
		/// Gets or sets whether the control is drawn in the normal state whatever the mouse does.
		/// </summary>
		public bool IgnoreState
		{
			get { return ignoreState; }
			set { ignoreState = value; }
		}

		/// <summary>
		/// Gets whether the point (in the coordinates the location is in) is over the control.
		/// </summary>
		public bool GetHitTest(Point point)
		{
			return new Rectangle(location, Size).Contains(point);
		}

		public abstract void OnPaint(Graphics graphics, Painter painter);

		public virtual void OnClick(Point mousePosition)
		{
		}

		/// <summary>
		/// A small button drawn inside a grid control; its owner draws the content through
		/// DrawContent.
		/// </summary>
		public class Button : GridControl
		{
			/// <summary>
			/// Data for drawing the content of a button.
			/// </summary>
			public class DrawContentEventArgs : EventArgs
			{
				private Graphics graphics;
				private Rectangle region;
				private Painter painter;

				public DrawContentEventArgs(Graphics graphics, Rectangle region, Painter painter)
				{
					this.graphics = graphics;
					this.region = region;
					this.painter = painter;
				}

				public Graphics Graphics
				{
					get { return graphics; }
				}

				public Rectangle Region
				{
					get { return region; }
				}

				public Painter Painter
				{
					get { return painter; }
				}
			}

			public delegate void DrawContentEventHandler(object sender, DrawContentEventArgs e);

			public event DrawContentEventHandler DrawContent;

			public event EventHandler Click;

			public Button(DataCubeGrid grid) : base(grid)
			{
				Size = new Size(14, 14);
			}

			public override void OnPaint(Graphics graphics, Painter painter)
			{
				if (DrawContent != null)
					DrawContent(this, new DrawContentEventArgs(graphics, new Rectangle(Location, Size), painter));
			}

			public override void OnClick(Point mousePosition)
			{
				if (Click != null)
					Click(this, EventArgs.Empty);
			}
		}
	}
}
