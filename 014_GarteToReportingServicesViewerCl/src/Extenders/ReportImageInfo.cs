/*
 * Attached properties that tag any DependencyObject with two strings, DocumentID and ResourceID,
 * through the usual static Get and Set pairs, so that code can read the tags back from an element
 * later. Both properties are registered with no metadata, so an element that was never tagged
 * returns null for each.
 */
using System.Windows;

namespace GarteTo.ReportingServices.Viewer.Client.Extenders
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Controls.Primitives;

    public static class ReportImageInfo
    {
        /// <summary>
        /// The name passed to RegisterAttached matches the suffix of the Get and Set methods, which
        /// is how XAML finds the accessors for an attached property.
        /// </summary>
        public static readonly DependencyProperty DocumentIDProperty =
            DependencyProperty.RegisterAttached("DocumentID", typeof(string), typeof(ReportImageInfo), null);

        public static readonly DependencyProperty ResourceIDProperty =
            DependencyProperty.RegisterAttached("ResourceID", typeof(string), typeof(ReportImageInfo), null);

        /// <summary>
        /// obj is used directly, so passing null throws NullReferenceException. The same holds for
        /// all four accessors.
        /// </summary>
        public static string GetDocumentID(DependencyObject obj)
        {
            return (string)obj.GetValue(DocumentIDProperty);
        }

        public static void SetDocumentID(DependencyObject obj, string value)
        {
            obj.SetValue(DocumentIDProperty, value);
        }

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
