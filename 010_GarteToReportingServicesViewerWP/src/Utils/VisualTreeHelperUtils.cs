/*
 * Helpers over the WPF visual tree. The two HitTestTree overloads collect every UIElement under a
 * rectangle or a point, and then add all of their visual ancestors. GetRootElement walks up to the
 * topmost visual parent, which the point overload uses as the hit-test root. CollectTileCanvases
 * searches down through nested Panel children for TileCanvas elements.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GarteTo.ReportingServices.Viewer.WPF.Extenders;
using System;

namespace GarteTo.ReportingServices.Viewer.WPF.Utils
{
    /// <summary>
    /// VisualTreeHelperEx
    /// </summary>
    internal static class VisualTreeHelperUtils
    {
        #region Nested

        /// <summary>
        /// Holds the result list between the HitTest callback and the return. A new instance is
        /// made for each call, so separate calls never share a list.
        /// </summary>
        private class HitTestTreeHelper
        {
            private List<UIElement> list;

            /// <summary>
            /// Records only hits that are UIElements, and returns Continue so that every hit is
            /// gathered, not just the topmost one.
            /// </summary>
            private HitTestResultBehavior MyHitTestResult(HitTestResult result)
            {
                var resultUiElement = result.VisualHit as UIElement;
                if (resultUiElement != null)
                {
                    list.Add(resultUiElement);
                }
                return HitTestResultBehavior.Continue;
            }

            /// <summary>
            /// The list grows while it is being walked by index, so each appended parent is visited
            /// in turn and the chain climbs to the root. For example, [TextBlock] becomes
            /// [TextBlock, Border, Grid, …]. The Contains check keeps shared ancestors from being
            /// added twice.
            /// </summary>
            public static void CollectElementsTree(List<UIElement> list)
            {
                for (var i = 0; i < list.Count; i++)
                {
                    // A parent that is not a UIElement becomes null after the cast and ends that
                    // chain.
                    var parent = VisualTreeHelper.GetParent(list[i]) as UIElement;
                    if (parent != null && !list.Contains(parent))
                    {
                        list.Add(parent);
                    }
                }
            }

            public List<UIElement> HitTestTree(Visual root, Rect area)
            {
                list = new List<UIElement>();
                // A null filter means no element is skipped. The area is tested as a rectangle
                // geometry in root's coordinates.
                VisualTreeHelper.HitTest(
                    root,
                    null,
                    MyHitTestResult,
                    new GeometryHitTestParameters(new RectangleGeometry(area)));
                CollectElementsTree(list);
                return list;                
            }

            public List<UIElement> HitTestTree(Visual root, Point point)
            {
                list = new List<UIElement>();
                VisualTreeHelper.HitTest(
                    root,
                    null,
                    MyHitTestResult,
                    new PointHitTestParameters(point));
                CollectElementsTree(list);
                return list;
            }
        }
        #endregion

        #region Static methods

        /// <summary>
        /// Iterate all elements in an area
        /// </summary>
        /// <param name="root">Target visual</param>
        /// <param name="area">Area</param>
        /// <returns>Element enumeration</returns>
        public static List<UIElement> HitTestTree(Visual root, Rect area)
        {
            var helper = new HitTestTreeHelper();
            return helper.HitTestTree(root, area);
        }

        /// <summary>
        /// Iterate all elements on a point
        /// </summary>
        /// <param name="parent">Target element</param>
        /// <param name="point">Test point</param>
        /// <returns>Element enumeration</returns>
        public static IEnumerable<UIElement> HitTestTree(UIElement parent, Point point)
        {
            // GetRootElement returns null when parent has no visual parent, and then parent itself
            // becomes the root. The point is taken in that root's coordinate space.
            var rootVisual = (GetRootElement(parent) as Visual) ?? parent;

            var helper = new HitTestTreeHelper();
            return helper.HitTestTree(rootVisual, point);
        }

        /// <summary>
        /// Get root element
        /// </summary>
        /// <param name="control">Control</param>
        /// <returns>Root</returns>
        public static DependencyObject GetRootElement(DependencyObject control)
        {
            DependencyObject parent = control;
            DependencyObject root = null;

            // Climbs until GetParent returns null. The last non-null parent is the result, so the
            // method returns null for a control that has no parent and never returns control
            // itself.
            while ((parent = VisualTreeHelper.GetParent(parent)) != null)
            {
                root = parent;
            }

            return root;
        }

        /// <summary>
        /// Create list of canvases
        /// </summary>
        /// <param name="root">Root</param>
        public static List<TileCanvas> CollectTileCanvases(UIElement root)
        {
            List<TileCanvas> canvasList = new List<TileCanvas>();

            CollectCanvas(root, canvasList);

            return canvasList;
        }

        /// <summary>
        /// Descends only into Panel children. Other containers are not searched inside, and nothing
        /// is searched below a TileCanvas once it is found.
        /// </summary>
        private static void CollectCanvas(UIElement root, List<TileCanvas> canvasList)
        {
            if (root == null)
            {
                return;
            }

            if (root is TileCanvas)
            {
                canvasList.Add(root as TileCanvas);
                return;
            }

            if (root is System.Windows.Controls.Panel)
            {
                System.Windows.Controls.Panel panel = (root as System.Windows.Controls.Panel);

                if (panel.Children != null && panel.Children.Count > 0)
                {
                    foreach (UIElement item in panel.Children)
                    {
                        CollectCanvas(item, canvasList);
                    }
                }
            }
        }

        #endregion
    }

}
