/*
 * Lays out content as though a transform were part of layout: the template's Grid is measured and
 * arranged in untransformed space, then drawn through a MatrixTransform, while this control
 * reports the transformed bounding box as its own size. Setting LayoutTransform converts it to a
 * matrix, stores it in the shared matrix field and invalidates measure. TransformListener binds to
 * the transform's numeric properties, so edits to the current transform object take the same path.
 * Measure and arrange do nothing until OnApplyTemplate has found the Grid and presenter.
 * ArrangeOverride can remember the child's actual size and request one more measure pass that uses
 * it.
 */
using System;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;

namespace GarteTo.Controls
{
    [TemplatePart(Name = LayoutRootName, Type = typeof(Grid))]
    [TemplatePart(Name = ControlName, Type = typeof(ContentPresenter))]
    public class LayoutTransformer : ContentControl
    {
        private const string LayoutRootName = "LayoutRoot";
        private const string ControlName = "Control";
        /// <summary>
        /// Created once per control; it keeps watching whichever transform was assigned last.
        /// </summary>
        private readonly TransformListener listener;
        private MatrixTransform mainTransform;
        /// <summary>
        /// Last matrix from ProcessTransform, read by MeasureOverride, ArrangeOverride and
        /// ComputeLargestTransformedSize.
        /// </summary>
        private Matrix matrix;
        private Grid layoutRoot;
        private ContentPresenter control;
        /// <summary>
        /// Size.Empty means no child size is remembered; any other value is the size the next
        /// measure must reuse.
        /// </summary>
        private Size childActualSize = Size.Empty;

        public LayoutTransformer()
        {
            // The default style must supply a template with the two named parts, or layout stays
            // inert.
            DefaultStyleKey = typeof(LayoutTransformer);
            // The wrapper itself takes no keyboard focus; focus goes to the content.
            IsTabStop = false;
            listener = new TransformListener(this);
        }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            layoutRoot = GetTemplateChild(LayoutRootName) as Grid;
            control = GetTemplateChild(ControlName) as ContentPresenter;

            // A fresh transform per template, so a reapplied template gets the current matrix
            // through the following ApplyLayoutTransform.
            mainTransform = new MatrixTransform();
            if (layoutRoot != null)
            {
                layoutRoot.RenderTransform = mainTransform;
            }
            // A LayoutTransform set before the template existed only updated matrix, because
            // mainTransform was null then; this pushes it onto the new Grid.
            ApplyLayoutTransform();
        }

        public static readonly DependencyProperty LayoutTransformProperty = DependencyProperty.Register(
            "LayoutTransform", typeof(Transform), typeof(LayoutTransformer),
            new PropertyMetadata(default(Transform), OnLayoutTransformChanged));

        public Transform LayoutTransform
        {
            get { return (Transform) GetValue(LayoutTransformProperty); }
            set { SetValue(LayoutTransformProperty, value); }
        }

        private FrameworkElement Child
        {
            get
            {
                if (control == null)
                {
                    return null;
                }
                // Non-element content such as a string has no FrameworkElement, so the presenter
                // itself stands in as the child.
                return control.Content as FrameworkElement ?? control;
            }
        }

        private static void OnLayoutTransformChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var transformer = (LayoutTransformer) o;
            var transform = (Transform) e.NewValue;

            // The matrix is refreshed before listening starts; the bindings then fire OnChanged
            // for any value that differs from 0.0, which recomputes the same matrix.
            transformer.ProcessTransform(transform);
            transformer.listener.AttachTransform(transform);
        }

        private void ApplyLayoutTransform()
        {
            ProcessTransform(LayoutTransform);
        }

        private void ProcessTransform(Transform transform)
        {
            matrix = MathHelper.ConvertTransformToMatrix(transform);
            if (mainTransform != null)
            {
                mainTransform.Matrix = matrix;
            }
            // Any matrix change alters the transformed bounds, so a new measure pass is always
            // requested.
            InvalidateMeasure();
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            var child = Child;
            if (layoutRoot == null || child == null)
            {
                // Without the template or a child nothing can be measured.
                return Size.Empty;
            }

            //childActualSize how may contain size of child control, but only for infinite layout width or layout height.
            //When control computes rendersize, wee need to keep KNOWN child's size
            var availableChildSize = childActualSize == Size.Empty ? ComputeLargestTransformedSize(availableSize) : childActualSize;

            // Measured in untransformed space; the render transform is applied only when drawing.
            layoutRoot.Measure(availableChildSize);
            // Desired size is the axis-aligned bounds of the transformed Grid: a 100 x 50 Grid
            // rotated 90 degrees asks for 50 x 100.
            var bounds = RectTransform(new Rect(0, 0, layoutRoot.DesiredSize.Width, layoutRoot.DesiredSize.Height), matrix);

            return new Size(bounds.Width, bounds.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var child = Child;
            if (layoutRoot == null || child == null)
            {
                return finalSize;
            }

            // Size of the untransformed box that still fits finalSize once transformed.
            Size arrangeSize = ComputeLargestTransformedSize(finalSize);

            if (IsSizeSmaller(arrangeSize, layoutRoot.DesiredSize))
            {
                // The Grid is never arranged smaller than it asked to be in measure, even if its
                // transformed bounds then overflow finalSize.
                arrangeSize = layoutRoot.DesiredSize;
            }

            var bounds = RectTransform(new Rect(0, 0, arrangeSize.Width, arrangeSize.Height), matrix);
            // Shifts the box so its transformed bounds are centred in finalSize: with a 90-degree
            // rotation, a 100 x 50 box and finalSize 50 x 100, bounds start at x = -50, so the
            // Grid is placed at (50, 0) and its rotated image covers 0..50.
            var arrangeRect = new Rect(
                -bounds.Left + (finalSize.Width - bounds.Width)/2,
                -bounds.Top + (finalSize.Height - bounds.Height)/2,
                arrangeSize.Width, arrangeSize.Height);

            layoutRoot.Arrange(arrangeRect);

            // If there's a size discrepancy between the RenderSize of the child and the arrangeRect (ie, arrangeSize),
            // then get the Child's new RenderSize (by calling InvalidateMeasure) and repeat the layout.
            // (This issue arises from the fact that the child can ignore bigger sizes, eg, TextBlock and
            //  Border ignore smaller heights, but Button and UserControl don't.)
            var result = finalSize;
            // A second pass happens at most once in a row: the next arrange finds childActualSize
            // set and takes the else branch, which clears it again.
            if (IsSizeSmaller(arrangeSize, child.RenderSize) && Size.Empty == childActualSize)
            {
                // ActualWidth and ActualHeight feed the next MeasureOverride, which then measures
                // the Grid with this size instead of a computed one.
                childActualSize = new Size(child.ActualWidth, child.ActualHeight);
                InvalidateMeasure();
            }
            else
            {
                childActualSize = Size.Empty;
            }
            return result;
        }

        private Size ComputeLargestTransformedSize(Size arrangeBounds)
        {
            var computedSize = Size.Empty;

            // An infinite dimension is replaced by the other one; arrangeBounds is a copy,
            // so ArrangeOverride keeps its original bounds.

            var haveEmptyBounds = Double.IsInfinity(arrangeBounds.Width);
            // With width infinite, e.g. 8 x 80 becomes 80 x 80 here; the flag still records it so
            // later steps can treat that side as unbounded.
            if (haveEmptyBounds)
                arrangeBounds.Width = arrangeBounds.Height;

            var haveVerticalEmptyBounds = Double.IsInfinity(arrangeBounds.Height);
            if (haveVerticalEmptyBounds)
                arrangeBounds.Height = arrangeBounds.Width;

            // computed largest transformed rectangle
            var scaleX = matrix.M11;
            // M11 and M22 scale, M12 and M21 skew or rotate; translation takes no part in sizing.
            var scaleSkewX = matrix.M12;
            var skewScaleY = matrix.M21;
            var scaleY = matrix.M22;

            // Max length of rectangle when matrix transform is applied.
            var w2 = Math.Abs(arrangeBounds.Width/scaleX);
            // Double division by a zero entry gives infinity here, or NaN for 0/0; the special
            // cases below avoid the affected values, and a zero width or height is caught first.
            var h2 = Math.Abs(arrangeBounds.Width/skewScaleY);
            var g2 = Math.Abs(arrangeBounds.Height/scaleSkewX);
            var d2 = Math.Abs(arrangeBounds.Height/scaleY);

            var w = w2/2;
            var h = h2/2;
            var g = g2/2;
            var d = d2/2;
            // a and c are slopes of lines through the axis intercepts (w2, h2) and (g2, d2), used
            // in the general projection cases.
            var a = -(h2/w2);
            var c = -(d2/g2);

            if (MathHelper.IsZero(arrangeBounds.Width) || MathHelper.IsZero(arrangeBounds.Height))
            {
                // A zero side gives nothing to divide over, so the bounds are returned unchanged.
                computedSize = new Size(arrangeBounds.Width, arrangeBounds.Height);
            }
                // if we don't limit layoutRoot size, child size wil be Infinity (ignoring childActualSize at all) 
            else if (haveEmptyBounds && haveVerticalEmptyBounds) 
            {
                computedSize = new Size(double.PositiveInfinity, double.PositiveInfinity);
            }
            else if (!IsDegenerate(matrix))
            {
                // Will return zero size. This makes arrange call return original (unscaled) child size
                // and use it for arranging.
                computedSize = new Size();
            }
            else
            {
                // Special cases - most common transformations: scale and flip 180

                if (MathHelper.IsZero(scaleSkewX) || MathHelper.IsZero(skewScaleY))
                {
                    // Pure scale: the limits are the bounds divided by the scale, e.g. scale 2 in
                    // 100 x 50 gives 50 x 25; an unbounded side stays infinite.
                    var hLimit = haveVerticalEmptyBounds ? Double.PositiveInfinity : d2;
                    var wLimit = haveEmptyBounds ? Double.PositiveInfinity : w2;

                    if (MathHelper.IsZero(scaleSkewX) && MathHelper.IsZero(skewScaleY))
                    {
                        computedSize = new Size(wLimit, hLimit);
                    }
                    else if (MathHelper.IsZero(scaleSkewX))
                    {
                        // Vertical skew only: height is capped by h, and width loses the
                        // horizontal overhang the skew adds. With M11 = M22 = 1 and M21 = 0.5 in
                        // 100 x 100, h2 = 200, so dNew = 100 and width = 100 - 50, giving 50 x
                        // 100.
                        var dNew = Math.Min(h, hLimit);
                        computedSize = new Size(wLimit - Math.Abs((skewScaleY*dNew)/scaleX), dNew);
                    }
                    else if (MathHelper.IsZero(skewScaleY))
                    {
                        // Mirror of the case above for skew in the other axis, capping width by g
                        // and trimming height.
                        var gNew = Math.Min(g, wLimit);
                        computedSize = new Size(gNew, hLimit - Math.Abs((scaleSkewX*gNew)/scaleY));
                    }
                }
                else
                    // rotation by 90 degrees
                    if (MathHelper.IsZero(scaleX) || MathHelper.IsZero(scaleY))
                    {
                        // Quarter turn: the axes swap, so the limits come from g2 and h2. Rotating
                        // 90 degrees in 100 x 50 gives M11 = M22 = 0 and M12 = 1, M21 = -1, so g2
                        // = 50, h2 = 100 and the result is 50 x 100.
                        var hLimit = haveVerticalEmptyBounds ? Double.PositiveInfinity : g2;
                        var wLimit = haveEmptyBounds ? Double.PositiveInfinity : h2;

                        if (MathHelper.IsZero(scaleX) && MathHelper.IsZero(scaleY))
                        {
                            computedSize = new Size(hLimit, wLimit);
                        }
                        else if (MathHelper.IsZero(scaleX))
                        {
                            // One diagonal entry zero: the free side is capped by d or w and the
                            // other side is trimmed by the overhang, as in the skew cases.
                            var dNew = Math.Min(d, wLimit);
                            computedSize = new Size(hLimit - Math.Abs((scaleY*dNew)/scaleSkewX), dNew);
                        }
                        else if (MathHelper.IsZero(scaleY))
                        {
                            var gNew = Math.Min(w, hLimit);
                            computedSize = new Size(gNew, wLimit - Math.Abs((scaleX*gNew)/skewScaleY));
                        }
                    }
                        // Projection broken into several cases.
                    else if (h <= c*w + d2)
                    {
                        computedSize = new Size(w, h);
                    }
                    else if (d <= a*g + h2)
                    {
                        computedSize = new Size(g, d);
                    }
                    else
                    {
                        // Otherwise the corner is where the two lines meet, solving a*x + h2 = c*x
                        // + d2; the x found there becomes the width and its y the height.
                        var height = ((d2 - h2)/(a - c));
                        computedSize = new Size(height, a*height + h2);
                    }
            }

            return computedSize;
        }

        private static bool IsSizeSmaller(Size a, Size b)
        {
            // Measure and arrange compare sizes through this, so rounding noise does not start
            // another layout pass.
            return MathHelper.IsOneDimensionSmaller(a, b, 0.0001); // 1/10000 of a pixel
        }

        private static Rect RectTransform(Rect rect, Matrix matrix)
        {
            // Each corner is mapped, as rotation and skew can move any of them to an extreme.
            Point p0 = matrix.Transform(new Point(rect.Left, rect.Top));
            Point p1 = matrix.Transform(new Point(rect.Right, rect.Top));
            Point p2 = matrix.Transform(new Point(rect.Left, rect.Bottom));
            Point p3 = matrix.Transform(new Point(rect.Right, rect.Bottom));

            double minX = MathHelper.Min(p0.X, p1.X, p2.X, p3.X);
            double minY = MathHelper.Min(p0.Y, p1.Y, p2.Y, p3.Y);
            double maxX = MathHelper.Max(p0.X, p1.X, p2.X, p3.X);
            double maxY = MathHelper.Max(p0.Y, p1.Y, p2.Y, p3.Y);

            // Axis-aligned bounds of the four mapped corners; a rect mapped through a 90-degree
            // rotation from 100 x 50 becomes x -50..0, y 0..100.
            return new Rect(minX, minY, maxX - minX, maxY - minY);
        }

        private static bool IsDegenerate(Matrix matrix)
        {
            // True when the determinant is not near zero; ComputeLargestTransformedSize returns a
            // zero size when this is false.
            return (!MathHelper.IsZero(matrix.M11 * matrix.M22 - matrix.M12 * matrix.M21));
        }

        /// <summary>
        /// Mirrors properties of the current transform as its own dependency properties so changes
        /// to that transform object reach the control.
        /// </summary>
        private class TransformListener : DependencyObject
        {
            private readonly LayoutTransformer transformer;

            public TransformListener(LayoutTransformer transformer)
            {
                this.transformer = transformer;
            }

            /// <summary>
            /// Each SetBinding replaces the earlier binding on the same property, so only the
            /// newest transform is followed; paths that its type lacks do not resolve and keep
            /// their default.
            /// </summary>
            public void AttachTransform(Transform transform)
            {
                BindingOperations.SetBinding(this, ScaleXProperty, new Binding { Source = transform, Path = new PropertyPath("ScaleX") });
                BindingOperations.SetBinding(this, ScaleYProperty, new Binding { Source = transform, Path = new PropertyPath("ScaleY") });
                BindingOperations.SetBinding(this, SkewXProperty, new Binding { Source = transform, Path = new PropertyPath("SkewX") });
                BindingOperations.SetBinding(this, SkewYProperty, new Binding { Source = transform, Path = new PropertyPath("SkewY") });
                BindingOperations.SetBinding(this, TranslateXProperty, new Binding { Source = transform, Path = new PropertyPath("TranslateX") });
                BindingOperations.SetBinding(this, TranslateYProperty, new Binding { Source = transform, Path = new PropertyPath("TranslateY") });
                BindingOperations.SetBinding(this, CenterXProperty, new Binding { Source = transform, Path = new PropertyPath("CenterX") });
                BindingOperations.SetBinding(this, CenterYProperty, new Binding { Source = transform, Path = new PropertyPath("CenterY") });
                BindingOperations.SetBinding(this, RotationProperty, new Binding { Source = transform, Path = new PropertyPath("Rotation") });
                BindingOperations.SetBinding(this, AngleProperty, new Binding { Source = transform, Path = new PropertyPath("Angle") });
                BindingOperations.SetBinding(this, AngleXProperty, new Binding { Source = transform, Path = new PropertyPath("AngleX") });
                BindingOperations.SetBinding(this, AngleYProperty, new Binding { Source = transform, Path = new PropertyPath("AngleY") });
                BindingOperations.SetBinding(this, XProperty, new Binding { Source = transform, Path = new PropertyPath("X") });
                BindingOperations.SetBinding(this, YProperty, new Binding { Source = transform, Path = new PropertyPath("Y") });
            }

            public static readonly DependencyProperty ScaleXProperty = DependencyProperty.Register("ScaleX", typeof(double),
                typeof(TransformListener), new PropertyMetadata(0.0, OnChanged));

            public static readonly DependencyProperty ScaleYProperty = DependencyProperty.Register("ScaleY", typeof(double),
                typeof(TransformListener), new PropertyMetadata(0.0, OnChanged));

            public static readonly DependencyProperty SkewXProperty = DependencyProperty.Register("SkewX", typeof(double),
                typeof(TransformListener), new PropertyMetadata(0.0, OnChanged));

            public static readonly DependencyProperty SkewYProperty = DependencyProperty.Register("SkewY", typeof(double),
                typeof(TransformListener), new PropertyMetadata(0.0, OnChanged));

            public static readonly DependencyProperty TranslateXProperty = DependencyProperty.Register("TranslateX", typeof(double),
                typeof(TransformListener), new PropertyMetadata(0.0, OnChanged));

            public static readonly DependencyProperty TranslateYProperty = DependencyProperty.Register("TranslateY", typeof(double),
                typeof(TransformListener), new PropertyMetadata(0.0, OnChanged));

            public static readonly DependencyProperty CenterXProperty = DependencyProperty.Register("CenterX", typeof(double),
                typeof(TransformListener), new PropertyMetadata(0.0, OnChanged));

            public static readonly DependencyProperty CenterYProperty = DependencyProperty.Register("CenterY", typeof(double),
                typeof(TransformListener), new PropertyMetadata(0.0, OnChanged));

            public static readonly DependencyProperty RotationProperty = DependencyProperty.Register("Rotation", typeof(double),
                typeof(TransformListener), new PropertyMetadata(0.0, OnChanged));

            public static readonly DependencyProperty AngleProperty = DependencyProperty.Register("Angle", typeof(double),
                typeof(TransformListener), new PropertyMetadata(0.0, OnChanged));

            public static readonly DependencyProperty AngleXProperty = DependencyProperty.Register("AngleX", typeof(double),
                typeof(TransformListener), new PropertyMetadata(0.0, OnChanged));

            public static readonly DependencyProperty AngleYProperty = DependencyProperty.Register("AngleY", typeof(double),
                typeof(TransformListener), new PropertyMetadata(0.0, OnChanged));

            public static readonly DependencyProperty XProperty = DependencyProperty.Register("X", typeof(double),
                typeof(TransformListener), new PropertyMetadata(0.0, OnChanged));

            public static readonly DependencyProperty YProperty = DependencyProperty.Register("Y", typeof(double),
                typeof(TransformListener), new PropertyMetadata(0.0, OnChanged));

            /// <summary>
            /// Every mirrored property takes the same route: recompute the matrix from the current
            /// LayoutTransform and invalidate measure.
            /// </summary>
            private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                ((TransformListener) d).transformer.ApplyLayoutTransform();
            }
        }
   }
}
