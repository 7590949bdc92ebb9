/*
 * Pans the view while dragging with the left button, showing the pressed pan cursor while the
 * button is down and the normal one after release.
 */
using System.Windows.Forms;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.View;

namespace GarteTo.Reporting.Designer
{
	class PanMouseMode : DesignerMouseMode
	{
		private int dragStartX, dragStartY;

		public PanMouseMode() 
		{
			cursor = ReportCursors.Pan;
		}

		public override void MouseDown(MouseModeArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				dragStartX = e.X;
				dragStartY = e.Y;
				cursor = ReportCursors.PanPressed;
			}
		}

		public override void MouseMove(MouseModeArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Pans by the movement since the previous event, then resets the reference point:
				// moving from x 100 to x 105 pans 5 pixels.
				ViewController.PanView(e.X - dragStartX, e.Y - dragStartY);
				dragStartX = e.X;
				dragStartY = e.Y;
			}
		}

		public override void MouseUp(MouseModeArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				cursor = ReportCursors.Pan;
			}
		}

		public override void OnPaint(PaintEventArgs e)
		{
		}
		
		public override DesignerMouseMode Clone()
		{
			return new PanMouseMode() { Designer = this.Designer };
		}
	}
}
