/*
 * A panel that lays out only its first child. When Angle is not a multiple of 180, it swaps width
 * and height in both measure and arrange, so the panel's size matches the child turned on its
 * side.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Core.Extenders
{
    public class RotatableContainer : Panel
    {
        private int _angle;

        /// <summary>
        /// A plain field, not a dependency property, so changing it does not by itself trigger a
        /// new layout pass.
        /// </summary>
        public int Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        /// <summary>
        /// Needs at least one child. At Angle 90 with an 800x600 constraint, the child is measured
        /// at 600x800; if it wants 500x700, the panel reports 700x500. Only sizes swap here; no
        /// rotation transform is applied. Negative multiples such as -180 also count as unrotated.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            if (Angle % 180 == 0)
            {
                Children[0].Measure(constraint);
                return Children[0].DesiredSize;
            }
            Children[0].Measure(new Size(constraint.Height, constraint.Width));
            var sz = Children[0].DesiredSize;
            return new Size(sz.Height, sz.Width);
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            if (Angle % 180 == 0)
            {
                Children[0].Arrange(new Rect(0, 0, arrangeSize.Width, arrangeSize.Height));
                return new Size(Children[0].RenderSize.Width, Children[0].RenderSize.Height);
            }
            Children[0].Arrange(new Rect(0, 0, arrangeSize.Height, arrangeSize.Width));
            var sz = Children[0].RenderSize;
            return new Size(sz.Height, Children[0].RenderSize.Width);
        }
    }
}
