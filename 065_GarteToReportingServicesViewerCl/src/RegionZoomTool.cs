/*
 * Mouse tool that zooms to a dragged rectangle. MouseDown records the start point and adds a
 * selection adorner. MouseMove resizes the adorner to the rectangle between the start point and
 * the current point. MouseUp removes the adorner and asks the view model to zoom to that window
 * when the drag is wide enough. All points are taken relative to the content layer, and the
 * pressed flag stops moves and releases that had no press before them from acting.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GarteTo.ReportingServices.Viewer.Client.Utils;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class RegionZoomTool : StandardTool
    {
	    /// <summary>
	    /// Set in MouseDown and cleared in MouseUp.
	    /// </summary>
	    private bool _leftButtonMousePressed;
        private Point _startPoint;
        private Point _endPoint;
        private FrameworkElement _selectControl;

        public RegionZoomTool(ViewManager manager)
            : base(manager)
        {
        }

        public override void UpdateCursor()
        {
            UpdateCursorLayer();
        }

		protected override string GetIconResourceName()
		{
			// Pack URI of the tool's icon inside the assembly's resources.
			return "/GarteTo.ReportingServices.Viewer.ClientSL3;component/Resources/Images/RegionZoomEnabled32.png";
		}

        /// <summary>
        /// Returns false; UpdateCursor refreshes the cursor layer instead.
        /// </summary>
        protected override bool HasSystemCursor()
        {
            return false;
        }

        public override void MouseDown(MouseEventArgs args)
        {
	        _leftButtonMousePressed = true;
            _startPoint = args.GetPosition(ViewManager.View.ContentLayer);
            _selectControl = new Select();
            // Applies the viewer's SelectStyle when one is configured; otherwise the Select
            // control keeps its default style.
            Style style = ViewManager.GetService<IReportViewer>().SelectStyle;
            if (style != null)
            {
                _selectControl.Style = style;
            }
            ViewManager.View.AdornersLayer.Children.Add(_selectControl);
        }

        public override void MouseUp(MouseEventArgs args)
        {
            if (_leftButtonMousePressed == false)
                return;

            _leftButtonMousePressed = false;

            ViewManager.View.AdornersLayer.Children.Remove(_selectControl);
            _endPoint = args.GetPosition(ViewManager.View.ContentLayer);
            // Drags of two pixels or less on either axis count as clicks and zoom nothing; for
            // example, 100,100 to 150,101 fails because Y moved only 1.
            if (System.Math.Abs(_startPoint.X - _endPoint.X) > 2 && System.Math.Abs(_startPoint.Y - _endPoint.Y) > 2)
            {
                // A Rect built from two corner points is normalized, so any drag direction gives a
                // valid window.
                ViewManager.ViewModel.ZoomWindow(new Rect(_startPoint, _endPoint), true);
            }
        }

        public override void MouseMove(MouseEventArgs args)
        {
	        if (_leftButtonMousePressed)
            {
                _endPoint = args.GetPosition(ViewManager.View.ContentLayer);
                ShowRegionRectangle(_selectControl, _startPoint, _endPoint);
            }
        }

        /// <summary>
        /// Positions the rectangle at the smaller corner with absolute sizes, so a drag up or to
        /// the left also draws correctly.
        /// </summary>
        private void ShowRegionRectangle(FrameworkElement regionRect, Point startPoint, Point endPoint)
        {
            regionRect.Visibility = Visibility.Visible;
            regionRect.Width = System.Math.Abs(startPoint.X - endPoint.X);
            regionRect.Height = System.Math.Abs(startPoint.Y - endPoint.Y);
            Canvas.SetLeft(regionRect, System.Math.Min(startPoint.X, endPoint.X));
            Canvas.SetTop(regionRect, System.Math.Min(startPoint.Y, endPoint.Y));
        }
    }
}
