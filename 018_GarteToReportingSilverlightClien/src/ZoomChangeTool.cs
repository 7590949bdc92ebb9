using System.Windows;
using System.Windows.Input;

namespace GarteTo.Reporting.Silverlight.Client
{
    /// <summary>
    /// Zoom change tool.
    /// </summary>
    public abstract class ZoomChangeTool : StandardTool
    {
        /// <summary>
        /// Relative step per click: the scale is multiplied by 1 plus or minus this value, which
        /// gives 1.1 or 0.9.
        /// </summary>
        protected const double zoomScaleFactor = 0.1;

        /// <summary>
        /// Initializes a new instance of the ZoomChangeTool class.
        /// </summary>
        /// <param name="manager">View manager.</param>
        protected ZoomChangeTool(ViewManager manager)
            : base(manager)
        {
        }

        /// <summary>
        /// Mouse button up event handler.
        /// </summary>
        /// <param name="args">Event args.</param>
        public override void MouseUp(MouseEventArgs args)
        {
            Point viewPoint = args.GetPosition(ViewManager.View.ContentLayer);
            // Zoom changes on button release around the clicked point. For example, scale 2.0
            // becomes 2.2 or 1.8. The steps are not reciprocal: zooming in then out from 1.0 gives
            // 0.99.
            ViewManager.ViewModel.ChangeZoom(viewPoint, ViewManager.ViewModel.Zoom.Scale * (1 + GetZoomFactor()), true);
        }

        /// <summary>
        /// Mouse move event handler.
        /// </summary>
        /// <param name="args">Event args.</param>
        public override void MouseMove(MouseEventArgs args)
        {
        }

        /// <summary>
        /// Signed fraction added to 1 to form the scale multiplier.
        /// </summary>
        protected abstract double GetZoomFactor();
    }
}
