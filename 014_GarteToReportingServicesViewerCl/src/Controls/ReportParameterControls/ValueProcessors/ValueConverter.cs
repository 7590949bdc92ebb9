/*
 * A binding converter that passes values through unchanged toward the target. On the way back it
 * turns a null or empty string into null for every T except string, so a cleared text box yields
 * null for non-string values instead of an empty string.
 */
using System;
using System.Windows.Data;

namespace GarteTo.ReportingServices.Viewer.Client.Controls.ReportParameterControls.ValueProcessors
{
    internal class ValueConverter<T> : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // For string values, an empty string is kept as it is.
            if (typeof(T) == typeof(String))
            {
                return value;
            }

            // A value that is not a string makes the cast throw. The exception is swallowed, and
            // the value is returned unchanged at the end. A null value casts fine and comes back
            // as null.
            try
            {
                if (String.IsNullOrEmpty((String)value))
                {
                    return null;
                }
            }
            catch (Exception)
            {

            }

            return value;

        }
    }
}
