/*
 * Zooms the view while the mouse is dragged vertically, keeping the press point as the zoom
 * anchor. MouseDown records that point and the current scale, each MouseMove sets a new scale from
 * the drag distance since the press, and MouseUp ends the drag.
 */
using System.Windows;
using System.Windows.Input;
using System;


namespace GarteTo.ReportingServices.Viewer.Client
{
    public class DynamicZoomTool : StandardTool
    {
        /// <summary>
        /// Each pixel of vertical drag changes the scale by 1% of the scale at the press.
        /// </summary>
        const double scaleFactor = 0.01;

        bool mousePressed = false;
        Point startPoint;
        bool remembered;
        double startScale;

        public DynamicZoomTool(ViewManager manager)
            : base(manager)
        {
        }

        public override void UpdateCursor()
        {
            UpdateCursorLayer();
        }

        protected override string GetIconResourceName()
        {
            return "/GarteTo.ReportingServices.Viewer.Client;component/Resources/Images/ZoomDynamicEnabled32.png";
        }

        protected override bool HasSystemCursor()
        {
            return false;
        }

        public override void MouseDown(MouseEventArgs args)
        {
            this.mousePressed = true;
            this.startPoint = args.GetPosition(this.ViewManager.View.ContentLayer);
            // The scale at the press is kept so each move is measured from it and moves do not
            // build on each other.
            this.startScale = this.ViewManager.ViewModel.Zoom.Scale;
        }

        public override void MouseMove(MouseEventArgs args)
        {
            if (this.mousePressed)
            {
                if (!this.remembered)
                {
                    this.remembered = true;
                }
                const double maxValue = 10D;
                const double minValue = 0.1D;

                var currentPoint = args.GetPosition(this.ViewManager.View.ContentLayer);
                // Dragging up raises the scale. With start scale 1, 50 px up gives 1.5, and 150 px
                // down gives -0.5, which the next line clamps to 0.1.
                var scale = this.startScale * (1 + (this.startPoint.Y - currentPoint.Y) * scaleFactor);
                this.ViewManager.ViewModel.ChangeZoom(this.startPoint, Math.Min(maxValue, Math.Max(minValue, scale)), false);
            }
        }

        public override void MouseUp(MouseEventArgs args)
        {
            this.mousePressed = false;
            this.remembered = false;
        }
    }
}
