/*
 * Click-to-zoom tools. Releasing the mouse multiplies the current scale by one plus the subclass's
 * factor, zooming about the click point in the content layer. ZoomInTool returns 0.1, so a scale
 * of 1.5 becomes 1.65, and it shows a zoom-in cursor image.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
	public abstract class ZoomChangeTool : StandardTool
	{
        protected const double zoomScaleFactor = 0.1;

		#region Методы
        protected abstract double GetZoomFactor();
        
		public override void MouseUp(MouseEventArgs args)
		{
			Point point = args.GetPosition(ViewManager.View.ContentLayer);
            ViewManager.ViewModel.ChangeZoom(point, ViewManager.ViewModel.Zoom.Scale * (1 + GetZoomFactor()), true);
		}

		/// <summary>
		/// The empty override turns off StandardTool's hyperlink cursor tracking while zooming, and
		/// the MouseUp override likewise replaces link clicks.
		/// </summary>
		public override void MouseMove(MouseEventArgs args)
		{
		}

		#endregion

		#region Конструкторы

		protected ZoomChangeTool(ViewManager manager) : base(manager)
		{
		}

        #endregion
    }

    public sealed class ZoomInTool : ZoomChangeTool
    {
        public ZoomInTool(ViewManager manager) : base(manager)
        {
        }

        public override void UpdateCursor()
        {
            if (ViewManager != null)
            {
                CursorLayer cursorLayer = ViewManager.GetService<CursorLayer>();
                // Shows the zoom-in image through the CursorLayer service.
                cursorLayer.SetCursor(new BitmapImage(new Uri(@"/GarteTo.Reporting.Silverlight.MsReporting.Client;component/Resources/Images/ZoomInEnabled32.png",UriKind.Relative)), 0.5, 0.5);
            }
        }

        protected override double GetZoomFactor()
        {
            return ZoomChangeTool.zoomScaleFactor;
        }
    }
}
