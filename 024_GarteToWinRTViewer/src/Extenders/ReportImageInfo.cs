using Windows.UI.Xaml;

namespace GarteTo.WinRT.Viewer.Extenders
{
    /// <summary>
    /// Provides the attached properties
    /// </summary>
    public static class ReportImageInfo
    {
        /// <summary>
        /// Gets the DocumentID property. 
        /// </summary>
        public static readonly DependencyProperty DocumentIDProperty =
            DependencyProperty.RegisterAttached("DocumentID", typeof(string), typeof(ReportImageInfo), null);

        /// <summary>
        /// Gets the DocumentID property. 
        /// </summary>
        public static string GetDocumentID(DependencyObject obj)
        {
            // Returns null when no document ID is attached; the property has no default.
            return (string)obj.GetValue(DocumentIDProperty);
        }

        /// <summary>
        /// Sets the DocumentID property. 
        /// </summary>
        public static void SetDocumentID(DependencyObject obj, string value)
        {
            // Stored as given; null or empty values are accepted without checks.
            obj.SetValue(DocumentIDProperty, value);
        }

        /// <summary>
        /// Gets the ResourceID property. 
        /// </summary>
        public static readonly DependencyProperty ResourceIDProperty =
            DependencyProperty.RegisterAttached("ResourceID", typeof(string), typeof(ReportImageInfo), null);

        /// <summary>
        /// Gets the ResourceID property. 
        /// </summary>
        public static string GetResourceID(DependencyObject obj)
        {
            // Returns null when no resource ID is attached to the element.
            return (string)obj.GetValue(ResourceIDProperty);
        }

        /// <summary>
        /// Sets the ResourceID property. 
        /// </summary>
        public static void SetResourceID(DependencyObject obj, string value)
        {
            obj.SetValue(ResourceIDProperty, value);
        }

        /// <summary>
        /// IsAdditionalResource property. 
        /// </summary>
        public static readonly DependencyProperty IsAdditionalResourceProperty =
            DependencyProperty.RegisterAttached("IsAdditionalResource", typeof(bool), typeof(ReportImageInfo), new PropertyMetadata(false));

        /// <summary>
        /// Gets the IsAdditionalResource property. 
        /// </summary>
        public static bool GetIsAdditionalResource(DependencyObject obj)
        {
            // Never null: the registered default of false is returned when the property is unset.
            return (bool)obj.GetValue(IsAdditionalResourceProperty);
        }

        /// <summary>
        /// Sets the IsAdditionalResource property. 
        /// </summary>
        public static void SetIsAdditionalResource(DependencyObject obj, bool value)
        {
            obj.SetValue(IsAdditionalResourceProperty, value);
        }
    }
}
