/*
 * Replaces the FontFamily of every TextBlock and TextBox in a control's visual tree with the
 * family that the FontSource returns for its current FontFamily. The tree walk is queued on the
 * control's Dispatcher rather than run inside SetFontSource. It visits nodes depth-first using a
 * list as an explicit stack, so no recursion is needed.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using FontSource = System.Windows.Documents.FontSource;

namespace GarteTo.Reporting.Silverlight.Client.Fonts
{
	public static class FontUtils
	{
		public static void SetFontSource(DependencyObject control, FontSource fontSource)
		{
			// BeginInvoke queues the walk to run later on the dispatcher, so this call returns
			// before any font is changed.
			control.Dispatcher.BeginInvoke(new System.Action<DependencyObject, FontSource>(SetFontSourceAsync), control, fontSource);
		}

		private static void SetFontSourceAsync(DependencyObject control, FontSource fontSource)
		{
			List<DependencyObject> stack = new List<DependencyObject>();
			stack.Add(control);
			// Popping from the end of the list makes it a stack, giving depth-first order.
			while (stack.Count > 0)
			{
				control = stack[stack.Count - 1];
				stack.RemoveAt(stack.Count - 1);
				InternalSetFontSource(control, fontSource);
				FillStack(control, stack);
			}
		}

		private static void FillStack(DependencyObject control, List<DependencyObject> stack)
		{
			int count;
			// If counting children throws, the element is treated as having none, so that branch
			// is skipped and the walk continues.
			try
			{
				count = VisualTreeHelper.GetChildrenCount(control);
			}
			catch
			{
				count = 0;
			}
			for (int i = 0; i < count; i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(control, i);
				stack.Add(child);
			}
		}

		private static void InternalSetFontSource(DependencyObject control, FontSource fontSource)
		{
			// Only TextBlock and TextBox are changed; other elements are visited just for their
			// children.
			if (control is TextBlock)
			{
				((TextBlock)control).FontFamily = fontSource.GetFontFamily(((TextBlock)control).FontFamily);
			}
			else if (control is TextBox)
			{
				((TextBox)control).FontFamily = fontSource.GetFontFamily(((TextBox)control).FontFamily);
			}
		}
	}
}
