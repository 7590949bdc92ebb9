/*
 * Zooms the report by dragging vertically. Mouse down records the press point and the current
 * scale. Each move while the button is held sets a new scale from the vertical distance dragged,
 * anchored at the press point, and mouse up ends the drag. Keyboard and wheel handling come from
 * StandardTool, but these mouse handlers do not call the base, so hyperlink clicks and hover are
 * not processed while this tool is active.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using GarteTo.Reporting.Silverlight.Client.Utils;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class DynamicZoomTool : StandardTool
    {
        /// <summary>
        /// Scale change per pixel of vertical drag: 100 pixels up doubles the starting scale.
        /// </summary>
        private const double scaleFactor = 0.01;
        private bool mousePressed;
        private bool remembered;
        private Point startPoint;		// Relative to view
        private double startScale;

        public DynamicZoomTool(ViewManager manager) 
            :base(manager)
        {
        }

        public override void UpdateCursor()
        {
            if (ViewManager != null)
            {
                CursorLayer cursorLayer = ViewManager.GetService<CursorLayer>();
                cursorLayer.SetCursor(new BitmapImage(new Uri("/GarteTo.Reporting.Silverlight.Client;component/Resources/Images/ZoomDynamicEnabled32.png", UriKind.Relative)), 0.5, 0.5);
            }
        }

        public override void MouseDown(MouseEventArgs args)
        {
            mousePressed = true;
            startPoint = args.GetPosition(ViewManager.View.ContentLayer);
            startScale = ViewManager.ViewModel.Zoom.Scale;
        }

        public override void MouseMove(MouseEventArgs args)
        {
            if (mousePressed)
            {
                if (!remembered)
                {
                    remembered = true;
                }
                const double maxZoomValue = 10;
                const double minZoomValue = 0.1;

                // Point, relative to view
                Point pos = args.GetPosition(ViewManager.View.ContentLayer);
                // The scale is relative to startScale and not cumulative across moves: with
                // startScale 1.0, dragging 50 px up gives 1.5, and dragging 150 px down gives
                // -0.5, which the clamp below raises to 0.1.
                double scale = startScale * (1.0 + (startPoint.Y - pos.Y) * scaleFactor);
                // Scale is restricted in the following way:
                // newScale = Max(minZoomValue, Min(maxZoomValue, oldScale))
                double newScale = Math.Min(maxZoomValue, Math.Max(minZoomValue, scale));
                // Always zooms around the press point, not the current pointer, so the spot under
                // the initial click stays the zoom centre for the whole drag.
                ViewManager.ViewModel.ChangeZoom(startPoint, newScale, false);
            }
        }

        public override void MouseUp(MouseEventArgs args)
        {
            mousePressed = false;
            remembered = false;
        }

    }
}
