using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace GarteTo.Reporting.Silverlight.Client.Utils
{
    internal static class VisualTreeHelperUtils
    {
        /// <summary>
        /// Returns the topmost visual ancestor, or null when the control has no parent. The control
        /// itself is never returned.
        /// </summary>
        public static DependencyObject GetRootElement(this DependencyObject control)
        {
            DependencyObject element = control;
            DependencyObject root = null;
            while ((element = VisualTreeHelper.GetParent(element)) != null)
            {
                root = element;
            }
            return root;
        }

        /// <summary>
        /// Silverlight's VisualTreeHelper.FindElementsInHostCoordinates through WPF's hit test: the
        /// elements of subtree under the point, given in the coordinates of the tree's root, topmost
        /// first, each followed by its ancestors up to subtree.
        /// </summary>
        public static IEnumerable<UIElement> FindElementsInHostCoordinates(Point point, UIElement subtree)
        {
            return FindElements(new PointHitTestParameters(FromRoot(subtree).Transform(point)), subtree);
        }

        /// <summary>
        /// The elements of subtree that the rectangle, given in the coordinates of the tree's root,
        /// touches.
        /// </summary>
        public static IEnumerable<UIElement> FindElementsInHostCoordinates(Rect rect, UIElement subtree)
        {
            return FindElements(new GeometryHitTestParameters(new RectangleGeometry(FromRoot(subtree).TransformBounds(rect))), subtree);
        }

        private static GeneralTransform FromRoot(UIElement subtree)
        {
            var root = GetRootElement(subtree) as Visual;
            return (root == null ? null : root.TransformToDescendant(subtree)) ?? Transform.Identity;
        }

        private static IEnumerable<UIElement> FindElements(HitTestParameters parameters, UIElement subtree)
        {
            var list = new List<UIElement>();
            VisualTreeHelper.HitTest(subtree, null, result =>
            {
                var element = result.VisualHit as UIElement;
                if (element != null && !list.Contains(element))
                {
                    list.Add(element);
                }
                return HitTestResultBehavior.Continue;
            }, parameters);
            for (var i = 0; i < list.Count; i++)
            {
                var parent = list[i] == subtree ? null : VisualTreeHelper.GetParent(list[i]) as UIElement;
                if (parent != null && !list.Contains(parent))
                {
                    list.Add(parent);
                }
            }
            return list;
        }
    }
}
