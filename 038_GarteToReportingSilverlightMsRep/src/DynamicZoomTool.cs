/*
 * Zooms the view when the user drags vertically. A press records the anchor point and the starting
 * scale, each move while pressed recomputes the scale from the vertical distance travelled, and a
 * release ends the drag. The cursor image is centred on the pointer through the CursorLayer
 * service.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    /// <summary>
    /// Инструмент динамического увеличения и уменьшения с помощью мыши.
    /// </summary>
    public class DynamicZoomTool : StandardTool
    {
        /// <summary>
        /// One pixel of vertical drag changes the scale by one percent of the starting scale.
        /// </summary>
        private const double scaleFactor = 1.0d / 100.0d;
        private bool mousePressed;
        private bool remembered;
        private Point startPoint;
        private double startScale;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="manager">Менеджер вида.</param>
        public DynamicZoomTool(ViewManager manager)
            : base(manager)
        {
        }

		public override void UpdateCursor()
		{
			if (ViewManager != null)
			{
				var cursorLayer = ViewManager.GetService<CursorLayer>();
				cursorLayer.SetCursor(new BitmapImage(new System.Uri("/GarteTo.Reporting.Silverlight.MsReporting.Client;component/Resources/Images/ZoomDynamicEnabled32.png", System.UriKind.Relative)), 0.5, 0.5);
			}
		}

		/// <summary>
        /// Реагирует на нажатие клавиши мыши.
        /// </summary>
        public override void MouseDown(MouseEventArgs args)
        {
            this.mousePressed = true;
            this.startPoint = args.GetPosition(this.ViewManager.View.ContentLayer);
            this.startScale = this.ViewManager.ViewModel.Zoom.Scale;
        }

        /// <summary>
        /// Реагирует на указание мыши.
        /// </summary>
        public override void MouseMove(MouseEventArgs args)
        {
            if (this.mousePressed)
            {
                if (!this.remembered)
                {
                    this.remembered = true;
                }

                const double max = 10.0;
                const double min = 0.1;
                Point currPoint = args.GetPosition(this.ViewManager.View.ContentLayer);
                // Dragging upward zooms in: from scale 1.0, moving 50 up gives 1.0 * (1 + 50/100)
                // = 1.5, while moving 150 down gives -0.5, which the clamp raises to 0.1.
                double temp = this.startScale * (1 + ((this.startPoint.Y - currPoint.Y) * scaleFactor));
                // The zoom stays anchored at the press point, not at the current pointer, and is
                // kept between 0.1 and 10.
                this.ViewManager.ViewModel.ChangeZoom(this.startPoint, Math.Min(max, Math.Max(min, temp)), false);
            }
        }

        /// <summary>
        /// Реагирует на отпускание клавиши мыши.
        /// </summary>
        public override void MouseUp(MouseEventArgs args)
        {
            // Clearing mousePressed stops MouseMove from zooming until the next press.
            this.mousePressed = false;
            this.remembered = false;
        }
    }
}
