/*
 * Lays out a single child inside a fixed box given by the panel's own Width and Height. It places
 * the child using two attached alignment properties and can turn the whole panel by a quarter-turn
 * multiple. Each measure pass first refreshes the render transform from Angle, then measures only
 * the first child and sets a clip to the box so anything outside it is hidden. Arrange places that
 * child at a point worked out from its desired size, the box and its alignment, with left and
 * right swapped for right-to-left flow. The availableSize and finalSize handed in by the layout
 * system are not used for the result.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using System.Windows;

namespace GarteTo.WinRT.Viewer.Extenders
{
    public class AlignmentPanel : Panel
    {
        /// <summary>
        /// Attached vertical alignment read by GetLocation; a child that sets nothing is treated as
        /// Top.
        /// </summary>
        public static readonly DependencyProperty VAlignmentProperty =
            DependencyProperty.RegisterAttached("VerticalAlignment", typeof(VerticalAlignment), typeof(AlignmentPanel), new PropertyMetadata(VerticalAlignment.Top));
        /// <summary>
        /// Attached horizontal alignment with default Left; GetLocation mirrors Left and Right for
        /// right-to-left children.
        /// </summary>
        public static readonly DependencyProperty HAlignmentProperty =
            DependencyProperty.RegisterAttached("HAlignment", typeof(HorizontalAlignment), typeof(AlignmentPanel), new PropertyMetadata(HorizontalAlignment.Left));

        /// <summary>
        /// Backing field for Angle; it is a plain field, so changing it starts no layout pass by
        /// itself.
        /// </summary>
        private double _angle;

        public AlignmentPanel()
            : base()
        {
        }

        /// <summary>
        /// Width and Height of the box before rotation: for any Angle that is not a multiple of 180
        /// they are swapped, so a panel 200 wide and 100 high at 90 degrees gives 100 by 200.
        /// </summary>
        private Windows.Foundation.Size OriginalSize
        {
            get
            {
                if (Angle % 180 == 0)
                    return new Windows.Foundation.Size(Width, Height);
                else
                    return new Windows.Foundation.Size(Height, Width);
            }
        }

        protected override Windows.Foundation.Size MeasureOverride(Windows.Foundation.Size availableSize)
        {
            // Runs before measuring so the render transform matches the current Angle on every
            // pass.
            SetRotation();

            if (Children.Count > 0)
            {
                // With ClipText set, the child is measured with an effectively unbounded height so
                // it can report its full height; the clip below still cuts whatever falls outside
                // the panel's Height.
                if ((bool)Children[0].GetValue(TextBlockEx.ClipTextProperty))
                    Children[0].Measure(GetElementSize(Width, int.MaxValue));
                else
                    Children[0].Measure(GetElementSize(Width, Height));
            }

            // The clip rectangle starts at (0,0) in the panel's own coordinates, so it turns
            // together with the render transform.
            var clip = new Windows.UI.Xaml.Media.RectangleGeometry();
            clip.Rect = new Windows.Foundation.Rect(new Windows.Foundation.Point(0, 0), GetElementSize(Width, Height));
            this.Clip = clip;

            return GetElementSize(Width, Height);
        }

        protected override Windows.Foundation.Size ArrangeOverride(Windows.Foundation.Size finalSize)
        {
            if (Children.Count > 0)
            {
                // The child is placed at the computed point with its own desired size, which may
                // exceed the box and is then cut by the clip.
                var element = Children[0] as FrameworkElement;
                Children[0].Arrange(new Windows.Foundation.Rect(GetLocation(new Windows.Foundation.Size(Width, Height), element), element.DesiredSize));
            }

            return GetElementSize(Width, Height);
        }

        /// <summary>
        /// Works out the child's top-left corner within avaliableSize. Example: for a box 100 high
        /// and a child 40 high, Center gives Y = 50 - 20 = 30 and Bottom gives 60. Values such as
        /// Stretch fall back to 0.
        /// </summary>
        private Windows.Foundation.Point GetLocation(Windows.Foundation.Size avaliableSize, FrameworkElement child)
        {
            var location = new Windows.Foundation.Point(0, 0);
            var childSize = child.DesiredSize;

            var rigthToLeft = (FlowDirection)child.GetValue(FlowDirectionProperty) == FlowDirection.RightToLeft;

            var vAlignment = GetVAlignment(child);
            var hAlignment = GetHAlignment(child);

            if (vAlignment == VerticalAlignment.Top)
                location.Y = 0;
            else if (vAlignment == VerticalAlignment.Center)
            {
                var size = GetElementSize(avaliableSize);
                location.Y = (size.Height / 2) - (childSize.Height / 2);
            }
            else if (vAlignment == VerticalAlignment.Bottom)
            {
                var size = GetElementSize(avaliableSize);
                location.Y = size.Height - childSize.Height;
            }
            else
                location.Y = 0;

            // Horizontal placement uses the flow-corrected alignment, so Left on a right-to-left
            // child acts as Right.
            if (GetHorizontalAlignment(hAlignment, rigthToLeft) == HorizontalAlignment.Left)
                location.X = 0;
            else if (GetHorizontalAlignment(hAlignment, rigthToLeft) == HorizontalAlignment.Center)
            {
                var size = GetElementSize(avaliableSize);
                location.X = (size.Width / 2) - (childSize.Width / 2);
            }
            else if (GetHorizontalAlignment(hAlignment, rigthToLeft) == HorizontalAlignment.Right)
                location.X = GetElementSize(avaliableSize).Width - childSize.Width;
            else
                location.X = 0;

            return location;
        }

        /// <summary>
        /// Swaps Left and Right when rigthToLeft is true; Center, Stretch and all left-to-right
        /// values pass through unchanged.
        /// </summary>
        private HorizontalAlignment GetHorizontalAlignment(HorizontalAlignment horizontalAlignment, bool rigthToLeft)
        {
            if (horizontalAlignment == HorizontalAlignment.Right)
                if (rigthToLeft == true)
                    return HorizontalAlignment.Left;
            if (horizontalAlignment == HorizontalAlignment.Left)
                if (rigthToLeft == true)
                    return HorizontalAlignment.Right;

            return horizontalAlignment;
        }

        /// <summary>
        /// Only an Angle of exactly 90, 180 or 270 sets a new transform; any other value leaves
        /// RenderTransform as it was. The centers keep the turned box starting at the origin. A 90
        /// degree turn about (c, c) maps (x, y) to (2c - y, x). Here c is half of
        /// OriginalSize.Width, which is the panel's Height, so y from 0 to Height lands on x from 0
        /// to Height.
        /// </summary>
        private void SetRotation()
        {
            if (Angle == 90)
            {
                var transform = new Windows.UI.Xaml.Media.RotateTransform();
                transform.Angle = Angle;
                transform.CenterX = OriginalSize.Width / 2;
                transform.CenterY = OriginalSize.Width / 2;
                this.RenderTransform = transform;
            }
            if (Angle == 180)
            {
                var transform = new Windows.UI.Xaml.Media.RotateTransform();
                transform.Angle = Angle;
                transform.CenterX = OriginalSize.Width / 2;
                transform.CenterY = OriginalSize.Height / 2;
                this.RenderTransform = transform;
            }
            // A 270 degree turn about (c, c) maps (x, y) to (y, 2c - x). Here c is half of
            // OriginalSize.Height, which is the panel's Width, so x from 0 to Width lands on y
            // from 0 to Width.
            if (Angle == 270)
            {
                var transform = new Windows.UI.Xaml.Media.RotateTransform();
                transform.Angle = Angle;
                transform.CenterX = OriginalSize.Height / 2;
                transform.CenterY = OriginalSize.Height / 2;
                this.RenderTransform = transform;
            }
        }

        private Windows.Foundation.Size GetElementSize(FrameworkElement element)
        {
            return GetElementSize(element.DesiredSize.Width, element.DesiredSize.Height);
        }

        private Windows.Foundation.Size GetElementSize(Windows.Foundation.Size elementSize)
        {
            return GetElementSize(elementSize.Width, elementSize.Height);
        }

        /// <summary>
        /// Every overload ends here and only packs the two numbers into a Size.
        /// </summary>
        private Windows.Foundation.Size GetElementSize(double width, double height)
        {
            return new Windows.Foundation.Size(width, height);
        }

        public static VerticalAlignment GetVAlignment(DependencyObject obj)
        {
            return (VerticalAlignment)obj.GetValue(VAlignmentProperty);
        }

        public static void SetVAlignment(DependencyObject obj, VerticalAlignment value)
        {
            obj.SetValue(VAlignmentProperty, value);
        }

        public static HorizontalAlignment GetHAlignment(DependencyObject obj)
        {
            return (HorizontalAlignment)obj.GetValue(HAlignmentProperty);
        }

        public static void SetHAlignment(DependencyObject obj, HorizontalAlignment value)
        {
            obj.SetValue(HAlignmentProperty, value);
        }

        /// <summary>
        /// Rotation in degrees, read by SetRotation and OriginalSize during measure.
        /// </summary>
        public double Angle
        {
            get
            {
                return _angle;
            }
            set
            {
                _angle = value;
            }
        }
    }
}
