/*
 * Zooms the view continuously while the left button is dragged vertically, centred on the point
 * where the button was pressed; releasing the button ends the drag.
 */
using System.Windows.Forms;
using System.Drawing;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.View;

namespace GarteTo.Reporting.Designer
{
	class DynamicZoomMouseMode : DesignerMouseMode
	{
		private bool dragView;
		private int dragStartX, dragStartY;
		private int dragZoomX, dragZoomY;

		public DynamicZoomMouseMode()
		{
			cursor = ReportCursors.DynamicZoom;
		}

		public override void MouseDown(MouseModeArgs e)
		{
			if (e.Button == MouseButtons.Left)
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
				// Each move scales the current zoom by one plus the vertical travel over 50
				// pixels: moving up 10 pixels multiplies it by 1.2, moving down 10 by 0.8.
				ViewController.ChangeZoom(new Point(dragZoomX, dragZoomY), 
					ViewController.Zoom.Scale * (1.0 + (dragStartY - e.Y) / 50.0));
				dragStartX = e.X;
				dragStartY = e.Y;
				Designer.UpdateView();
			}
		}

		public override void MouseUp(MouseModeArgs e)
		{
			if (dragView)
			{
				dragView = false;
			}
		}

		public override void OnPaint(PaintEventArgs e)
		{
		}

		public override DesignerMouseMode Clone()
		{
			return new DynamicZoomMouseMode() { Designer = this.Designer };
		}
	}
}
