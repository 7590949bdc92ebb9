/*
 * Click-to-zoom-in tool whose factor is +0.1, so each click multiplies the scale by 1.1. For
 * example, 2.0 becomes 2.2 and then 2.42. Its cursor update needs a registered CursorLayer
 * service, with no null check.
 */
using GarteTo.Reporting.WPF.Controls;
using GarteTo.Reporting.WPF.Managing;
using System;
using System.Windows.Media.Imaging;
namespace GarteTo.Reporting.WPF.Presentation.Tools
{
	internal sealed class ZoomInTool : ZoomChangeTool
    {
        public ZoomInTool(ViewManager manager)
            : base(manager)
        {
        }

        public override void UpdateCursor()
        {
            if (ViewManager != null)
            {
				var cursorLayer = ViewManager.GetService<CursorLayer>();
                cursorLayer.SetCursor(new BitmapImage(new Uri("/GarteTo.Reporting.WPF;component/Resources/Images/ZoomInEnabled32.png", UriKind.Relative)), 0.5, 0.5);
            }
        }

        protected override double GetZoomFactor()
        {
            return zoomScaleFactor;
        }
    }
}
