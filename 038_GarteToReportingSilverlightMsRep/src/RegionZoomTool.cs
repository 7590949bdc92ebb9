/*
 * Lets the user drag a rectangle over the report and zooms the view model to it. MouseDown records
 * the start point in content-layer coordinates and adds a Select adorner. MouseMove stretches the
 * adorner to the pointer, and MouseUp removes it and calls ZoomWindow when the drag is large
 * enough. The _leftButtonMousePressed flag links the three, so moves and releases without a press
 * are ignored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using GarteTo.Reporting.Silverlight.MsReporting.Client;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    /// <summary>
    /// Инструмент масштабирования в указанную область
    /// </summary>
    public class RegionZoomTool : StandardTool
    {
        #region Public Constructors

        public RegionZoomTool(ViewManager manager)
            : base(manager)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the region-zoom image from the assembly resources as the cursor. It does nothing
        /// when no ViewManager is set.
        /// </summary>
        public override void UpdateCursor()
        {
            if (ViewManager != null)
            {
                CursorLayer cursorLayer = ViewManager.GetService<CursorLayer>();
                cursorLayer.SetCursor(new BitmapImage(new Uri("/GarteTo.Reporting.Silverlight.MsReporting.Client;component/Resources/Images/RegionZoomEnabled32.png", UriKind.Relative)),
                                      0.5, .5);
            }
        }

        public override void MouseDown(System.Windows.Input.MouseEventArgs args)
        {
            _leftButtonMousePressed = true;
            _startPoint = args.GetPosition(ViewManager.View.ContentLayer);
            _selectControl = new Select();
            // The viewer's selection style is applied only when one is set. Otherwise the Select
            // control keeps its default look.
            var style = ViewManager.GetService<IReportViewer>().SelectStyle;
            if (style != null)
                _selectControl.Style = style;
            ViewManager.View.AdornersLayer.Children.Add(_selectControl);
        }

        public override void MouseUp(System.Windows.Input.MouseEventArgs args)
        {
            if(_leftButtonMousePressed)
            {
                _leftButtonMousePressed = false;
                ViewManager.View.AdornersLayer.Children.Remove(_selectControl);
                _endPoint = args.GetPosition(ViewManager.View.ContentLayer);
                // Drags of 2 pixels or less in either direction zoom nothing. From (10,10) to
                // (12,60) the width is 2, so no zoom happens.
                if(Math.Abs(_startPoint.X - _endPoint.X) > 2 && Math.Abs(_startPoint.Y - _endPoint.Y) > 2)
                    ViewManager.ViewModel.ZoomWindow(new Rect(_startPoint, _endPoint), true);
            }
        }

        public override void MouseMove(System.Windows.Input.MouseEventArgs args)
        {
            if(_leftButtonMousePressed)
            {
                _endPoint = args.GetPosition(ViewManager.View.ContentLayer);
                ShowRegionRectangle(_selectControl, _startPoint, _endPoint);
            }
        }

        #endregion

        #region Private Methods

        private void ShowRegionRectangle(FrameworkElement regionRect, Point startPoint, Point endPoint)
        {
            regionRect.Visibility = Visibility.Visible;
	        regionRect.Width = Math.Abs(startPoint.X - endPoint.X);
            regionRect.Height = Math.Abs(startPoint.Y - endPoint.Y);
            // Uses the smaller coordinates as the top-left corner, so dragging up or left also
            // works. A start of (100,50) and an end of (40,80) give left 40, top 50, width 60 and
            // height 30.
            Canvas.SetLeft(regionRect, Math.Min(startPoint.X, endPoint.X));
            Canvas.SetTop(regionRect, Math.Min(startPoint.Y, endPoint.Y));
        }

        #endregion

        #region Private Fields

        private bool _leftButtonMousePressed;
        private Point _startPoint;
        private Point _endPoint;
        private FrameworkElement _selectControl;

        #endregion
    }
}
