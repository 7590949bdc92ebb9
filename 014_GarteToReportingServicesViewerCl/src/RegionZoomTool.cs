using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System;

#if SILVERLIGHT
namespace GarteTo.ReportingServices.Viewer.Client
#else
namespace GarteTo.ReportingServices.Viewer.WPF
#endif
{
    public class RegionZoomTool : StandardTool
    {
        bool _leftButtonMousePressed;
        Point _startPoint;
        Point _endPoint;
        FrameworkElement _selectControl;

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
#if SILVERLIGHT
            return "/GarteTo.ReportingServices.Viewer.Client;component/Resources/Images/RegionZoomEnabled32.png";
#else
            return "/GarteTo.ReportingServices.Viewer.WPF;component/Resources/Images/RegionZoomEnabled32.png";
#endif
        }

        protected override bool HasSystemCursor()
        {
            return false;
        }

        public override void MouseDown(MouseEventArgs args)
        {
            _leftButtonMousePressed = true;
            var coord = args.GetPosition(this.ViewManager.View.ContentLayer);
            _startPoint = coord;
            // Each press adds a new selection adorner, and MouseUp removes it. A press without a
            // matching release leaves it in the layer.
            _selectControl = new Select();
            var styleSelect = ViewManager.GetService<IReportViewer>().SelectStyle;
            if (styleSelect != null)
            {
                _selectControl.Style = styleSelect;
            }
            ViewManager.View.AdornersLayer.Children.Add(_selectControl);
        }

        public override void MouseUp(MouseEventArgs args)
        {
            // A release with no press recorded by this tool does nothing.
            if (_leftButtonMousePressed)
            {
                _leftButtonMousePressed = false;
                ViewManager.View.AdornersLayer.Children.Remove(_selectControl);
                var coord = args.GetPosition(this.ViewManager.View.ContentLayer);
                _endPoint = coord;
                // The drag must exceed 2 px on both axes. A click or a thin line does not zoom
                // into a near-zero rectangle.
                if (Math.Abs(_startPoint.X - _endPoint.X) > 2
                    && Math.Abs(_startPoint.Y - _endPoint.Y) > 2)
                {
                    // Rect built from two corners holds both points, so dragging in any direction
                    // gives the same region.
                    this.ViewManager.ViewModel.ZoomWindow(new Rect(_startPoint, _endPoint), true);
                }
            }
        }

        public override void MouseMove(MouseEventArgs args)
        {
            if (_leftButtonMousePressed)
            {
                var coord = args.GetPosition(this.ViewManager.View.ContentLayer);
                _endPoint = coord;
                this.ShowRegionRectangle(_selectControl, _startPoint, _endPoint);
            }
        }

        /// <summary>
        /// Width and height cannot be negative, so size uses Abs and the top-left uses Min. Start
        /// (100,50) and end (40,80) give left 40, top 50, width 60, height 30.
        /// </summary>
        void ShowRegionRectangle(FrameworkElement regionRect, Point startPoint, Point endPoint)
        {
            regionRect.Visibility = Visibility.Visible;
            regionRect.Width = Math.Abs(startPoint.X - endPoint.X);
            regionRect.Height = Math.Abs(startPoint.Y - endPoint.Y);
            Canvas.SetLeft(regionRect, Math.Min(startPoint.X, endPoint.X));
            Canvas.SetTop(regionRect, Math.Min(startPoint.Y, endPoint.Y));
        }
    }
}
