/*
 * Zoom tool that, on mouse-up, rescales around the click point measured in the view's content
 * layer. The new scale is the old one times 1 plus a factor each subclass supplies: 0.1 turns 2.0
 * into 2.2, and −0.1 turns it into 1.8. Moving the mouse does nothing.
 */
using System.Windows;
using System.Windows.Input;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public abstract class ZoomChangeTool : StandardTool
    {
        protected const double zoomScaleFactor = 0.1;

        protected ZoomChangeTool(ViewManager manager)
            : base(manager)
        { }

        public override void MouseUp(MouseEventArgs args)
        {
            Point point = args.GetPosition(ViewManager.View.ContentLayer);
            ViewManager.ViewModel.ChangeZoom(point,
                ViewManager.ViewModel.Zoom.Scale * (1 + GetZoomFactor()), true);
        }

        public override void MouseMove(MouseEventArgs args)
        {
        }

        protected abstract double GetZoomFactor();
    }
}
