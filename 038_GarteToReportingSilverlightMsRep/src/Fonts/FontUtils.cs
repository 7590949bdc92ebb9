/*
 * Applies a FontSource to every TextBlock and TextBox in a visual subtree. The work is deferred
 * through the element's Dispatcher, and the tree is walked depth first with a list used as a
 * stack.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client.Fonts
{
	public static class FontUtils
	{
		public static void SetFontSource(DependencyObject control, FontSource fontSource)
		{
			// BeginInvoke queues the walk, so the caller returns before any font is changed.
			control.Dispatcher.BeginInvoke(new Action<DependencyObject, FontSource>(SetFontSourceAsync), control, fontSource);
		}

		private static void SetFontSourceAsync(DependencyObject control, FontSource fontSource)
		{
			List<DependencyObject> stack = new List<DependencyObject>();
			stack.Add(control);

			while (stack.Count > 0)
			{
				control = stack[stack.Count -1];
				stack.RemoveAt(stack.Count-1);

				InternalSetFontSource(control, fontSource);
				FillStack(control, stack);
			}
		}

		private static void FillStack(DependencyObject control, List<DependencyObject> stack)
		{
			int count;
			try
			{
				count = VisualTreeHelper.GetChildrenCount(control);
			}
			catch
			{
				// An element whose children cannot be counted is treated as a leaf.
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
			// Other element types are left unchanged, but their children are still walked.
			if (control is TextBlock)
			{
				(control as TextBlock).FontSource = fontSource;
				return;
			}

			if (control is TextBox)
			{
				(control as TextBox).FontSource = fontSource;
				return;
			}
		}
	}
}
