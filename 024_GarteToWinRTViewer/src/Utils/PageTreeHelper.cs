/*
 * Walks a visual subtree, descending only through Panel.Children, and collects either image
 * elements or image brushes. CollectImages gathers Image and TileCanvas elements.
 * CollectImageBrushes gathers ImageBrush fills of Shapes and ImageBrush foregrounds of Controls.
 * Each public method creates a list and hands it to a private recursive overload, which appends
 * matches in depth-first order. Any element that is not a Panel is treated as a leaf.
 */
using System.Collections.Generic;
using GarteTo.WinRT.Viewer.Extenders;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Shapes;
using Image = Windows.UI.Xaml.Controls.Image;

namespace GarteTo.WinRT.Viewer.Utils
{
	public static class PageTreeHelper
	{
		public static List<UIElement> CollectImages(UIElement root)
		{
			List<UIElement> result = new List<UIElement>();
			CollectImages(root, result);
			return result;
		}

		private static void CollectImages(UIElement root, List<UIElement> imageList)
		{
			if (root == null) return;
			// A matching element returns at once, so its own children are never searched.
			if (root is Image || root is TileCanvas)
			{
				imageList.Add(root);
				return;
			}
			if (root is Panel)
			{
				var panel = root as Panel;
				if (panel.Children != null && panel.Children.Count > 0)
				{
					foreach (UIElement child in panel.Children)
						CollectImages(child, imageList);
				}
			}
		}

		public static List<ImageBrush> CollectImageBrushes(UIElement root)
		{
			List<ImageBrush> result = new List<ImageBrush>();
			CollectImageBrushes(root, result);
			return result;
		}

		private static void CollectImageBrushes(UIElement root, List<ImageBrush> imageList)
		{
			if (root == null) return;
			// A Shape is a leaf: only its Fill is checked, and its Stroke is ignored.
			if (root is Shape)
			{
				Brush brush = (root as Shape).Fill;
				if (brush != null && brush is ImageBrush)
				{
					imageList.Add(brush as ImageBrush);
				}
				return;
			}

			// Every Control returns here whether or not it matches, so its template and content
			// are never walked.
			if (root is Control)
			{
				Brush brush = (root as Control).Foreground;
				if (brush != null && brush is ImageBrush)
				{
					imageList.Add(brush as ImageBrush);
				}
				return;
			}

			if (root is Panel)
			{
				var panel = root as Panel;
				if (panel.Children != null && panel.Children.Count > 0)
				{
					foreach (UIElement child in panel.Children)
						CollectImageBrushes(child, imageList);
				}
			}
		}
	}
}
