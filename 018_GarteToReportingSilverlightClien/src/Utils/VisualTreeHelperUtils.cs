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
        public static DependencyObject GetRootElement(DependencyObject control)
        {
            DependencyObject element = control;
            DependencyObject root = null;
            while ((element = VisualTreeHelper.GetParent(element)) != null)
            {
                root = element;
            }
            return root;
        }
    }
}
