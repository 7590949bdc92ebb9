/*
 * Click-to-zoom-out tool whose factor is -0.1, so each click multiplies the scale by 0.9. For
 * example, 1.0 becomes 0.9 and then 0.81, shrinking geometrically. Its cursor update needs a
 * registered CursorLayer service, with no null check.
 */
using GarteTo.Reporting.WPF.Controls;
using GarteTo.Reporting.WPF.Managing;
using System;
using System.Windows.Media.Imaging;
namespace GarteTo.Reporting.WPF.Presentation.Tools
{
	internal sealed class ZoomOutTool : ZoomChangeTool
    {
        public ZoomOutTool(ViewManager manager)
            : base(manager)
        {
        }

        public override void UpdateCursor()
        {
            if (ViewManager != null)
            {
				var cursorLayer = ViewManager.GetService<CursorLayer>();
                cursorLayer.SetCursor(new BitmapImage(new Uri("/GarteTo.Reporting.WPF;component/Resources/Images/ZoomOutEnabled32.png", UriKind.Relative)), 0.5, 0.5);
            }
        }

        protected override double GetZoomFactor()
        {
            return -zoomScaleFactor;
        }
    }
}
