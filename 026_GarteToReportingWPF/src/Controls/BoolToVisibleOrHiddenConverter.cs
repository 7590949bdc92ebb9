/*
 * Converts a bool to Visible or Hidden, so a hidden element still keeps its layout space, and
 * converts back with only Visible giving true.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace GarteTo.Reporting.WPF.Controls
{
    public class BoolToVisibleOrHiddenConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, 
            object parameter, CultureInfo culture)
        {
            // The unboxing cast throws unless value is a boxed bool.
            bool bValue = (bool)value;
            if (bValue)
            {
                return Visibility.Visible;
            }
            return Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, 
            object parameter, CultureInfo culture)
        {
            Visibility bValue = (Visibility)value;
            // Both Hidden and Collapsed convert back to false.
            if (bValue == Visibility.Visible)
            {
                return true;
            }
            return false;
        }
    }
}
