/*
 * Declares two string attached properties, DocumentID and ResourceID, that can be set on any
 * DependencyObject through the static accessors. The metadata is null, so there is no change
 * callback and an unset value reads back as null.
 */
using System.Windows;

namespace GarteTo.ReportingServices.Viewer.WPF.Extenders
{
    public static class ReportImageInfo
    {
        #region DocumentID
        public static readonly DependencyProperty DocumentIDProperty = DependencyProperty.RegisterAttached("DocumentID", typeof(string), typeof(ReportImageInfo), null);

        /// <summary>
        /// Returns null for an element that never had DocumentID set.
        /// </summary>
        public static string GetDocumentID(DependencyObject obj)
        {
            return (string)obj.GetValue(DocumentIDProperty);
        }

        public static void SetDocumentID(DependencyObject obj, string value)
        {
            obj.SetValue(DocumentIDProperty, value);
        }
        #endregion

        #region ResourceID
        public static readonly DependencyProperty ResourceIDProperty = DependencyProperty.RegisterAttached("ResourceID", typeof(string), typeof(ReportImageInfo), null);

        public static string GetResourceID(DependencyObject obj)
        {
            return (string)obj.GetValue(ResourceIDProperty);
        }

        public static void SetResourceID(DependencyObject obj, string value)
        {
            obj.SetValue(ResourceIDProperty, value);
        }
        #endregion
    }
}
