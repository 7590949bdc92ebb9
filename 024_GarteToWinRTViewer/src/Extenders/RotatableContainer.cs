/*
 * Rotates its content by any angle while taking part in layout with the rotated footprint instead
 * of the unrotated one. The control template supplies a LayoutRoot panel, a RotateTransform and a
 * ContentPresenter, and OnApplyTemplate looks them up. It then pushes the current Angle into the
 * transform and into a matrix that measure and arrange share. Measure finds the largest unrotated
 * size whose rotated bounding box still fits the offered space, measures LayoutRoot with it and
 * reports the rotated box, and arrange centers that box. When the child renders larger than
 * planned, its actual size is stored and a LayoutUpdated handler forces one more measure using
 * that size.
 */
using System;
using System.Linq;
using System.Windows;

using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Shapes;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;

namespace GarteTo.WinRT.Viewer.Extenders
{
    [TemplatePart(Name = PresenterName, Type = typeof(ContentPresenter))]
    public class RotatableContainer : ContentControl
    {
        /// <summary>
        /// Angle Dependency Property
        /// </summary>
        public static readonly DependencyProperty AngleProperty =
            DependencyProperty.Register("Angle",
                typeof(double),
                typeof(RotatableContainer),
                new PropertyMetadata(0d, AngleChanged));

        /// <summary>
        /// IsRotatableControlProperty Dependency Property
        /// </summary>
        public static readonly DependencyProperty IsRotatableControlProperty =
            DependencyProperty.RegisterAttached("IsRotatableControl",
                typeof(bool),
                typeof(RotatableContainer),
                new PropertyMetadata(false));


        /// <summary>
        /// Rotation in degrees; each change goes through AngleChanged, which updates the transform
        /// and remeasures.
        /// </summary>
        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }
        /// <summary>
        /// Tolerance used by IsSizeSmaller so that rounding noise does not count as a size
        /// difference.
        /// </summary>
        private const double AcceptableDelta = .0001;
        /// <summary>
        /// Child's actual size, saved by ArrangeOverride when the child outgrew the planned size;
        /// Size.Empty means nothing is stored.
        /// </summary>
        private Size _childActualSize = Size.Empty;
        private const string PresenterName = "Presenter";
        private Panel _layoutRoot = null;
        private RotateTransform _rotateTransform = null;
        /// <summary>
        /// Rotation matrix for the current Angle, used to compute rotated bounding boxes in measure
        /// and arrange.
        /// </summary>
        private Matrix _transformation;

        private ContentPresenter _contentPresenter = null;
        /// <summary>
        /// The presented content when it is a FrameworkElement, otherwise the presenter itself;
        /// null until the template is applied.
        /// </summary>
        private FrameworkElement Child
        {
            get
            {
                if (_contentPresenter == null) return null;
                return _contentPresenter.Content as FrameworkElement ?? _contentPresenter;
            }
        }

        public static bool GetIsRotatableControl(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsRotatableControlProperty);
        }

        public static void SetIsRotatableControl(DependencyObject obj, bool value)
        {
            obj.SetValue(IsRotatableControlProperty, value);
        }

        public RotatableContainer()
            : base()
        {
            // Links the control to its default style, which provides the template parts looked up
            // in OnApplyTemplate.
            this.DefaultStyleKey = typeof(RotatableContainer);
            this.IsTabStop = false;
            // Lets a stored child size trigger another measure after the current layout pass.
            this.LayoutUpdated += (sender, e) => HandleLayoutUpdated(sender, EventArgs.Empty);
        }

        #region protected override void OnApplyTemplate()

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _layoutRoot = this.GetTemplateChild("LayoutRoot") as Panel;
            _rotateTransform = this.GetTemplateChild("RotateTransform") as RotateTransform;
            _contentPresenter = this.GetTemplateChild(PresenterName) as ContentPresenter;

            // Applies an Angle that was set before the template existed, now that the transform
            // part is available.
            OnAngleChanged(Angle);
        }

        #endregion //protected override void OnApplyTemplate()

        private static void AngleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((RotatableContainer)o).OnAngleChanged((double)e.NewValue);
        }

        /// <summary>
        /// Builds the matrix (cos, sin, -sin, cos), which maps (x, y) to (x cos - y sin, x sin + y
        /// cos); at 90 degrees that gives (-y, x). Without a RotateTransform part the matrix stays
        /// identity, so layout ignores the angle.
        /// </summary>
        private void OnAngleChanged(double newAngle)
        {
            if (_rotateTransform != null)
            {
                _rotateTransform.Angle = newAngle;

                double theta = 2 * Math.PI * newAngle / 360.0;
                double a = Math.Sin(theta);
                double b = Math.Cos(theta);
                _transformation = new Matrix(b, a, -a, b, 0, 0);
            }
            else
            {
                _transformation = Matrix.Identity;
            }
            InvalidateMeasure();
        }

        #region  measure and arrange

        protected override Size MeasureOverride(Size availableSize)
        {
            // Nothing can be sized before the template is applied or when there is no content.
            if (_layoutRoot == null || Content == null) return Size.Empty;

            Size measureBounds;
            // Normally the bounds come from the rotated fit; on the extra pass after an oversized
            // child, they are the stored actual size instead.
            if (_childActualSize == Size.Empty)
            {
                measureBounds = ComputeLargestTransformedSize(availableSize);
            }
            else
            {
                measureBounds = _childActualSize;
            }
            _layoutRoot.Measure(measureBounds);

            // The reported size is the axis-aligned box around the rotated desired size.
            Rect r1 = new Rect(0, 0, _layoutRoot.DesiredSize.Width, _layoutRoot.DesiredSize.Height);
            Rect r2 = RectTransform(r1, _transformation);
            return new Size(r2.Width, r2.Height);
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            FrameworkElement child = Child;

            if (_layoutRoot == null || child == null) return arrangeBounds;

            // LayoutRoot never gets less than it asked for during measure, even when that
            // overflows the rotated fit.
            Size innerInkSize = ComputeLargestTransformedSize(arrangeBounds);
            if (IsSizeSmaller(innerInkSize, _layoutRoot.DesiredSize))
            {
                innerInkSize = _layoutRoot.DesiredSize;
            }
            Rect originalBBox = new Rect(0, 0, innerInkSize.Width, innerInkSize.Height);
            Rect transformedBBox = RectTransform(originalBBox, _transformation);

            // Each offset removes the rotated box's own shift from the origin, then centers the
            // box. Example: 100 by 50 at 90 degrees gives a rotated box with left -50, width 50,
            // top 0 and height 100. In 200 by 200 this yields x = 50 + 75 = 125 and y = 0 + 50 =
            // 50.
            Rect rect = new Rect(-transformedBBox.Left + (arrangeBounds.Width - transformedBBox.Width) / 2,
                               -transformedBBox.Top + (arrangeBounds.Height - transformedBBox.Height) / 2,
                               innerInkSize.Width, innerInkSize.Height);
            _layoutRoot.Arrange(rect);

            // The child's size is stored only when the child outgrew the planned size and nothing
            // is stored yet. The next arrange clears it again, so an oversized child costs one
            // extra measure pass.
            if (IsSizeSmaller(innerInkSize, child.RenderSize) &&
               Size.Empty == _childActualSize)
            {
                _childActualSize = new Size(child.ActualWidth, child.ActualHeight);
            }
            else
            {
                _childActualSize = Size.Empty;
            }

            return arrangeBounds;
        }

        private void HandleLayoutUpdated(object sender, EventArgs e)
        {
            if (_childActualSize != Size.Empty)
            {
                InvalidateMeasure();
            }
        }

        /// <summary>
        /// Returns the largest unrotated size whose rotated bounding box fits arrangeBounds. Angle
        /// is rounded to four decimals so a value such as 90.00001 takes the exact quarter-turn
        /// branch. An infinite side takes the other side's length, so (infinity, 200) becomes 200
        /// by 200; if both sides are infinite they are returned unchanged.
        /// </summary>
        private Size ComputeLargestTransformedSize(Size arrangeBounds)
        {
            double tmpAngle = Math.Round(Angle, 4) % 360;

            if (Double.IsInfinity(arrangeBounds.Width))
            {
                arrangeBounds.Width = arrangeBounds.Height;
            }
            else if (Double.IsInfinity(arrangeBounds.Height))
            {
                arrangeBounds.Height = arrangeBounds.Width;
            }

            Size finalSize;
            if (Double.IsInfinity(arrangeBounds.Width) && Double.IsInfinity(arrangeBounds.Height))
            {
                finalSize = arrangeBounds;
            }
            else if (0 == tmpAngle || 180 == tmpAngle)
            {
                finalSize = arrangeBounds;
            }
            else if (90 == tmpAngle || 270 == tmpAngle)
            {
                finalSize = new Size(arrangeBounds.Height, arrangeBounds.Width);
            }
            else
            {
                // A w by h box, once rotated, has bounding width w cos + h sin and bounding height
                // w sin + h cos. Each limit is a line in the (w, h) plane: the width line meets
                // the axes at x1W and y1W, and the height line at x2H and y2H. The largest area on
                // one such line is at its midpoint.
                double sin = Math.Abs(_transformation.M12); // sine of the angle 
                double cos = Math.Abs(_transformation.M11); // cosine of the angle 

                double x1W = arrangeBounds.Width / cos;
                double y1W = arrangeBounds.Width / sin;

                double x2H = arrangeBounds.Height / sin;
                double y2H = arrangeBounds.Height / cos;

                double x1 = x1W / 2;
                double y1 = y1W / 2;

                double x2 = x2H / 2;
                double y2 = y2H / 2;

                double k = -(y1W / x1W);
                double k_ = -(y2H / x2H);

                // The width line's midpoint is used if it also meets the height limit; otherwise
                // the height line's midpoint if it meets the width limit; otherwise the point
                // where both lines cross. Example: 45 degrees in 100 by 100 gives intercepts of
                // about 141.42 and a midpoint of 70.71 by 70.71, whose rotated box is exactly 100
                // by 100.
                if (y1 <= k_ * x1 + y2H)
                {
                    finalSize = new Size(x1, y1);
                }
                else if (y2 <= k * x2 + y1W)
                {
                    finalSize = new Size(x2, y2);
                }
                else
                {
                    double x = (y2H - y1W) / (k - k_);
                    finalSize = new Size(x, k * x + y1W);
                }
            }
            return finalSize;
        }

        /// <summary>
        /// True when a is narrower or shorter than b by more than AcceptableDelta in either
        /// dimension.
        /// </summary>
        private static bool IsSizeSmaller(Size a, Size b)
        {
            return (a.Width + AcceptableDelta < b.Width) || (a.Height + AcceptableDelta < b.Height);
        }

        /// <summary>
        /// Transforms the four corners and returns their axis-aligned bounds. Example: a 100 by 50
        /// rect at 90 degrees gives corners (0,0), (0,100), (-50,0) and (-50,100), so the result is
        /// Rect(-50, 0, 50, 100).
        /// </summary>
        private static Rect RectTransform(Rect rect, Matrix matrix)
        {
            Point p1 = matrix.Transform(new Point(rect.Left, rect.Top));
            Point p2 = matrix.Transform(new Point(rect.Right, rect.Top));
            Point p3 = matrix.Transform(new Point(rect.Left, rect.Bottom));
            Point p4 = matrix.Transform(new Point(rect.Right, rect.Bottom));

            double x1 = Math.Min(Math.Min(p1.X, p2.X), Math.Min(p3.X, p4.X));
            double y1 = Math.Min(Math.Min(p1.Y, p2.Y), Math.Min(p3.Y, p4.Y));
            double x2 = Math.Max(Math.Max(p1.X, p2.X), Math.Max(p3.X, p4.X));
            double y2 = Math.Max(Math.Max(p1.Y, p2.Y), Math.Max(p3.Y, p4.Y));
            return new Rect(x1, y1, x2 - x1, y2 - y1);
        }

        #endregion //measure and arrange
    }
}
