/*
 * XAML binding converter that negates a bool in both directions, so Convert and ConvertBack do the
 * same thing. A value or target type that is not bool throws NotSupportedException.
 */
using System;
using Windows.UI.Xaml.Data;

namespace GarteTo.WinRT.Viewer.Utils
{
	public class BoolInvertConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, string language)
		{
			if (value is bool && targetType == typeof(bool))
			{
				return !((bool)value);
			}
			throw new NotSupportedException();
		}

		public object ConvertBack(object value, Type targetType, object parameter, string language)
		{
			if (value is bool && targetType == typeof(bool))
			{
				return !((bool)value);
			}
			throw new NotSupportedException();
		}
	}
}
