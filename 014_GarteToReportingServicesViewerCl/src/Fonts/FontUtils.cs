/*
 * Walks a control's visual tree and gives each TextBlock and TextBox the font family that the
 * FontSource returns for its current family. SetFontSource only queues the walk on the control's
 * dispatcher, so it runs later rather than during the call. The walk uses a list as a stack: it
 * pops the last element, sets its font, then pushes its visual children.
 */
namespace GarteTo.ReportingServices.Viewer.Client.Fonts
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;

    public static class FontUtils
    {
        public static void SetFontSource(DependencyObject control, FontSource fontSource)
        {
            // Elements added to the tree before the queued call runs are also visited.
            control.Dispatcher.BeginInvoke(new Action<DependencyObject, FontSource>(SetFontSourceAsync), control, fontSource);
        }

        private static void SetFontSourceAsync(DependencyObject control, FontSource fontSource)
        {
            var stack = new List<DependencyObject>();
            stack.Add(control);
            while (stack.Count > 0)
            {
                // Taking from the end makes the walk depth-first, last child first.
                control = stack[stack.Count - 1];
                stack.RemoveAt(stack.Count - 1);
                InternalSetFontSource(control, fontSource);
                FillStack(control, stack);
            }
        }

        private static void FillStack(DependencyObject control, List<DependencyObject> stack)
        {
            int childrenCount;
            try
            {
                // Any exception here makes the element count as a leaf, so other branches still
                // get visited.
                childrenCount = VisualTreeHelper.GetChildrenCount(control);
            }
            catch
            {
                childrenCount = 0;
            }
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(control, i);
                stack.Add(child);
            }
        }

        private static void InternalSetFontSource(DependencyObject control, FontSource fontSource)
        {
            // Other element types keep their font, but their children are still pushed and
            // visited.
            if (control is TextBlock)
            {
                (control as TextBlock).FontFamily = fontSource.GetFontFamily((control as TextBlock).FontFamily);
                return;
            }

            if (control is TextBox)
            {
                (control as TextBox).FontFamily = fontSource.GetFontFamily((control as TextBox).FontFamily);
                return;
            }
        }
    }
}
