using System.Windows.Input;

#if SILVERLIGHT
namespace GarteTo.ReportingServices.Viewer.Client
#else
namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
    /// <summary>
    /// Click-to-zoom tool; each click scales the current zoom by (1 + factor) around the click
    /// point.
    /// </summary>
    public abstract class ZoomChangeTool : StandardTool
    {
        protected const double zoomScaleFactor = 0.1;

        protected ZoomChangeTool(ViewManager manager) : base(manager)
        {
        }

        public override void MouseUp(MouseEventArgs args)
        {
            // The click point is taken relative to the content layer, so zoom centres on the
            // clicked spot.
            var d = args.GetPosition(ViewManager.View.ContentLayer);
            ViewManager.ViewModel.ChangeZoom(d, ViewManager.ViewModel.Zoom.Scale * (1 + GetZoomFactor()), true);
        }

        protected abstract double GetZoomFactor();

        public override void MouseMove(MouseEventArgs args)
        {
        }
    }
}
