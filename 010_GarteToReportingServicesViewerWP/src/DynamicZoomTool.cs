/*
 * Zooms while the mouse is dragged vertically. MouseDown records the pointer position and the
 * current scale. Each MouseMove after that recomputes the scale from the vertical distance to that
 * start point and applies it around the start point. MouseUp ends the drag, so moves without a
 * preceding press change nothing.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    public class DynamicZoomTool : StandardTool
    {
        #region fields
        /// <summary>
        /// Fraction of the start scale added per pixel dragged upward.
        /// </summary>
        private const double scaleFactor = 0.01;
        private bool mousePressed;
        private bool remembered;
        private Point startPoint;
        private double startScale;
        #endregion
        
        public DynamicZoomTool(ViewManager manager) : base(manager)
        { }

        public override void UpdateCursor()
        {
            UpdateCursorLayer();
        }

        protected override string GetIconResourceName()
        {
            return "/GarteTo.ReportingServices.Viewer.WPF;component/Resources/Images/ZoomDynamicEnabled32.png";
        }

        /// <summary>
        /// Returning false makes Tool.UpdateCursorLayer draw the zoom icon on the cursor layer
        /// instead of setting a system cursor.
        /// </summary>
        protected override bool HasSystemCursor()
        {            
            return false;
        }

        public override void MouseDown(MouseEventArgs args)
        {
            mousePressed = true;
            startPoint = args.GetPosition(ViewManager.View.ContentLayer);
            startScale = ViewManager.ViewModel.Zoom.Scale;
        }

        public override void MouseMove(MouseEventArgs args)
        {
            if(mousePressed) 
            {
                if (!remembered)
                {
                    remembered = true;
                }
                const double zoomMax = 10;
                const double zoomMin = 0.1;
                var point = args.GetPosition(ViewManager.View.ContentLayer);
                // Upward drags enlarge and downward drags shrink. With startScale 1, a 50 px drag
                // up gives 1 * (1 + 50 * 0.01) = 1.5, and a 200 px drag down gives -1.
                double scale = startScale * (1 + (startPoint.Y - point.Y) * scaleFactor);
                // The clamp keeps the scale within 0.1 to 10, so the -1 above becomes 0.1.
                ViewManager.ViewModel.ChangeZoom(startPoint, Math.Min(zoomMax, Math.Max(zoomMin, scale)), false);
            }
        }

        public override void MouseUp(MouseEventArgs args)
        {
            mousePressed = false;
            remembered = false;
        }
    }
}
