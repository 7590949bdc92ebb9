/*
 * Provides visual and logical tree queries. HitTestTree runs a WPF hit test over a point or a
 * rectangle, gathers every UIElement hit, then adds all their visual ancestors. GetRootElement
 * walks parents to the top, and FindChild searches the logical tree by name. Each hit-test call
 * uses a new helper, so the helper's list is never shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using GarteTo.Reporting.WPF.Presentation;

namespace GarteTo.Reporting.WPF.Utils
{
	internal static class VisualTreeHelperUtils
	{
		class HitTestTreeHelper
		{
			/// <summary>
			/// Filled by the hit-test callback during one HitTestTree call.
			/// </summary>
			private List<UIElement> list;

			public static void CollectElementsTree(List<UIElement> list)
			{
				// The count is read again on each pass, so parents added during the loop are also
				// visited. The list therefore ends up holding every ancestor of every hit, each
				// appearing once.
				for (int i = 0; i < list.Count; i++)
				{
					UIElement parent = VisualTreeHelper.GetParent(list[i]) as UIElement;
					if (parent != null && !list.Contains(parent))
						list.Add(parent);
				}
			}

			private HitTestResultBehavior MyHitTestResult(HitTestResult result)
			{
				UIElement uiElement = result.VisualHit as UIElement;

				if (uiElement != null)
					list.Add(uiElement);

				// Continue makes the hit test report every hit under the area instead of stopping
				// at the topmost one.
				return HitTestResultBehavior.Continue;
			}

			public List<UIElement> HitTestTree(Visual root, Rect area)
			{
				list = new List<UIElement>();

				VisualTreeHelper.HitTest(root, null,
					                         MyHitTestResult,
					                         new GeometryHitTestParameters(
						                         new RectangleGeometry(area)));

				CollectElementsTree(list);

				return list;
			}

			public List<UIElement> HitTestTree(Visual root, Point point)
			{
				list = new List<UIElement>();

				VisualTreeHelper.HitTest(root, null,
				                         MyHitTestResult,
				                         new PointHitTestParameters(point));
				CollectElementsTree(list);
				return list;
			}
		}

		public static List<UIElement> HitTestTree(Visual root, Rect area)
		{
			HitTestTreeHelper helper = new HitTestTreeHelper();
			return helper.HitTestTree(root, area);
		}

		public static IEnumerable<UIElement> HitTestTree(this UIElement root, Point point)
		{
			HitTestTreeHelper helper = new HitTestTreeHelper();
			return helper.HitTestTree(root, point);
		}

		/// <summary>
		/// Returns the topmost visual ancestor, or null when the control has no visual parent. For
		/// a button in a grid in a window, it returns the window.
		/// </summary>
		public static DependencyObject GetRootElement(DependencyObject control)
		{
			DependencyObject parent = control;
			DependencyObject lastParent = null;
			while ((parent = VisualTreeHelper.GetParent(parent)) != null)
				lastParent = parent;
			return lastParent;
		}


		/// <summary>
		/// Performs a depth-first search over the logical tree that returns the first element with
		/// the given name. If the names match but the type is not T, it returns null without
		/// searching that element's children.
		/// </summary>
		public static T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
		{
			if (parent == null)
				return null;

			FrameworkElement frameworkElement = parent as FrameworkElement;

			if (frameworkElement != null && frameworkElement.Name == childName)
				return parent as T;

			var children = LogicalTreeHelper.GetChildren(parent);

			foreach (var item in children)
			{
				T result = FindChild<T>(item as DependencyObject, childName);

				if (result != null)
					return result;
			}

			return null;

		}
	}
}
