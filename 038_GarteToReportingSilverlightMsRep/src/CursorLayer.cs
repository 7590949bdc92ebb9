/*
 * Draws a custom cursor image on a canvas layer that follows the mouse instead of the system
 * pointer. Mouse events are passed in from outside through OnMouseDown, OnMouseUp, OnMouseMove and
 * OnMouseLeave, and the image is hidden whenever the pointer leaves the layer's bounds. Setting
 * ViewManager registers the layer as a service under its own type. While IsCursorUnderHyperlink is
 * true, a hand image is shown; when it turns false, the active tool of the view manager is asked
 * to restore its own cursor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    public class CursorLayer : Canvas
    {
        private bool isCursorUnderHyperlink;
        private ViewManager viewManager;

        public CursorLayer()
        {
            // The default cursor is 24x24 with its hot spot at its centre, until SetCursor
            // replaces it.
            CurrentCursor = new Cursor
                                {
                                    CenterPointX = 0.5,
                                    CenterPointY = 0.5,
                                    Width = 24,
                                    Height = 24
                                            };

            Children.Add(CurrentCursor);
        }

        public Cursor CurrentCursor { get; set; }

        public bool IsCursorUnderHyperlink
        {
            get
            {
                return isCursorUnderHyperlink;
            }

            internal set
            {
                // CheckCursor runs only when the value really changes, so repeated moves over the
                // same hyperlink do not reload the hand image.
                if (isCursorUnderHyperlink != value)
                {
                    isCursorUnderHyperlink = value; CheckCursor();
                }
            }
        }

        public ViewManager ViewManager
        {
            get
            {
                return viewManager;
            }

            set
            {
                viewManager = value;
                if (viewManager != null)
                {
                    // The layer is registered with the view manager under its own type, so other
                    // parts can find it there.
                    ViewManager.AddService(typeof(CursorLayer), this);
                }
            }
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
            // The hot spot is subtracted to get the image's top-left corner; for example, at
            // position (100,50) a 24x24 cursor centred at 0.5 is placed at (88,38).
            var curPosY = position.Y - (CurrentCursor.Height * CurrentCursor.CenterPointY);
            var curPosX = position.X - (CurrentCursor.Width * CurrentCursor.CenterPointX);
            
            // The bounds test is inclusive at both edges, and it uses the raw pointer position
            // rather than the shifted corner.
            if (position.X >= 0 && position.X <= ActualWidth && position.Y >= 0 && position.Y <= ActualHeight)
            {
                if (CurrentCursor.Visibility != Visibility.Visible)
                {
                    CurrentCursor.Visibility = Visibility.Visible;
                }

                SetCursorPosition(curPosX, curPosY);
            }
            else
            {
                CurrentCursor.Visibility = Visibility.Collapsed;
            }
        }

        private void SetCursorPosition(double x, double y)
        {
            SetTop(CurrentCursor, y);
            SetLeft(CurrentCursor, x);
        }

        public void OnMouseLeave()
        {
            CurrentCursor.Visibility = Visibility.Collapsed;
        }

        public virtual void SetCursor(BitmapImage bitmapImage, double centerX, double centerY)
        {
            CurrentCursor.CursorImageSource = bitmapImage;
            // Any image given here is shown at 32x32, and the centre point is a fraction of that
            // size: 0.3 and 0.2 put the hot spot at (9.6, 6.4).
            CurrentCursor.Width = 32;
            CurrentCursor.Height = 32;
            CurrentCursor.CenterPointX = centerX;
            CurrentCursor.CenterPointY = centerY;
        }

        private void CheckCursor()
        {
            if (IsCursorUnderHyperlink)
            {
                if (ViewManager != null)
                {

                    // показываем курсор-руку на гиперссылках
                    SetCursor(new BitmapImage(new Uri("/GarteTo.Reporting.Silverlight.MsReporting.Client;component/Resources/Images/Hand32.png", UriKind.Relative)), 0.3, 0.2);
                }
            }
            else
            {
                // When the pointer leaves a hyperlink, the current tool chooses the cursor again,
                // so tool-specific cursors come back.
                ViewManager.Tool.UpdateCursor();
            }
        }
    }
}
