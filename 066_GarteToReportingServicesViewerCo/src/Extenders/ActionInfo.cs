/*
 * Declares three attached string properties, Value, Id and Bookmark, that can be set on any WPF
 * DependencyObject. Each comes with the static Get/Set accessor pair WPF uses to read and write
 * attached properties from XAML and code.
 */
using System.Windows;

namespace GarteTo.ReportingServices.Viewer.Core.Extenders
{
    public static class ActionInfo
    {
        
        /// <summary>
        /// Registered without metadata, so an element that was never given a value returns null; Id
        /// and Bookmark follow the same pattern.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.RegisterAttached("Value", typeof(string), typeof(ActionInfo));
        
        /// <summary>
        /// Casts the stored object back to string; the property is registered as string, so any
        /// value WPF accepted fits the cast.
        /// </summary>
        public static string GetValue(DependencyObject obj)
        {
            return (string)obj.GetValue(ValueProperty);
        }
        
        public static void SetValue(DependencyObject obj, string value)
        {
            obj.SetValue(ValueProperty, value);
        }
        
        
        
        public static readonly DependencyProperty IdProperty = DependencyProperty.RegisterAttached("Id", typeof(string), typeof(ActionInfo));
        
        public static string GetId(DependencyObject obj)
        {
            return (string)obj.GetValue(IdProperty);
        }
        
        public static void SetId(DependencyObject obj, string value)
        {
            obj.SetValue(IdProperty, value);
        }
        
       
        public static readonly DependencyProperty BookmarkProperty = DependencyProperty.RegisterAttached("Bookmark", typeof(string), typeof(ActionInfo));
        
        public static string GetBookmark(DependencyObject obj)
        {
            return (string)obj.GetValue(BookmarkProperty);
        }
        
        public static void SetBookmark(DependencyObject obj, string value)
        {
            obj.SetValue(BookmarkProperty, value);
        }
        
        
        
    }
}
