/*
 * Base for click-to-zoom tools. Each mouse up multiplies the current scale by one plus the
 * subclass factor, anchored at the release point. Mouse moves are ignored and the StandardTool up
 * handler is not called, so no hover or click events are raised. Example: factor 0.1 turns scale
 * 1.0 into 1.1.
 */
using System.Windows;
using System.Windows.Input;
using GarteTo.Reporting.WPF.Controls;
using GarteTo.Reporting.WPF.Managing;
using System.Windows.Controls;
using GarteTo.Reporting.WPF.Utils;

namespace GarteTo.Reporting.WPF.Presentation.Tools
{
	abstract class ZoomChangeTool : StandardTool
	{
        protected const double zoomScaleFactor = 0.1;

        protected ZoomChangeTool(ViewManager manager)
            : base(manager)
        {
        }

		public override void MouseUp(MouseEventArgs args)
		{
			Point point = args.GetPosition(ViewManager.View.ContentLayer);
            ViewManager.ViewModel.ChangeZoom(point, ViewManager.ViewModel.Zoom.Scale * (1 + this.GetZoomFactor()), true );
		}
		public override void MouseMove(MouseEventArgs args)
		{
		}

        protected abstract double GetZoomFactor();
	}
}
