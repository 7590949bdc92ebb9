using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace GarteTo.Reporting.Silverlight.Client
{
    /// <summary>
    /// Zoom out tool.
    /// </summary>
    public sealed class ZoomOutTool : ZoomChangeTool
    {
        /// <summary>
        /// Initializes a new instance of the ZoomOutTool class.
        /// </summary>
        /// <param name="manager">View manager.</param>
        public ZoomOutTool(ViewManager manager)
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
                cursorLayer.SetCursor(new BitmapImage(new Uri("/GarteTo.Reporting.Silverlight.Client;component/Resources/Images/ZoomOutEnabled32.png", UriKind.Relative)), 0.5, 0.5);
            }
        }

        /// <summary>
        /// A negative factor makes each release multiply the scale by 0.9, so 1.0 becomes 0.9 and
        /// then 0.81. The scale keeps shrinking but stays above zero.
        /// </summary>
        protected override double GetZoomFactor()
        {
            return -zoomScaleFactor;
        }
    }
}
