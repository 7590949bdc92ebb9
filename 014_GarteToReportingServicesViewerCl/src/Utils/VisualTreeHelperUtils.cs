using System.Windows;
using System.Windows.Media;

namespace GarteTo.ReportingServices.Viewer.Client.Utils
{
    static class VisualTreeHelperUtils
    {
        /// <summary>
        /// Walks up the visual parents to the topmost ancestor. It returns null when control has no
        /// parent; the control itself is never returned.
        /// </summary>
        public static DependencyObject GetRootElement(DependencyObject control)
        {
            var element = control;
            DependencyObject root = null;

            while ((element = VisualTreeHelper.GetParent(element)) != null)
            {
                root = element;
            }

            return root;
        }
    }
}
