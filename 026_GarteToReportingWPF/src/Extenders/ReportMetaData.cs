/*
 * Declares three attached string properties, ElementName, Hyperlink and Marker, that can be set on
 * any DependencyObject, each paired with static Get and Set methods that only read or write the
 * stored value.
 */
using System.Windows;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.WPF.Extenders
{
    public static class ReportMetaData
    {
        /// <summary>
        /// All three properties default to an empty string, so reading one that was never set
        /// returns "" rather than null; a getter returns null only if a setter stored it.
        /// </summary>
        public static readonly DependencyProperty ElementNameProperty =
            DependencyProperty.RegisterAttached("ElementName", typeof(string),
                                                typeof(ReportMetaData), new UIPropertyMetadata(string.Empty));

        public static string GetElementName(DependencyObject obj)
        {
            return (string)obj.GetValue(ElementNameProperty);
        }

        public static void SetElementName(DependencyObject obj, string value)
        {
            obj.SetValue(ElementNameProperty, value);
        }

        public static readonly DependencyProperty HyperlinkProperty =
            DependencyProperty.RegisterAttached("Hyperlink", typeof(string),
                                                typeof(ReportMetaData), new UIPropertyMetadata(string.Empty));

        public static string GetHyperlink(DependencyObject obj)
        {
            return (string)obj.GetValue(HyperlinkProperty);
        }

        public static void SetHyperlink(DependencyObject obj, string value)
        {
            obj.SetValue(HyperlinkProperty, value);
        }

        public static readonly DependencyProperty MarkerProperty =
            DependencyProperty.RegisterAttached("Marker", typeof(string),
                                                typeof(ReportMetaData), new UIPropertyMetadata(string.Empty));

        public static string GetMarker(DependencyObject obj)
        {
            return (string)obj.GetValue(MarkerProperty);
        }

        public static void SetMarker(DependencyObject obj, string value)
        {
            obj.SetValue(MarkerProperty, value);
        }
    }
}
