using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

#if SILVERLIGHT
namespace GarteTo.ReportingServices.Viewer.Client.Extenders
#else
namespace GarteTo.ReportingServices.Viewer.WPF.Extenders
#endif
{
    /// <summary>
    /// Child is the XAML content property, so an element written inside the tag becomes the rotated
    /// child.
    /// </summary>
    [ContentProperty("Child")]
    public class RotatableContainer : Control
    {
        /// <summary>
        /// Registered under the name "Child", not "Content", so bindings and XAML must use "Child".
        /// </summary>
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty
                .Register("Child", typeof(FrameworkElement), typeof(RotatableContainer), new PropertyMetadata(ChildChanged));

        public static readonly DependencyProperty AngleProperty =
            DependencyProperty
                .Register("Angle", typeof(double), typeof(RotatableContainer), new PropertyMetadata(AngleChanged));

        public static readonly DependencyProperty IsRotatableControlProperty =
            DependencyProperty
                .RegisterAttached("IsRotatableControl", typeof(bool), typeof(RotatableContainer), new PropertyMetadata(false));

        private const double AcceptableDelta = 0.0001;
        private Size _childActualSize = Size.Empty;
        private Panel _layoutRoot;
        private RotateTransform _rotateTransform;
        private Matrix _transformation;

        /// <summary>
        /// The template is built in code and holds one Grid whose RenderTransform is the rotation;
        /// the child is placed in that Grid.
        /// </summary>
        public RotatableContainer()
        {
            IsTabStop = false;
#if SILVERLIGHT
            string xaml = @"<ControlTemplate xmlns='http://schemas.microsoft.com/client/2007' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:extender='clr-namespace:GarteTo.ReportingServices.Viewer.Client.Extenders;assembly=GarteTo.ReportingServices.Viewer.Client'><Grid x:Name='LayoutRoot' extender:RotatableContainer.IsRotatableControl=""True""><Grid.RenderTransform><RotateTransform x:Name='RotateTransform'/></Grid.RenderTransform></Grid></ControlTemplate>";
            Template = (ControlTemplate)XamlReader.Parse(xaml);
#else
            string xaml = @"<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:extender='clr-namespace:GarteTo.ReportingServices.Viewer.WPF.Extenders;assembly=GarteTo.ReportingServices.Viewer.WPF'><Grid x:Name='LayoutRoot' extender:RotatableContainer.IsRotatableControl=""True""><Grid.RenderTransform><RotateTransform x:Name='RotateTransform'/></Grid.RenderTransform></Grid></ControlTemplate>";
            Template = (ControlTemplate)XamlReader.Parse(xaml);
#endif

            // LayoutUpdated drives the second measure pass that uses the child's actual size.
            LayoutUpdated += HandleLayoutUpdated;
        }

        public FrameworkElement Child
        {
            get { return (FrameworkElement)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }

        public static bool GetIsRotatableControl(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsRotatableControlProperty);
        }

        public static void SetIsRotatableControl(DependencyObject obj, bool value)
        {
            obj.SetValue(IsRotatableControlProperty, value);
        }

        /// <summary>
        /// Child is cleared and set again so that OnChildChanged runs once LayoutRoot exists; a
        /// child set before the template was applied is otherwise never added.
        /// </summary>
        public override void OnApplyTemplate()
        {
            FrameworkElement oldChild = Child;
            Child = null;

            base.OnApplyTemplate();
            _layoutRoot = GetTemplateChild("LayoutRoot") as Panel;
            _rotateTransform = GetTemplateChild("RotateTransform") as RotateTransform;

            Child = oldChild;
            // Reapplied so the matrix is built from the template's RotateTransform and not left at
            // identity.
            OnAngleChanged(Angle);
        }

        private static void ChildChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((RotatableContainer) o).OnChildChanged((FrameworkElement) e.NewValue);
        }

        private void OnChildChanged(FrameworkElement newContent)
        {
            if (_layoutRoot != null)
            {
                _layoutRoot.Children.Clear();
                if (newContent != null)
                {
                    _layoutRoot.Children.Add(newContent);
                }
                InvalidateMeasure();
            }
        }

        private static void AngleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((RotatableContainer) o).OnAngleChanged((double) e.NewValue);
        }

        /// <summary>
        /// Degrees become radians, e.g. 30 gives about 0.5236, sin 0.5 and cos 0.866. The matrix
        /// matches the render rotation and is used only for layout math.
        /// </summary>
        private void OnAngleChanged(double newAngle)
        {
            if (_rotateTransform != null)
            {
                _rotateTransform.Angle = newAngle;
                double angle = 2 * System.Math.PI * newAngle / 360.0;
                double sin = System.Math.Sin(angle);
                double cos = System.Math.Cos(angle);
                _transformation = new Matrix(cos, sin, -sin, cos, 0, 0);
            }
            else
            {
                _transformation = Matrix.Identity;
            }

            InvalidateMeasure();
        }

        /// <summary>
        /// The reported size is the bounding box of the rotated content. The first pass measures
        /// with the largest rotated size that fits; the next pass reuses the child's actual size.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (_layoutRoot == null || Child == null)
            {
                // Size.Empty has negative infinite dimensions, and it is returned as the desired
                // size when there is nothing to lay out.
                return Size.Empty;
            }

            Size largestSize;
            if (_childActualSize == Size.Empty)
            {
                largestSize = ComputeLargestTransformedSize(availableSize);
            }
            else
            {
                largestSize = _childActualSize;
            }

            _layoutRoot.Measure(largestSize);

            Rect resultRect = RectTransform(new Rect(0, 0, _layoutRoot.DesiredSize.Width, _layoutRoot.DesiredSize.Height),
                                            _transformation);
            return new Size(resultRect.Width, resultRect.Height);
        }

        /// <summary>
        /// The content is arranged at its unrotated size and offset so that its rotated bounding
        /// box is centred in arrangeBounds.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            FrameworkElement child = Child;
            if (_layoutRoot == null || child == null)
            {
                return arrangeBounds;
            }

            Size largestSize = ComputeLargestTransformedSize(arrangeBounds);
            // The rotated fit is never allowed to go below what the content asked for in measure.
            if (IsSizeSmaller(largestSize, _layoutRoot.DesiredSize))
            {
                largestSize = _layoutRoot.DesiredSize;
            }

            Rect resultRect = RectTransform(new Rect(0, 0, largestSize.Width, largestSize.Height), _transformation);
            var resultingRect = new Rect(
                -resultRect.Left + (arrangeBounds.Width - resultRect.Width) / 2,
                -resultRect.Top + (arrangeBounds.Height - resultRect.Height) / 2,
                largestSize.Width, largestSize.Height);
            _layoutRoot.Arrange(resultingRect);

            // The child's actual size is remembered only if the child outgrew the area and no size
            // is stored yet; the next measure then uses it. Otherwise it is cleared, so the loop
            // runs at most once per growth.
            if (IsSizeSmaller(largestSize, child.RenderSize) && Size.Empty == _childActualSize)
            {
                _childActualSize = new Size(child.ActualWidth, child.ActualHeight);
            }
            else
            {
                _childActualSize = Size.Empty;
            }

            return arrangeBounds;
        }

        private void HandleLayoutUpdated(object sender, System.EventArgs e)
        {
            if (Size.Empty != _childActualSize)
            {
                InvalidateMeasure();
            }
        }

        /// <summary>
        /// Returns the largest unrotated rectangle whose rotated bounds fit inside arrangeBounds.
        /// An infinite side borrows the other side; multiples of 90 degrees are handled exactly.
        /// </summary>
        private Size ComputeLargestTransformedSize(Size arrangeBounds)
        {
            // Rounding to 4 decimals lets 90.00001 take the exact 90-degree branch. A negative
            // angle stays negative after %, so -90 falls through to the general math.
            double angle = System.Math.Round(Angle, 4) % 360;
            if (double.IsInfinity(arrangeBounds.Width))
            {
                arrangeBounds.Width = arrangeBounds.Height;
            }
            else if (double.IsInfinity(arrangeBounds.Height))
            {
                arrangeBounds.Height = arrangeBounds.Width;
            }

            if (double.IsInfinity(arrangeBounds.Width) && double.IsInfinity(arrangeBounds.Height))
            {
                return arrangeBounds;
            }

            if (0 == angle || 180 == angle)
            {
                return arrangeBounds;
            }
            
            if (90 == angle || 270 == angle)
            {
                return new Size(arrangeBounds.Height, arrangeBounds.Width);
            }

            // Absolute values fold every quadrant into the 0–90 degree case.
            double sin = System.Math.Abs(_transformation.M12);
            double cos = System.Math.Abs(_transformation.M11);

            // The k values are the intercepts of the bounding lines. The rectangle corner touches
            // either one edge (the m/n half-intercepts) or where the two lines cross.
            double k1 = arrangeBounds.Width / cos;
            double k2 = arrangeBounds.Width / sin;
            double k3 = arrangeBounds.Height / sin;
            double k4 = arrangeBounds.Height / cos;
            double m1 = k1 / 2;
            double n1 = k2 / 2;
            double m2 = k3 / 2;
            double n2 = k4 / 2;
            double k = -(k2 / k1);
            double k_ = -(k4 / k3);

            if (n1 <= k_ * m1 + k4)
            {
                return new Size(m1, n1);
            }
            if (n2 <= k * m2 + k2)
            {
                return new Size(m2, n2);
            }

            double x = (k4 - k2) / (k - k_);
            double y = k * x + k2;
            return new Size(x, y);
        }

        /// <summary>
        /// Bigger in either dimension counts as larger, with a 0.0001 tolerance to absorb
        /// floating-point noise.
        /// </summary>
        private static bool IsSizeSmaller(Size a, Size b)
        {
            return a.Width + AcceptableDelta < b.Width || a.Height + AcceptableDelta < b.Height;
        }

        /// <summary>
        /// Axis-aligned bounds of the four transformed corners. For a 100x50 rect at 90 degrees the
        /// result is 50 wide and 100 tall, with a negative left.
        /// </summary>
        private static Rect RectTransform(Rect rect, Matrix matrix)
        {
            Point tl = matrix.Transform(new Point(rect.Left, rect.Top));
            Point tr = matrix.Transform(new Point(rect.Right, rect.Top));
            Point bl = matrix.Transform(new Point(rect.Left, rect.Bottom));
            Point br = matrix.Transform(new Point(rect.Right, rect.Bottom));

            double left = System.Math.Min(System.Math.Min(tl.X, tr.X), System.Math.Min(bl.X, br.X));
            double top = System.Math.Min(System.Math.Min(tl.Y, tr.Y), System.Math.Min(bl.Y, br.Y));
            double right = System.Math.Max(System.Math.Max(tl.X, tr.X), System.Math.Max(bl.X, br.X));
            double bottom = System.Math.Max(System.Math.Max(tl.Y, tr.Y), System.Math.Max(bl.Y, br.Y));

            return new Rect(left, top, right - left, bottom - top);
        }
    }
}
