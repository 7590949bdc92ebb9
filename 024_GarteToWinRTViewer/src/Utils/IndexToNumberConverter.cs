/*
 * Maps between zero-based indexes and one-based numbers in XAML bindings. By default Convert adds
 * 1, so index 0 shows as 1, and ConvertBack subtracts 1. Setting Invert swaps the two directions.
 */
using System;
using Windows.UI.Xaml.Data;

namespace GarteTo.WinRT.Viewer.Utils
{
	internal class IndexToNumberConverter : IValueConverter
	{
		public bool Invert { get; set; }

		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, string language)
		{
			return Invert ? ((int) value - 1) : ((int) value + 1);
		}

		public object ConvertBack(object value, Type targetType, object parameter, string language)
		{
			return Invert ? ((int)value + 1) : ((int)value - 1);
		}

		#endregion
	}
}
