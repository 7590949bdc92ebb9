/*
 * Walks up Parent links from an element and returns the first FrameworkElement of type T, counting
 * the element itself, or null if the top is reached.
 */
using Windows.UI.Xaml;

namespace GarteTo.WinRT.Viewer.Utils
{
	internal static class LogicalTreeHelper
	{
		public static T GetParent<T>(this FrameworkElement child)
			where T : FrameworkElement
		{
			var current = child;
			do
			{
				if (current is T)
				{
					return current as T;
				}

				current = current.Parent as FrameworkElement;
			} while (current != null);

			return null;
		}
	}
}
