/*
 * Defines three string attached properties, Value, Id and Bookmark, that any DependencyObject can
 * carry, each read and written through a static Get/Set pair that wraps GetValue and SetValue on
 * the target object.
 */
using System.Windows;

namespace GarteTo.ReportingServices.Viewer.Client.Extenders
{
    public static class ActionInfo
    {
        #region Value property

        /// <summary>
        /// Value Dependency Property
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.RegisterAttached("Value", typeof(string), typeof(ActionInfo),
                null);

        public static string GetValue(DependencyObject obj)
        {
            // The cast cannot fail for values stored through SetValue, because the property is
            // registered as string.
            return (string)obj.GetValue(ValueProperty);
        }

        public static void SetValue(DependencyObject obj, string value)
        {
            obj.SetValue(ValueProperty, value);
        }

        #endregion

        #region Id property

        /// <summary>
        /// Id Dependency Property
        /// </summary>
        public static readonly DependencyProperty IdProperty =
            DependencyProperty.RegisterAttached("Id", typeof(string), typeof(ActionInfo),
                null);

        public static string GetId(DependencyObject obj)
        {
            return (string)obj.GetValue(IdProperty);
        }

        public static void SetId(DependencyObject obj, string value)
        {
            obj.SetValue(IdProperty, value);
        }

        #endregion

        #region Bookmark property

        /// <summary>
        /// Bookmark Dependency Property
        /// </summary>
        public static readonly DependencyProperty BookmarkProperty =
            DependencyProperty.RegisterAttached("Bookmark", typeof(string), typeof(ActionInfo),
                null);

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
