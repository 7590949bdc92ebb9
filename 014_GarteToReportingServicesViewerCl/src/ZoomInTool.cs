namespace GarteTo.ReportingServices.Viewer.Client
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
            return "/GarteTo.ReportingServices.Viewer.Client;component/Resources/Images/ZoomInEnabled32.png";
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
