using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace GarteTo.Reporting.Silverlight.Client
{
    /// <summary>
    /// Zoom in tool.
    /// </summary>
    public sealed class ZoomInTool : ZoomChangeTool
    {
        /// <summary>
        /// Initializes a new instance of the ZoomInTool class.
        /// </summary>
        /// <param name="manager">View manager.</param>
        public ZoomInTool(ViewManager manager)
            : base(manager)
        {
        }

        /// <summary>
        /// Update cursor.
        /// </summary>
        public override void UpdateCursor()
        {
            // Does nothing when no view manager is set. The cursor image is a resource in this
            // client assembly.
            if (ViewManager != null)
            {
                CursorLayer cursorLayer = ViewManager.GetService<CursorLayer>();
                cursorLayer.SetCursor(new BitmapImage(new Uri("/GarteTo.Reporting.Silverlight.Client;component/Resources/Images/ZoomInEnabled32.png", UriKind.Relative)), 0.5, 0.5);
            }
        }

        /// <summary>
        /// A positive factor makes each release multiply the scale by 1.1, so 1.0 becomes 1.1 and
        /// then 1.21. Growth is geometric, not linear.
        /// </summary>
        protected override double GetZoomFactor()
        {
            return zoomScaleFactor;
        }
    }
}
