/*
 * Draws a custom cursor as the single child of a canvas and moves it to follow mouse positions
 * passed in from outside, hiding it when the point leaves the layer. The mouse-down and mouse-up
 * handlers only forward state to the Cursor element. Positioning places the element's top-left
 * corner so that its fractional center point sits under the pointer. Assigning a ViewManager
 * registers the layer as a service under its own type. Flipping IsCursorUnderHyperlink either
 * shows a hand image or hands the choice back to the view manager's current tool.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System;

namespace GarteTo.Reporting.Silverlight.Client
{
    public class CursorLayer : Canvas
    {
        private bool isCursorUnderHyperlink = false;
        private ViewManager viewManager;

        /// <summary>
        /// Gets or sets the cursor.
        /// </summary>
        /// <value>The cursor.</value>
        public Cursor CurrentCursor { get; set; }

        public bool IsCursorUnderHyperlink
        {
            get { return this.isCursorUnderHyperlink; }
            internal set
            {
                // Only a real change runs CheckCursor, so repeated sets with the same value don't
                // reload the hand image.
                if (this.isCursorUnderHyperlink != value)
                {
                    this.isCursorUnderHyperlink = value;
                    this.CheckCursor();
                }
            }
        }

        public ViewManager ViewManager
        {
            get { return viewManager; }
            set
            {
                viewManager = value;

                // A null assignment skips registration.
                if (viewManager != null)
                {
                    this.ViewManager.AddService(typeof(CursorLayer), this);
                }
            }
        }

        public CursorLayer()
        {
            // The cursor starts 24x24, centered and collapsed, and it stays hidden until the first
            // move inside the layer's bounds.
            CurrentCursor = new Cursor();
            CurrentCursor.CenterPointX = 0.5;
            CurrentCursor.CenterPointY = 0.5;
            CurrentCursor.Width = 24;
            CurrentCursor.Height = 24;
            CurrentCursor.Visibility = Visibility.Collapsed;
            this.Children.Add(CurrentCursor);
        }


        public void OnMouseDown()
        {
            CurrentCursor.IsCursorMouseDown = true;
        }

        public void OnMouseUp()
        {
            CurrentCursor.IsCursorMouseDown = false;
        }

        public void OnMoseMove(Point position)
        {
            // Example: a pointer at (100, 50) with the default 24x24 cursor and centers of 0.5
            // gives left 88, top 38. After the hand cursor is set (32x32, centers 0.3 and 0.2),
            // the same point gives left 90.4, top 43.6.
            double top = position.Y - CurrentCursor.Height * CurrentCursor.CenterPointY;
            double left = position.X - CurrentCursor.Width * CurrentCursor.CenterPointX;
            
            // The bounds include the edges. Outside them the cursor is collapsed and its last
            // position is kept.
            if (position.X >= 0 && position.X <= this.ActualWidth && position.Y >= 0 && position.Y <= this.ActualHeight)
            {
                if (CurrentCursor.Visibility != Visibility.Visible)
                {
                    CurrentCursor.Visibility = Visibility.Visible;
                }

               SetCursorPosition(left,top);
            }
            else
            {
                CurrentCursor.Visibility = Visibility.Collapsed;
            }
        }

        private void SetCursorPosition(double x, double y)
        {
            Canvas.SetTop(CurrentCursor, y);
            Canvas.SetLeft(CurrentCursor, x);
        }

        public void OnMoseLeave()
        {
            CurrentCursor.Visibility = Visibility.Collapsed;
        }

        public virtual void SetCursor(BitmapImage bitmapImage, double centerX, double centerY)
        {
            CurrentCursor.CursorImageSource = bitmapImage;
            // Any image set here resizes the cursor to 32x32, replacing the constructor's 24x24.
            // The center arguments are fractions of that size, not pixels.
            CurrentCursor.Width = 32;
            CurrentCursor.Height = 32;
            CurrentCursor.CenterPointX = centerX;
            CurrentCursor.CenterPointY = centerY;
        }


        private void CheckCursor()
        {
            if (this.IsCursorUnderHyperlink)
            {
                if (this.ViewManager != null)
                {
                    // The hot spot sits 30% across and 20% down the 32-pixel hand image.
                    this.SetCursor(new BitmapImage(new Uri(@"/GarteTo.Reporting.Silverlight.Client;component/Resources/Images/Hand32.png", UriKind.Relative)), 0.3, 0.2);
                }
            }
            else
            {
                // When not over a hyperlink, the view manager's current tool decides which cursor
                // to show.
                ViewManager.Tool.UpdateCursor();
            }
        }

    }
}
