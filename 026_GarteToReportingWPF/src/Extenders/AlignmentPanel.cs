/*
 * Lays out only the first child inside a box fixed by the panel's own Width and Height, which it
 * reports as its size in both measure and arrange and uses as its clip. The child is placed by the
 * VAlignment and HAlignment attached properties read from it, with Left and Right swapped when the
 * child's FlowDirection is RightToLeft. Each measure pass first turns Angle into a
 * RenderTransform.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GarteTo.Reporting.WPF.Extenders
{
    public class AlignmentPanel : Panel
    {
        /// <summary>
        /// The identifier and the registered name are both VAlignment, as the horizontal property
        /// keeps "HAlignment".
        /// </summary>
        public static readonly DependencyProperty VAlignmentProperty =
            DependencyProperty.RegisterAttached("VAlignment", typeof(VerticalAlignment), typeof(AlignmentPanel),
                                                new PropertyMetadata(VerticalAlignment.Top));

        /// <summary>
        /// With VAlignment defaulting to Top, a child that sets neither property sits at the
        /// top-left, or at the top-right under RightToLeft.
        /// </summary>
        public static readonly DependencyProperty HAlignmentProperty =
            DependencyProperty.RegisterAttached("HAlignment", typeof(HorizontalAlignment), typeof(AlignmentPanel),
                                                new PropertyMetadata(HorizontalAlignment.Left));

        /// <summary>
        /// The Angle setter does not invalidate layout, so a new angle takes effect only at the
        /// next measure pass, through SetRotation.
        /// </summary>
        private double _angle;

        /// <summary>
        /// Quarter turns swap the sides: Width 100, Height 40 and Angle 90 give 40 by 100, while 0
        /// or 180 keeps 100 by 40.
        /// </summary>
        private Size OriginalSize
        {
            get
            {
                if (Angle%180 == 0)
                {
                    return new Size(Width, Height);
                }
                else
                {
                    return new Size(Height, Width);
                }
            }
        }

	    /// <summary>
	    /// Further children are never measured or arranged, and availableSize is ignored in favour
	    /// of the panel's Width and Height.
	    /// </summary>
	    protected override System.Windows.Size MeasureOverride(System.Windows.Size availableSize)
        {
            SetRotation();
            if (Children.Count > 0)
            {
                // A ClipText child is bounded only in width, so it may measure taller than the
                // panel; the clip set below cuts off the excess.
                if ((bool) Children[0].GetValue(TextBlockEx.ClipTextProperty))
                {
                    Children[0].Measure(GetElementSize(Width, double.PositiveInfinity));
                }
                else
                {
                    Children[0].Measure(GetElementSize(Width, Height));
                }
            }
            Clip = new RectangleGeometry{Rect = new Rect(new Point(0,0), GetElementSize(Width, Height))};
            return GetElementSize(Width, Height) ;
        }

        /// <summary>
        /// The child keeps its desired size and is only offset by GetLocation; finalSize is not
        /// used.
        /// </summary>
        protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
        {
            if (Children.Count > 0)
            {
                var element = Children[0] as FrameworkElement;
                Children[0].Arrange(new Rect(GetLocation(new Size(Width, Height), element), element.DesiredSize));
            }
            return GetElementSize(Width, Height);
        }

        /// <summary>
        /// For height 40 and a child 10 high, Top gives Y 0, Center 15 and Bottom 30; Stretch falls
        /// back to 0. X follows the same rule after the RightToLeft mirroring.
        /// </summary>
        private Point GetLocation(Size avaliableSize, FrameworkElement child)
        {
            Point result = new Point(0, 0);
            Size size = child.DesiredSize;
            bool rigthToLeft = (FlowDirection) child.GetValue(FlowDirectionProperty) == FlowDirection.RightToLeft;
            
            VerticalAlignment childVAlignmnet = GetVAlignment(child);
            HorizontalAlignment childHAlignment = GetHAlignment(child);
            
            if (childVAlignmnet == VerticalAlignment.Top)
            {
                result.Y = 0;
            }
            else if (childVAlignmnet == VerticalAlignment.Center)
            {
                result.Y = GetElementSize(avaliableSize).Height / 2 - size.Height / 2;
            }
            else if (childVAlignmnet == VerticalAlignment.Bottom)
            {
                // A child taller than the panel gets a negative offset, e.g. 50 high in 40 gives Y
                // -10, and is then clipped.
                result.Y = GetElementSize(avaliableSize).Height - size.Height;
            }
            else
            {
                result.Y = 0;
            }

            // With width 100 and a child 30 wide, Right gives X 70 and Center gives 35.
            if (GetHorizontalAlignment(childHAlignment, rigthToLeft) == HorizontalAlignment.Left)
            {
                result.X = 0;
            }
            else if (GetHorizontalAlignment(childHAlignment, rigthToLeft) == HorizontalAlignment.Center)
            {
                result.X = GetElementSize(avaliableSize).Width / 2 - size.Width / 2;
            }
            else if (GetHorizontalAlignment(childHAlignment, rigthToLeft) == HorizontalAlignment.Right)
            {
                result.X = GetElementSize(avaliableSize).Width - size.Width;
            }
            else
            {
                result.X = 0;
            }
            return result;
        }

        /// <summary>
        /// Mirrors Left and Right only; Center and Stretch pass through whatever the flow
        /// direction.
        /// </summary>
        private HorizontalAlignment GetHorizontalAlignment(HorizontalAlignment horizontalAlignment, bool rigthToLeft)
        {
            if (horizontalAlignment == HorizontalAlignment.Right)
            {
                return rigthToLeft
                           ? HorizontalAlignment.Left
                           :horizontalAlignment;
            }
            else if (horizontalAlignment == HorizontalAlignment.Left)
            {
                return rigthToLeft
                           ? HorizontalAlignment.Right
                           : horizontalAlignment;
            }
            return horizontalAlignment;
        }

        public double Angle
        {
            get { return _angle; }
            set
            {
                _angle = value;
            }
        }

        /// <summary>
        /// Only exactly 90, 180 and 270 assign a transform. The centres keep the turned box at the
        /// top-left: for Width 100 and Height 40, 90 degrees turns about (20,20) and 270 about
        /// (50,50), both yielding a 40 by 100 box at the origin, while 180 turns in place about
        /// (50,20).
        /// </summary>
        private void SetRotation()
        {
            if (Angle == 90)
            {
                RenderTransform = new RotateTransform()
                                      {
                                          Angle = Angle,
                                          CenterX = OriginalSize.Width / 2,
                                          CenterY = OriginalSize.Width / 2
                                      };
            }
            if (Angle == 180)
            {
                RenderTransform = new RotateTransform()
                {
                    Angle = Angle,
                    CenterX = OriginalSize.Width / 2,
                    CenterY = OriginalSize.Height / 2
                };
            }
            if (Angle == 270)
            {
                RenderTransform = new RotateTransform()
                {
                    Angle = Angle,
                    CenterX = OriginalSize.Height / 2,
                    CenterY = OriginalSize.Height / 2
                };
            }
        }

        private Size GetElementSize(FrameworkElement element)
        {
            return GetElementSize(element.DesiredSize.Width, element.DesiredSize.Height);
        }

        private Size GetElementSize(Size elementSize)
        {
            return GetElementSize(elementSize.Width, elementSize.Height);
        }

        private Size GetElementSize(double width, double height)
        {
            return new Size(width, height);
        }
        public static VerticalAlignment GetVAlignment(DependencyObject obj)
        {
            return (VerticalAlignment) obj.GetValue(VAlignmentProperty);
        }

        public static void SetVAlignment(DependencyObject obj, VerticalAlignment value)
        {
            obj.SetValue(VAlignmentProperty, value);
        }

        public static HorizontalAlignment GetHAlignment(DependencyObject obj)
        {
            return (HorizontalAlignment) obj.GetValue(HAlignmentProperty);
        }

        public static void SetHAlignment(DependencyObject obj, HorizontalAlignment value)
        {
            obj.SetValue(HAlignmentProperty, value);
        }
    }
}
