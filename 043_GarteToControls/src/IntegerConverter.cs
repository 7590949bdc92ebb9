/*
 * Turns a number into a zero-padded string whose minimum width comes from the converter parameter,
 * and parses it back, treating null or empty input as 0.
 */
namespace GarteTo.Controls
{
    using System;
    using Windows.UI.Xaml.Data;

    [ExcludeDocumentation]
    public class IntegerConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, string language)
        {
            var num = int.Parse(value.ToString());
            var width = int.Parse(parameter.ToString());

            // Value 7 with parameter 3 gives 007; longer numbers are not shortened.
            return num.ToString().PadLeft(width, '0');
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            if (value == null || value.ToString() == "")
                value = "0";

            return int.Parse(value.ToString());
        }

        #endregion
    }
}
