using System;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls.Primitives;

namespace GarteTo.Controls
{
    /// <summary>
    /// Shows content in a light-dismiss popup beside a target element: below, above, left or right
    /// of it as Placement says (Mouse counts as below), kept inside the window.
    /// </summary>
    public class Flyout
    {
        private readonly Popup popup;
        private UIElement content;

        public Flyout()
        {
            popup = new Popup { IsLightDismissEnabled = true };
            popup.Closed += OnPopupClosed;
            Placement = PlacementMode.Bottom;
        }

        /// <summary>
        /// The popup that carries the content.
        /// </summary>
        public Popup Popup
        {
            get { return popup; }
        }

        /// <summary>
        /// The element shown; a change applies at the next opening.
        /// </summary>
        public UIElement Content
        {
            get { return content; }
            set
            {
                content = value;
                if (!popup.IsOpen)
                    popup.Child = null;
            }
        }

        /// <summary>
        /// The element the flyout is placed beside.
        /// </summary>
        public FrameworkElement PlacementTarget { get; set; }

        public PlacementMode Placement { get; set; }

        public bool IsOpen
        {
            get { return popup.IsOpen; }
            set
            {
                if (value == popup.IsOpen)
                    return;
                if (value)
                {
                    popup.Child = content;
                    Place();
                }
                popup.IsOpen = value;
            }
        }

        /// <summary>
        /// Occurs when the flyout has closed, also by light dismiss.
        /// </summary>
        public event EventHandler<object> Closed;

        private void OnPopupClosed(object sender, object e)
        {
            var handler = Closed;
            if (handler != null)
                handler(this, e);
        }

        private void Place()
        {
            if (content == null)
                return;
            content.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            var size = content.DesiredSize;
            var target = new Rect(0, 0, 0, 0);
            if (PlacementTarget != null)
            {
                var origin = PlacementTarget.TransformToVisual(null).TransformPoint(new Point(0, 0));
                target = new Rect(origin.X, origin.Y, PlacementTarget.ActualWidth, PlacementTarget.ActualHeight);
            }

            double x = target.X;
            double y = target.Bottom;
            switch (Placement)
            {
                case PlacementMode.Top:
                    y = target.Y - size.Height;
                    break;
                case PlacementMode.Left:
                    x = target.X - size.Width;
                    y = target.Y;
                    break;
                case PlacementMode.Right:
                    x = target.Right;
                    y = target.Y;
                    break;
            }

            var bounds = Window.Current.Bounds;
            popup.HorizontalOffset = MathHelper.Clamp(x, 0, bounds.Width - size.Width);
            popup.VerticalOffset = MathHelper.Clamp(y, 0, bounds.Height - size.Height);
        }
    }
}
