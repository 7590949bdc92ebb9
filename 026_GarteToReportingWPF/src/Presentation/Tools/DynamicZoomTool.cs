/*
 * Drag-to-zoom tool. Mouse down records the start point and the current scale. While the button is
 * held, each move sets a new scale from the vertical distance dragged, anchored at the start
 * point, and mouse up ends the drag. None of the mouse handlers call StandardTool, so element
 * clicks, hyperlinks and hover events are not raised while this tool is active.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using GarteTo.Reporting.WPF.Controls;
using GarteTo.Reporting.WPF.Managing;
using GarteTo.Reporting.WPF.Model;
using GarteTo.Reporting.WPF.Utils;

namespace GarteTo.Reporting.WPF.Presentation.Tools
{
	internal class DynamicZoomTool : StandardTool
	{
		private const double scaleFactor = 0.01;

		private bool mousePressed = false;
		private bool remembered = false;
		private Point startPoint;
		private double startScale;

		public DynamicZoomTool (ViewManager manager)
			: base (manager)
		{
		}

		public override void UpdateCursor ()
		{
			if (ViewManager != null)
			{
				var cursorLayer = ViewManager.GetService<CursorLayer> ();
				cursorLayer.SetCursor (new BitmapImage (new Uri ("/GarteTo.Reporting.WPF;component/Resources/Images/ZoomDynamicEnabled32.png", UriKind.Relative)), 0.5, 0.5);
			}
		}

		public override void MouseDown (MouseEventArgs args)
		{
			this.mousePressed = true;
			this.startPoint = args.GetPosition (this.ViewManager.View.ContentLayer);
			this.startScale = this.ViewManager.ViewModel.Zoom.Scale;
		}

		public override void MouseMove (MouseEventArgs args)
		{
			if (this.mousePressed)
			{
				if (!this.remembered)
				{
					remembered = true;
				}

				var max = 10.0;
				var min = 0.1;

				var newPoint = args.GetPosition (this.ViewManager.View.ContentLayer);
				// Dragging upward zooms in. Example with startScale 1.0: 50 px up gives
				// 1.0*(1+50*0.01)=1.5, 50 px down gives 0.5, and 100 px down gives 0, which is
				// clamped to 0.1.
				var scale = this.startScale * (1 + (this.startPoint.Y - newPoint.Y) * scaleFactor);

				ViewManager.ViewModel.ChangeZoom (this.startPoint, Math.Min (max, Math.Max (min, scale)), false);
			}
		}

		public override void MouseUp (MouseEventArgs args)
		{
			this.mousePressed = false;
			this.remembered = false;
		}
	}
}
