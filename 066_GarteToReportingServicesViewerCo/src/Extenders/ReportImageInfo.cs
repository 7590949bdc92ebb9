/*
 * Declares two attached string properties, DocumentID and ResourceID, so any DependencyObject can
 * carry a document id and a resource id. Each has the static Get/Set pair WPF uses for attached
 * properties.
 */
using System.Windows;

namespace GarteTo.ReportingServices.Viewer.Core.Extenders
{
    public static class ReportImageInfo
    {
        /// <summary>
        /// No metadata is given, so an element that never had the property set reads null.
        /// </summary>
        public static readonly DependencyProperty DocumentIDProperty = DependencyProperty.RegisterAttached(
            "DocumentID", typeof(string), typeof(ReportImageInfo));

        public static string GetDocumentID(DependencyObject obj)
        {
            return (string)obj.GetValue(DocumentIDProperty);
        }

        public static void SetDocumentID(DependencyObject obj, string value)
        {
            obj.SetValue(DocumentIDProperty, value);
        }



        public static readonly DependencyProperty ResourceIDProperty = DependencyProperty.RegisterAttached(
            "ResourceID", typeof(string), typeof(ReportImageInfo));

        public static string GetResourceID(DependencyObject obj)
        {
            return (string)obj.GetValue(ResourceIDProperty);
        }

        public static void SetResourceID(DependencyObject obj, string value)
        {
            obj.SetValue(ResourceIDProperty, value);
        }
    }
}
