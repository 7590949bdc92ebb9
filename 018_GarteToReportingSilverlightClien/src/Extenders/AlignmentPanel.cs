/*
 * Lays out a single child inside a panel whose size comes from its own Width and Height, not from
 * availableSize or the child. Only Children[0] is measured and arranged. It is placed by the
 * VAlignment and HAlignment attached properties read from the child, with left and right swapped
 * for a right-to-left child. MeasureOverride applies the rotation from Angle and a clip to the
 * panel bounds before ArrangeOverride positions the child at its measured DesiredSize.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GarteTo.Reporting.Silverlight.Client.Extenders
{
	public class AlignmentPanel : Panel
	{
		/// <summary>
		/// Attached property read from the child in GetLocation; the default Top puts the child at
		/// y 0.
		/// </summary>
		public static readonly DependencyProperty VAlignmentProperty = DependencyProperty.RegisterAttached(
			"VAlignment",
			typeof(VerticalAlignment),
			typeof(AlignmentPanel),
			new PropertyMetadata(VerticalAlignment.Top));

		/// <summary>
		/// Attached property read from the child; the default Left becomes the right edge when the
		/// child's FlowDirection is RightToLeft.
		/// </summary>
		public static readonly DependencyProperty HAlignmentProperty = DependencyProperty.RegisterAttached(
			"HAlignment",
			typeof(HorizontalAlignment),
			typeof(AlignmentPanel),
			new PropertyMetadata(HorizontalAlignment.Left));

		private double _angle;

		/// <summary>
		/// Size before rotation: at 0 or 180 degrees it is Width by Height, at 90 or 270 the two
		/// are swapped, e.g. Width 20, Height 100 at 90 degrees gives 100 by 20.
		/// </summary>
		private Size OriginalSize
		{
			get
			{
				if (Angle % 180 == 0)
				{
					return new Size(Width, Height);
				}
				else
				{
					return new Size(Height, Width);
				}
			}
		}

		protected override Size MeasureOverride(Size availableSize)
		{
			SetRotation();
			if (Children.Count > 0)
			{
				// A child with ClipText true is measured with unlimited height, so a wrapping
				// TextBlockEx never exceeds its height and does not trim; the Clip set below hides
				// the overflow instead.
				if ((bool)Children[0].GetValue(TextBlockEx.ClipTextProperty))
				{
					Children[0].Measure(GetElementSize(Width, double.PositiveInfinity));
				}
				else
				{
					Children[0].Measure(GetElementSize(Width, Height));
				}
			}
			// The clip rectangle starts at (0,0) with the panel's own size, hiding any part of the
			// child that extends past the panel.
			Clip = new RectangleGeometry { Rect = new Rect(new Point(0, 0), GetElementSize(Width, Height)) };
			return GetElementSize(Width, Height);
		}

		/// <summary>
		/// The child is arranged at its DesiredSize from the measure pass, not stretched to the
		/// panel; only its offset depends on alignment.
		/// </summary>
		protected override Size ArrangeOverride(Size finalSize)
		{
			if (Children.Count > 0)
			{
				FrameworkElement child = Children[0] as FrameworkElement;
				Children[0].Arrange(new Rect(GetLocation(new Size(Width, Height), child), child.DesiredSize));
			}
			return GetElementSize(Width, Height);
		}

		/// <summary>
		/// Center uses half the free space and Bottom all of it, e.g. panel height 50 and child
		/// height 20 give y 15 or 30; Stretch and other values fall back to 0. The size passed in
		/// is the unrotated Width by Height.
		/// </summary>
		private Point GetLocation(Size avaliableSize, FrameworkElement child)
		{
			Point point = new Point(0, 0);
			Size childSize = child.DesiredSize;
			bool rigthToLeft = (FlowDirection)child.GetValue(FrameworkElement.FlowDirectionProperty) == FlowDirection.RightToLeft;
			VerticalAlignment vAlignment = GetVAlignment(child);
			HorizontalAlignment hAlignment = GetHAlignment(child);
			if (vAlignment == VerticalAlignment.Top)
			{
				point.Y = 0;
			}
			else if (vAlignment == VerticalAlignment.Center)
			{
				Size size = GetElementSize(avaliableSize);
				point.Y = size.Height / 2 - childSize.Height / 2;
			}
			else if (vAlignment == VerticalAlignment.Bottom)
			{
				Size size = GetElementSize(avaliableSize);
				point.Y = size.Height - childSize.Height;
			}
			else
			{
				point.Y = 0;
			}

			// The alignment is mirrored first for right-to-left children, so Left with RightToLeft
			// is placed like Right: a panel 100 wide with a child 40 wide gives x 60.
			if (GetHorizontalAlignment(hAlignment, rigthToLeft) == HorizontalAlignment.Left)
			{
				point.X = 0;
			}
			else if (GetHorizontalAlignment(hAlignment, rigthToLeft) == HorizontalAlignment.Center)
			{
				Size size = GetElementSize(avaliableSize);
				point.X = size.Width / 2 - childSize.Width / 2;
			}
			else if (GetHorizontalAlignment(hAlignment, rigthToLeft) == HorizontalAlignment.Right)
			{
				point.X = GetElementSize(avaliableSize).Width - childSize.Width;
			}
			else
			{
				point.X = 0;
			}
			return point;
		}

		/// <summary>
		/// Swaps Left and Right only when rigthToLeft is true; Center and Stretch pass through
		/// unchanged.
		/// </summary>
		private HorizontalAlignment GetHorizontalAlignment(HorizontalAlignment horizontalAlignment, bool rigthToLeft)
		{
			if (horizontalAlignment == HorizontalAlignment.Right)
			{
				if (rigthToLeft)
				{
					return HorizontalAlignment.Left;
				}
			}
			if (horizontalAlignment == HorizontalAlignment.Left)
			{
				if (rigthToLeft)
				{
					return HorizontalAlignment.Right;
				}
			}
			return horizontalAlignment;
		}

		/// <summary>
		/// A RotateTransform is set only for 90, 180 and 270; any other angle, including 0, leaves
		/// RenderTransform as it was. At 90 degrees with Width 20, Height 100 the center is
		/// (50,50), so corner (0,0) moves to (100,0) and (20,100) to (0,20), and the content covers
		/// 0..100 by 0..20 from the panel origin; 270 uses (10,10) for the same result. At 180 the
		/// panel turns about its true center.
		/// </summary>
		private void SetRotation()
		{
			if (Angle == 90)
			{
				RenderTransform = new RotateTransform
				{
					Angle = Angle,
					CenterX = OriginalSize.Width / 2,
					CenterY = OriginalSize.Width / 2
				};
			}
			if (Angle == 180)
			{
				RenderTransform = new RotateTransform
				{
					Angle = Angle,
					CenterX = OriginalSize.Width / 2,
					CenterY = OriginalSize.Height / 2
				};
			}
			if (Angle == 270)
			{
				RenderTransform = new RotateTransform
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

		/// <summary>
		/// Angle is a plain property, not a dependency property, so setting it does not invalidate
		/// layout; the rotation is applied on the next measure pass.
		/// </summary>
		public double Angle { get { return _angle; } set { _angle = value; } }

		private Size GetElementSize(Size elementSize)
		{
			return GetElementSize(elementSize.Width, elementSize.Height);
		}

		/// <summary>
		/// Every GetElementSize overload ends here and returns the width and height unchanged, with
		/// no rotation swap.
		/// </summary>
		private Size GetElementSize(double width, double height)
		{
			
			return new Size(width, height);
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
	}
}
