/*
 * Sizes and places only its first child, which it assumes exists, and swaps width and height
 * whenever Angle is not a multiple of 180. The panel's reported size then matches that child
 * turned a quarter turn, though the panel applies no rotation itself.
 */
using System.Windows;
using System.Windows.Controls;
using GarteTo.ReportingServices.Viewer.Server;
using GarteTo.ReportingServices.Viewer.Client;
using System.Windows.Controls.Primitives;

namespace GarteTo.ReportingServices.Viewer.Server.Extenders
{
    public class RotatableContainer : Panel
    {
        /// <summary>
        /// Setting this does not trigger a new layout pass.
        /// </summary>
        private int _angle;

        public int Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            if ((Angle%180) == 0)
            {
                Children[0].Measure(constraint);
                return Children[0].DesiredSize;
            }

            // Example: Angle 90 with a 300x200 constraint measures the child against 200x300, and
            // a desired 180x280 is reported as 280x180. Negative values such as -90 also swap.
            Children[0].Measure(new Size(constraint.Height, constraint.Width));
            var renderSize = Children[0].DesiredSize;
            return new Size(renderSize.Height, renderSize.Width);
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            if ((Angle % 180) == 0)
            {
                Children[0].Arrange(new Rect(0, 0, arrangeSize.Width, arrangeSize.Height));
                var childSize = Children[0].RenderSize;
                return new Size(childSize.Width, Children[0].RenderSize.Height);
            }
            
            Children[0].Arrange(new Rect(0, 0, arrangeSize.Height, arrangeSize.Width));
            var renderSize = Children[0].RenderSize;
            return new Size(renderSize.Height, Children[0].RenderSize.Width);
        }
    }
}
