#if SILVERLIGHT
namespace GarteTo.ReportingServices.Viewer.Client
#else
namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
    public sealed class ZoomInTool : ZoomChangeTool
    {
        public ZoomInTool(ViewManager manager) : base(manager)
        {
        }

        public override void UpdateCursor()
        {
            UpdateCursorLayer();
        }

        /// <summary>
        /// Image used for the custom cursor, since this tool reports no system cursor.
        /// </summary>
        protected override string GetIconResourceName()
        {
#if SILVERLIGHT
            return "/GarteTo.ReportingServices.Viewer.Client;component/Resources/Images/ZoomInEnabled32.png";
#else
            return "/GarteTo.ReportingServices.Viewer.WPF;component/Resources/Images/ZoomInEnabled32.png";
#endif
        }

        protected override bool HasSystemCursor()
        {
            return false;
        }

        /// <summary>
        /// With 0.1, each click multiplies the scale by 1.1, for example 1.0 becomes 1.1.
        /// </summary>
        protected override double GetZoomFactor()
        {
            return zoomScaleFactor;
        }
    }
}
