/*
 * Declares three string attached properties, Value, Id and Bookmark, that any DependencyObject can
 * carry, each with a static Get/Set pair that reads and writes through its registered identifier.
 * No default is given in the metadata, so a property that was never set reads back as null.
 */
using System.Windows;

namespace GarteTo.ReportingServices.Viewer.WPF.Extenders
{
    public static class ActionInfo
    {
        #region Value
        /// <summary>
        /// Registered with null metadata, so there is no change callback: setting the value only
        /// stores it on the element and nothing reacts here.
        /// </summary>
        public static readonly  DependencyProperty ValueProperty = DependencyProperty.RegisterAttached("Value", typeof(string), typeof(ActionInfo), null);

        public static string GetValue(DependencyObject obj)
        {
            return (string)obj.GetValue(ValueProperty);
        }

        public static void SetValue(DependencyObject obj, string value)
        {
            obj.SetValue(ValueProperty, value);
        }
        #endregion

        #region Id
        public static readonly  DependencyProperty IdProperty = DependencyProperty.RegisterAttached("Id", typeof(string), typeof(ActionInfo), null);

        public static string GetId(DependencyObject obj)
        {
            return (string)obj.GetValue(IdProperty);
        }

        public static void SetId(DependencyObject obj, string value)
        {
            obj.SetValue(IdProperty, value);
        }
        #endregion

        #region Bookmark
        /// <summary>
        /// Like the two above, this is typed as string, so the getter's cast holds for any value
        /// set through SetBookmark.
        /// </summary>
        public static readonly  DependencyProperty BookmarkProperty = DependencyProperty.RegisterAttached("Bookmark", typeof(string), typeof(ActionInfo), null);
        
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
