/*
 * Draws a movable image on a canvas as a custom mouse pointer, or sets the parent's system cursor
 * when custom cursors are off. Host code forwards mouse down, up, move and leave calls here, and
 * move places the image so its hotspot sits under the pointer. Assigning a view manager registers
 * the layer as a service, and its tool is asked for the right cursor whenever the hyperlink flag
 * changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using GarteTo.ReportingServices.Viewer.Client;

namespace GarteTo.ReportingServices.Viewer.Client
{
    public class CursorLayer : Canvas
    {
        /// <summary>
        /// Setting a non-null manager registers this instance under its own type; null is stored
        /// but not registered.
        /// </summary>
        public ViewManager ViewManager
        {
            get { return viewManager; }
            set
            {
                viewManager = value;
                if (viewManager != null)
                    ViewManager.AddService(typeof(CursorLayer), this);
            }
        }

        public Cursor CurrentCursor { get; set; }

        public bool CustomCursorsUsing { get; set; }

        public CursorLayer()
        {
            CustomCursorsUsing = true;

            // The default cursor is 24 by 24 with a centred hotspot and stays hidden until the
            // first move inside the layer.
            CurrentCursor = new Cursor()
            {
                CenterPointX = 0.5,
                CenterPointY = 0.5,
                Width = 24,
                Height = 24,
                Visibility = Visibility.Collapsed
            };

            Children.Add(CurrentCursor);
        }

        public void OnMouseDown()
        {
            CurrentCursor.IsCursorMouseDown = true;
        }

        public void OnMouseUp()
        {
            CurrentCursor.IsCursorMouseDown = false;
        }

        public void OnMouseMove(Point position)
        {
            // Hotspot fractions times size give the offset: with 0.5 on 24 pixels, a pointer at
            // (100, 50) puts the image's top-left at (88, 38).
            double y = position.Y - CurrentCursor.Height * CurrentCursor.CenterPointY;
            double x = position.X - CurrentCursor.Width * CurrentCursor.CenterPointX;
            // Edges count as inside; any point beyond them hides the image rather than moving it.
            if (position.X >= 0 && position.X <= ActualWidth && position.Y >= 0 && position.Y <= ActualHeight)
            {
                if (CurrentCursor.Visibility != Visibility.Visible)
                    CurrentCursor.Visibility = Visibility.Visible;
                SetCursorPosition(x, y);
            }
            else
            {
                CurrentCursor.Visibility = Visibility.Collapsed;
            }
        }

        private void SetCursorPosition(double x, double y)
        {
            // With custom cursors off, the image is not moved, though OnMouseMove still toggles
            // its visibility.
            if (CustomCursorsUsing)
            {
                SetTop(CurrentCursor, y);
                SetLeft(CurrentCursor, x);
            }
        }

        public void OnMouseLeave()
        {
            CurrentCursor.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Every image is shown at 32 by 32, so the centre fractions scale to that: 0.3 and 0.2 put
        /// the hotspot at (9.6, 6.4).
        /// </summary>
        public virtual void SetCursor(BitmapImage bitmapImage, double centerX, double centerY)
        {
            if (CustomCursorsUsing)
            {
                CurrentCursor.CursorImageSource = bitmapImage;
                CurrentCursor.Width = 32;
                CurrentCursor.Height = 32;
                CurrentCursor.CenterPointX = centerX;
                CurrentCursor.CenterPointY = centerY;
            }
            else
            {
                FrameworkElement parent = this.Parent as FrameworkElement;
                if (parent != null)
                    parent.Cursor = Cursors.Arrow;
            }
        }

        public bool IsCursorUnderHyperlink
        {
            get { return isCursorUnderHyperlink; }
            internal set
            {
                // Only a real change calls CheckCursor, so repeated equal sets do not request the
                // cursor again.
                if (isCursorUnderHyperlink != value)
                {
                    isCursorUnderHyperlink = value;
                    CheckCursor();
                }
            }
        }
        #region Private

        private void CheckCursor()
        {
            if (IsCursorUnderHyperlink)
            {
                if (CustomCursorsUsing)
                {
                    if (null != ViewManager)
                        ViewManager.Tool.UpdateCursorLayer("/GarteTo.ReportingServices.Viewer.Client;component/Resources/Images/Hand32.png", 0.3, 0.2);
                }
                else
                {
                    FrameworkElement parent = this.Parent as FrameworkElement;
                    if (parent != null)
                        parent.Cursor = Cursors.Hand;
                }
            }
            else
            {
                // Leaving a hyperlink hands cursor choice back to the tool in both modes.
                ViewManager.Tool.UpdateCursor();
            }
        }
        #endregion

        #region Data

        bool isCursorUnderHyperlink = false;
        ViewManager viewManager;

        #endregion
    }
}
