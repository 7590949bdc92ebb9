/*
 * Maps a bool to Visible or Collapsed and back, with Invert flipping the mapping in both
 * directions.
 */
namespace GarteTo.Controls
{
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Data;
    using System;

    [ExcludeDocumentation]
    public class BooleanToVisibilityConverter : IValueConverter
    {
        public bool Invert { get; set; }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // XOR with Invert: true with Invert false gives Visible, while true with Invert true
            // gives Collapsed.
            return ((bool)value ^ Invert) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return ((Visibility)value == Visibility.Visible) ^ Invert;
        }

        #endregion
    }

}
