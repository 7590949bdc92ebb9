/*
 * Zooms in around the pointer when the left button is released; pressing and moving do nothing,
 * and nothing is painted.
 */
using System.Windows.Forms;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.View;

namespace GarteTo.Reporting.Designer
{
	class ZoomInMouseMode : DesignerMouseMode
	{
		public ZoomInMouseMode() 
		{
			cursor = ReportCursors.ZoomIn;
		}

		public override void MouseDown(MouseModeArgs e)
		{
		}

		public override void MouseMove(MouseModeArgs e)
		{
		}

		public override void MouseUp(MouseModeArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// The screen point of the release is passed as the zoom centre.
				ViewController.ZoomIn(new System.Drawing.Point(e.X, e.Y));
			}
		}

		public override DesignerMouseMode Clone()
		{
			return new ZoomInMouseMode() { Designer = this.Designer };
		}

		public override void OnPaint(PaintEventArgs e)
		{
		}
	}
}
