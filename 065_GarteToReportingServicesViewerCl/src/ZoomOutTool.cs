/*
 * A zoom-change tool with its own icon resource and no system cursor, reporting a zoom factor of
 * -0.1.
 */
using System.Windows;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public sealed class ZoomOutTool : ZoomChangeTool
    {
        public ZoomOutTool(ViewManager manager) : base(manager) { }

        /// <summary>
        /// Every cursor update is delegated to UpdateCursorLayer.
        /// </summary>
        public override void UpdateCursor()
        {
            UpdateCursorLayer();
        }

        protected override string GetIconResourceName()
        {
            return "/GarteTo.ReportingServices.Viewer.ClientSL3;component/Resources/Images/ZoomOutEnabled32.png";
        }

        protected override bool HasSystemCursor()
        {
            return false;
        }

        /// <summary>
        /// The negative sign sets the direction of this tool's zoom step.
        /// </summary>
        protected override double GetZoomFactor()
        {
            return -0.1;
        }
    }
}
