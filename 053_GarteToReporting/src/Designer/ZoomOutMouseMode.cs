/*
 * Zooms out around the pointer on left-button release; pressing and moving have no effect, and the
 * mode paints nothing.
 */
using System.Windows.Forms;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.View;

namespace GarteTo.Reporting.Designer
{
	class ZoomOutMouseMode : DesignerMouseMode
	{
		public ZoomOutMouseMode() 
		{
			cursor = ReportCursors.ZoomOut;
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
				// Only the left button triggers the zoom; releases of other buttons are ignored.
				Designer.ViewController.ZoomOut(new System.Drawing.Point(e.X, e.Y));
			}
		}

		public override void OnPaint(PaintEventArgs e)
		{
		}

		public override DesignerMouseMode Clone()
		{
			return new ZoomOutMouseMode() { Designer = this.Designer };
		}
	}
}
