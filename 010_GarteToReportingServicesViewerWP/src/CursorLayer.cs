/*
 * Canvas that draws a custom Cursor element and moves it with the mouse, which the host reports
 * through the On... methods. The hyperlink flag switches to a hand image through ViewManager.Tool.
 * With CustomCursorsUsing off, the parent's system cursor is set instead.
 */
using System.ComponentModel.Design;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Input;

namespace GarteTo.ReportingServices.Viewer.WPF
{
	public class CursorLayer : Canvas
	{
		#region Fields
		private bool isCursorUnderHyperlink = false;
        private ViewManager viewManager;
        #endregion Fields

        #region Properties

        public Cursor CurrentCursor { get; set; }

		public bool CustomCursorsUsing { get; set; }

		public bool IsCursorUnderHyperlink
		{
			get
			{
				return isCursorUnderHyperlink;
			}
			internal set
			{
				// CheckCursor runs only when the value actually changes, so repeated hover updates
				// do not reload the cursor.
				if (isCursorUnderHyperlink != value)
				{
					isCursorUnderHyperlink = value;
					CheckCursor();
				}
			}
		}

        public ViewManager ViewManager
        {
            get { return viewManager; }
            set
            {
                viewManager = value;
                // Registers this layer as a service under its own type each time a non-null
                // manager is assigned.
                if (viewManager != null)
                {
                    this.ViewManager.AddService(typeof(CursorLayer), this);
                }
            }
        }

        #endregion Properties

        #region Constructor

		public CursorLayer()
        {
            this.CustomCursorsUsing = true;

            // Starts hidden at 24x24 with the hotspot in the middle. It becomes visible on the
            // first mouse move inside the layer.
            this.CurrentCursor = new Cursor
            {
                CenterPointX = 0.5,
                CenterPointY = 0.5,
                Width = 24,
                Height = 24,
                Visibility = Visibility.Hidden
            };

            this.Children.Add(this.CurrentCursor);
		}

        #endregion Constructor

        public void OnMouseDown()
        {
            this.CurrentCursor.IsCursorMouseDown = true;
        }

        public void OnMouseUp()
        {
            this.CurrentCursor.IsCursorMouseDown = false;
        }

		public void OnMouseMove(Point position)
		{
			// These offsets put the hotspot on the pointer. For example, at (100, 50) with a 24x24
			// cursor and center 0.5, left is 88 and top is 38.
			double top = position.Y - this.CurrentCursor.Height * this.CurrentCursor.CenterPointY;
			double left = position.X - this.CurrentCursor.Width * this.CurrentCursor.CenterPointX;

			// The bounds include the edges. Outside them the cursor is hidden, not moved.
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
                this.CurrentCursor.Visibility = Visibility.Hidden;
			}
		}

		private void SetCursorPosition(double x, double y)
		{
			if (this.CustomCursorsUsing)
			{
                SetTop(this.CurrentCursor, y);
				SetLeft(this.CurrentCursor, x);
			}
		}

		public void OnMouseLeave()
		{
			this.CurrentCursor.Visibility = Visibility.Hidden;
		}

		public virtual void SetCursor(BitmapImage bitmapImage, double centerX, double centerY)
		{
			if (this.CustomCursorsUsing)
			{
                this.CurrentCursor.CursorImageSource = bitmapImage;
                // Custom images are always shown at 32x32, replacing the 24x24 starting size.
                // centerX and centerY are fractions of that size.
                this.CurrentCursor.Width = 32;
                this.CurrentCursor.Height = 32; 

                this.CurrentCursor.CenterPointX = centerX;
                this.CurrentCursor.CenterPointY = centerY;
			}
			else
			{ 
				// Without custom cursors, the image and center are ignored, and the parent gets
				// the standard arrow if it is a FrameworkElement.
				if (this.Parent is FrameworkElement)
				{
					((FrameworkElement)this.Parent).Cursor = System.Windows.Input.Cursors.Arrow;
				}
			}
		}

		private void CheckCursor()
		{
			if (this.IsCursorUnderHyperlink)
			{
				if (CustomCursorsUsing)
				{
                    if (ViewManager != null)
                    {
                        // The hand image's hotspot is placed at 0.3 and 0.2 of its 32x32 size.
                        this.ViewManager.Tool.UpdateCursorLayer("/GarteTo.ReportingServices.Viewer.WPF;component/Resources/Images/Hand32.png", 0.3, 0.2);
                    }
				}
				else
				{
					if (this.Parent is FrameworkElement)
					{
						((FrameworkElement)this.Parent).Cursor = System.Windows.Input.Cursors.Hand;
					}
				}
			}
			else
			{
                // On leaving a hyperlink, the tool's own cursor is used in both custom and system
                // modes.
                if (ViewManager != null)
                {
                    this.ViewManager.Tool.UpdateCursor();
                }
			}
		}
	}
}
