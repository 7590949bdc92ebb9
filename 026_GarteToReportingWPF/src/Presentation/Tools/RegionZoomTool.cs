/*
 * Rubber-band zoom tool. Mouse down adds a Select control to the adorners layer, styled by the
 * IReportViewer SelectStyle if one is set. Moves resize it to the rectangle between the start
 * point and the current point. Mouse up removes it and zooms the view to that rectangle when the
 * drag spans more than 2 px on both axes. The StandardTool handlers are not called, so clicks and
 * hover events are not raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using GarteTo.Reporting.WPF.Controls;
using GarteTo.Reporting.WPF.Managing;
using GarteTo.Reporting.WPF.Model;

namespace GarteTo.Reporting.WPF.Presentation.Tools
{
	internal class RegionZoomTool : StandardTool
	{
		private bool leftButtonMousePressed = false;
		private Point startPoint, endPoint;
		FrameworkElement selectControl;

		public RegionZoomTool (ViewManager manager)
			: base (manager)
		{
		}

		public override void UpdateCursor ()
		{
			if (ViewManager != null)
			{
				var cursorLayer = ViewManager.GetService<CursorLayer> ();
				cursorLayer.SetCursor (new BitmapImage (new Uri ("/GarteTo.Reporting.WPF;component/Resources/Images/RegionZoomEnabled32.png", UriKind.Relative)), 0.5, 0.5);
			}
		}

		public override void MouseDown (MouseEventArgs args)
		{
			leftButtonMousePressed = true;
			this.startPoint = args.GetPosition (ViewManager.View.ContentLayer);
			selectControl = new Select ();

			// Requires a registered IReportViewer service; the style is read from it directly.
			var style = this.ViewManager.GetService<IReportViewer> ().SelectStyle;
			if (style != null)
				selectControl.Style = style;

			ViewManager.View.AdornersLayer.Children.Add (selectControl);
		}

		public override void MouseUp (MouseEventArgs args)
		{
			if (leftButtonMousePressed)
			{
				leftButtonMousePressed = false;
				ViewManager.View.AdornersLayer.Children.Remove (selectControl);
				this.endPoint = args.GetPosition (ViewManager.View.ContentLayer);
				// Example: start (10,10) and end (13,40) differ by 3 and 30, so the view zooms.
				// End (11,40) differs by only 1 on X, so nothing happens.
				if (Math.Abs (this.startPoint.X - this.endPoint.X) > 2
					&& Math.Abs (this.startPoint.Y - this.endPoint.Y) > 2)
				{
					// A Rect built from two points is normalized, so drags in any direction give
					// the same region.
					ViewManager.ViewModel.ZoomWindow (new Rect (this.startPoint, this.endPoint), true);
				}
			}
		}

		public override void MouseMove (MouseEventArgs args)
		{
			if (leftButtonMousePressed)
			{
				this.endPoint = args.GetPosition (ViewManager.View.ContentLayer);
				ShowRegionRectangle (selectControl, this.startPoint, this.endPoint);
			}
		}

		/// <summary>
		/// Using absolute sizes and the minimum corner keeps the rectangle correct for drags up or
		/// left. Example: start (50,50) and end (20,80) give left 20, top 50, width 30 and height
		/// 30.
		/// </summary>
		private void ShowRegionRectangle (FrameworkElement regionRect, Point startPoint, Point endPoint)
		{
			regionRect.Visibility = Visibility.Visible;
			regionRect.Width = Math.Abs (startPoint.X - endPoint.X);
			regionRect.Height = Math.Abs (startPoint.Y - endPoint.Y);
			Canvas.SetLeft (regionRect, Math.Min (startPoint.X, endPoint.X));
			Canvas.SetTop (regionRect, Math.Min (startPoint.Y, endPoint.Y));
		}
	}
}
