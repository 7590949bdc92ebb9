/*
 * Defines three attached string properties, Value, Id and Bookmark, that any dependency object can
 * carry. Each has a registered field and a static getter and setter pair that read and write it
 * through the target object's own property store.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.Server.Extenders
{
    public static class ActionInfo
    {
        #region DependencyProperties

        /// <summary>
        /// Passing null metadata leaves the default value null, so GetValue returns null on an
        /// element where Value was never set.
        /// </summary>
        public static readonly DependencyProperty ValueProperty
            = DependencyProperty.RegisterAttached("Value", typeof(string), typeof(ActionInfo), null);

        public static string GetValue(DependencyObject obj)
        {
            // The cast to string matches the type the property was registered with.
            return (string)obj.GetValue(ValueProperty);
        }

        public static void SetValue(DependencyObject obj, string value)
        {
            obj.SetValue(ValueProperty, value);
        }

        public static readonly DependencyProperty IdProperty
            = DependencyProperty.RegisterAttached("Id", typeof(string), typeof(ActionInfo), null);

        public static string GetId(DependencyObject obj)
        {
            return (string)obj.GetValue(IdProperty);
        }

        public static void SetId(DependencyObject obj, string value)
        {
            obj.SetValue(IdProperty, value);
        }

        /// <summary>
        /// Bookmark follows the same pattern. The Get and Set method names must match the
        /// registered name for XAML to find them.
        /// </summary>
        public static readonly DependencyProperty BookmarkProperty
            = DependencyProperty.RegisterAttached("Bookmark", typeof(string), typeof(ActionInfo), null);

        public static string GetBookmark(DependencyObject obj)
        {
            return (string)obj.GetValue(BookmarkProperty);
        }

        public static void SetBookmark(DependencyObject obj, string value)
        {
            obj.SetValue(BookmarkProperty, value);
        }

        #endregion
    }
}
