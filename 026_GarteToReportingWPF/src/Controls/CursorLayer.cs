/*
 * Draws its own cursor image on a canvas and moves it to mouse positions that callers pass in. The
 * image is offset so that its centre point, given as fractions of its size, sits on the mouse, and
 * it is hidden outside the canvas or on leave. Assigning a ViewManager registers the layer as a
 * service, and the hyperlink flag switches between a hand image and the current tool's cursor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using GarteTo.Reporting.WPF.Managing;

namespace GarteTo.Reporting.WPF.Controls
{
    public class CursorLayer : Canvas
    {
        #region Public Properties
        public Cursor CurrentCursor { get; set; }

        public bool IsCursorUnderHyperlink
        {
            get
            {
                return this.isCursorUnderHyperlink;
            }

            internal set
            {
                // Only a real change picks the cursor image again, so repeated moves over the same
                // hyperlink do not reload the bitmap.
                if (this.isCursorUnderHyperlink != value)
                {
                    this.isCursorUnderHyperlink = value;
                    this.CheckCursor();
                }
            }
        }

        internal ViewManager ViewManager
        {
            get
            {
                return this.viewManager;
            }
            set
            {
                this.viewManager = value;
                if (this.viewManager != null)
                {
                    this.ViewManager.AddService(typeof(CursorLayer), this);
                }
            }
        }
        #endregion

        #region Constructors
        public CursorLayer()
        {
            // The cursor starts collapsed at 24 by 24, centred on the image middle, until the
            // first move inside the canvas shows it.
            this.CurrentCursor = new Cursor() 
                                     { 
                                         CenterPointX = 0.5, 
                                         CenterPointY = 0.5, 
                                         Width = 24, 
                                         Height = 24, 
                                         Visibility = Visibility.Collapsed 
                                     };
            this.Children.Add(CurrentCursor);
        } 
        #endregion

        #region Public Methods
        public void OnMouseDown()
        {
            this.CurrentCursor.IsCursorMouseDown = true;
        }

        public void OnMouseUp()
        {
            this.CurrentCursor.IsCursorMouseDown = false;
        }

        public void OnMoseMove(System.Windows.Point position)
        {
            double top = position.Y;
            double left = position.X;
            // At (100, 50) with a 24 by 24 image centred at 0.5, the image's top-left goes to (88,
            // 38).
            top -= (CurrentCursor.Height * CurrentCursor.CenterPointY);
            left -= CurrentCursor.Width * CurrentCursor.CenterPointX;
            // The bounds test uses the raw mouse point, edges included, not the offset corner.
            if ((position.X >= 0) && (position.X <= this.ActualWidth) && (position.Y >= 0) && (position.Y <= this.ActualHeight))
            {
                if (this.CurrentCursor.Visibility != Visibility.Visible)
                {
                    this.CurrentCursor.Visibility = Visibility.Visible;
                }
                this.SetCursorPosition(left, top);
            }
            else
            {
                this.CurrentCursor.Visibility = Visibility.Collapsed;
            }
        }

        private void SetCursorPosition(double x, double y)
        {
            Canvas.SetTop(this.CurrentCursor, y);
            Canvas.SetLeft(this.CurrentCursor, x);
        }

        public void OnMoseLeave()
        {
            this.CurrentCursor.Visibility = Visibility.Collapsed;
        }

        public virtual void SetCursor(System.Windows.Media.Imaging.BitmapImage bitmapImage, double centerX, double centerY)
        {
            this.CurrentCursor.CursorImageSource = bitmapImage;
            // Width and Height become 32 for every image set here, whatever the bitmap's own size.
            this.CurrentCursor.Width = 32;
            this.CurrentCursor.Height = 32;
            this.CurrentCursor.CenterPointX = centerX;
            this.CurrentCursor.CenterPointY = centerY;
        } 
        #endregion

        #region Private Fields
        private bool isCursorUnderHyperlink;
        private ViewManager viewManager;
        #endregion

        #region Private Methods
        private void CheckCursor()
        {
            if (this.IsCursorUnderHyperlink)
            {
                if (ViewManager != null)
                {
                    // The hand's hot spot is at 0.3, 0.2 of the 32-pixel size, so a mouse at (100,
                    // 50) puts the image corner at (90.4, 43.6).
                    SetCursor(new BitmapImage(new System.Uri("/GarteTo.Reporting.WPF;component/Resources/Images/Hand32.png",
                        System.UriKind.Relative)), 0.3, 0.2);
                }
            }
            else
            {
                // Off a hyperlink, the view manager's current tool chooses the cursor, so
                // ViewManager must already be assigned here.
                this.ViewManager.Tool.UpdateCursor();
            }
        }
        #endregion
    }

}
