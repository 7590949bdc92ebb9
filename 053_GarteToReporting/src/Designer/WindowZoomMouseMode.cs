/*
 * Zooms to a rectangle dragged out with the left button. MouseMove updates the far corner and
 * invalidates the view so OnPaint draws the dotted outline, and MouseUp zooms to that rectangle.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarteTo.Reporting.Components;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.View;

namespace GarteTo.Reporting.Designer
{
	internal class WindowZoomMouseMode : DesignerMouseMode
	{
		private bool dragView;
		private int dragStartX, dragStartY;
		/// <summary>
		/// Current far corner of the drag; MouseDown sets it equal to the start, so the rectangle
		/// begins empty.
		/// </summary>
		private int dragZoomX, dragZoomY;

		public WindowZoomMouseMode()
		{
			cursor = ReportCursors.WindowZoom;
		}

		public override void MouseDown(MouseModeArgs e)
		{
			if (e.Button== MouseButtons.Left)
			{
				dragView = true;
				dragStartX = e.X;
				dragStartY = e.Y;
				dragZoomX = e.X;
				dragZoomY = e.Y;
			}
		}

		public override void MouseMove(MouseModeArgs e)
		{
			if (dragView)
			{
				dragZoomX = e.X;
				dragZoomY = e.Y;
				Designer.InvalidateView();
			}
		}

		private Rectangle ZoomRectangle()
		{
			// Width or height is negative when dragging left or upward; GetPositiveRectangle is
			// applied before converting to a drawing Rectangle.
			VectorRectangle r =	new VectorRectangle(dragStartX, dragStartY, 
				dragZoomX - dragStartX, dragZoomY - dragStartY);

			return (Rectangle)r.GetPositiveRectangle();
		}

		public override void MouseUp(MouseModeArgs e)
		{
			if (dragView)
			{
				dragView = false;
				Rectangle r = ZoomRectangle();
				// A click without dragging gives zero size and leaves the zoom unchanged.
				if (r.Width > 0 && r.Height > 0)
				{
					Designer.ViewController.ZoomWindow(r);
				}
			}
		}

		public override void OnPaint(PaintEventArgs e)
		{
			if (dragView)
			{
				using (Pen p = new Pen(Color.Black))
				{
					p.DashStyle = DashStyle.Dot;
					e.Graphics.DrawRectangle(p, ZoomRectangle());
				}
			}
		}

		public override DesignerMouseMode Clone()
		{
			return new WindowZoomMouseMode() { Designer = this.Designer };
		}
	}
}
