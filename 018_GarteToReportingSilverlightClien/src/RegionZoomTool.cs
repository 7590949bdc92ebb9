/*
 * Lets the user drag a rectangle over the report content and zooms the view to it. A press records
 * the start point in content-layer coordinates and adds a Select control to the adorners layer.
 * Each move while pressed resizes and positions that control between the start point and the
 * pointer. Release removes the control and, when the drag spans more than 2 units on both axes,
 * asks the view model to zoom to that rectangle. The pressed flag, both points and the control are
 * shared by the three handlers, so MouseDown must come before MouseMove and MouseUp for them to
 * act.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace GarteTo.Reporting.Silverlight.Client
{
    /// <summary>
    /// Region zoom tool.
    /// </summary>
    public class RegionZoomTool : StandardTool
    {
        /// <summary>
        /// Set by MouseDown and cleared by MouseUp; moves and releases are ignored while it is
        /// false.
        /// </summary>
        private bool leftButtonMousePressed;
        private Point startPoint, endPoint;
        private FrameworkElement selectControl;

        /// <summary>
        /// Initializes a new instance of the RegionZoomTool class.
        /// </summary>
        /// <param name="manager">View manager.</param>
        public RegionZoomTool(ViewManager manager)
            : base(manager)
        {
        }

        /// <summary>
        /// Update cursor.
        /// </summary>
        public override void UpdateCursor()
        {
            if (ViewManager != null)
            {
                CursorLayer cursorLayer = ViewManager.GetService<CursorLayer>();
                cursorLayer.SetCursor(new BitmapImage(new Uri("/GarteTo.Reporting.Silverlight.Client;component/Resources/Images/RegionZoomEnabled32.png", UriKind.Relative)), 0.5, 0.5);
            }
        }

        /// <summary>
        /// Mouse button down event handler.
        /// </summary>
        /// <param name="args">Event args.</param>
        public override void MouseDown(MouseEventArgs args)
        {
            leftButtonMousePressed = true;
            startPoint = args.GetPosition(ViewManager.View.ContentLayer);

            selectControl = new Select();

            // Uses the viewer's SelectStyle when one is set; otherwise the new control keeps its
            // default style.
            Style _selectStyle = ViewManager.GetService<IReportViewer>().SelectStyle;
            if (_selectStyle != null)
                selectControl.Style = _selectStyle;

            ViewManager.View.AdornersLayer.Children.Add(selectControl);
        }

        /// <summary>
        /// Mouse button up event handler.
        /// </summary>
        /// <param name="args">Event args.</param>
        public override void MouseUp(MouseEventArgs args)
        {
            if (leftButtonMousePressed)
            {
                leftButtonMousePressed = false;
                ViewManager.View.AdornersLayer.Children.Remove(selectControl);
                endPoint = args.GetPosition(ViewManager.View.ContentLayer);

                // Both sides must exceed 2 units: a drag from (10,10) to (50,11) spans 40 by 1 and
                // changes nothing, so a plain click or a thin stroke does not zoom.
                if (Math.Abs(startPoint.X - endPoint.X) > 2 &&
                    Math.Abs(startPoint.Y - endPoint.Y) > 2)
                {
                    // A Rect built from two points covers both corners whatever direction the drag
                    // went.
                    ViewManager.ViewModel.ZoomWindow(new Rect(startPoint, endPoint), true);
                }
            }
        }

        /// <summary>
        /// Mouse move event handler.
        /// </summary>
        /// <param name="args">Event args.</param>
        public override void MouseMove(MouseEventArgs args)
        {
            if (leftButtonMousePressed)
            {
                endPoint = args.GetPosition(ViewManager.View.ContentLayer);
                ShowRegionRectangle(selectControl, startPoint, endPoint);
            }
        }

        private void ShowRegionRectangle(FrameworkElement regionRect, Point startPoint, Point endPoint)
        {
            regionRect.Visibility = Visibility.Visible;
            // Width and height are absolute differences and left/top are the smaller coordinates,
            // so a drag up and left from (100,80) to (40,30) gives a 60 by 50 box placed at
            // (40,30).
            regionRect.Width = Math.Abs(startPoint.X - endPoint.X);
            regionRect.Height = Math.Abs(startPoint.Y - endPoint.Y);

            Canvas.SetLeft(regionRect, Math.Min(startPoint.X, endPoint.X));
            Canvas.SetTop(regionRect, Math.Min(startPoint.Y, endPoint.Y));
        }
    }
}
