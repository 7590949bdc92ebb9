using Windows.UI.Xaml;

namespace GarteTo.WinRT.Viewer.Extenders
{
    /// <summary>
    /// Provides the attached properties
    /// </summary>
    public static class ActionInfo
    {
        /// <summary>
        /// Gets the Value property. 
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.RegisterAttached("Value", typeof(string), typeof(ActionInfo), null);

        /// <summary>
        /// Gets the Value property. 
        /// </summary>
        public static string GetValue(DependencyObject obj)
        {
            // Returns null when the Value property has never been set on the object, because the
            // property is registered without a default.
            return (string)obj.GetValue(ValueProperty);
        }

        /// <summary>
        /// Sets the Value property. 
        /// </summary>
        public static void SetValue(DependencyObject obj, string value)
        {
            // Any string is stored as given, including null and empty; nothing is validated here.
            obj.SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Gets the Id property. 
        /// </summary>
        public static readonly DependencyProperty IdProperty =
            DependencyProperty.RegisterAttached("Id", typeof(string), typeof(ActionInfo), null);

        /// <summary>
        /// Gets the Id property. 
        /// </summary>
        public static string GetId(DependencyObject obj)
        {
            // Returns null when Id has never been set, since the registration supplies no default
            // value.
            return (string)obj.GetValue(IdProperty);
        }

        /// <summary>
        /// Sets the Id property. 
        /// </summary>
        public static void SetId(DependencyObject obj, string value)
        {
            obj.SetValue(IdProperty, value);
        }

        /// <summary>
        /// Gets the Bookmark property. 
        /// </summary>
        public static readonly DependencyProperty BookmarkProperty =
            DependencyProperty.RegisterAttached("Bookmark", typeof(string), typeof(ActionInfo), null);

        /// <summary>
        /// Gets the Bookmark property. 
        /// </summary>
        public static string GetBookmark(DependencyObject obj)
        {
            // Returns null when no bookmark is attached; a caller should treat null as "no
            // bookmark target".
            return (string)obj.GetValue(BookmarkProperty);
        }

        /// <summary>
        /// Sets the Bookmark property. 
        /// </summary>
        public static void SetBookmark(DependencyObject obj, string value)
        {
            obj.SetValue(BookmarkProperty, value);
        }
    }
}
