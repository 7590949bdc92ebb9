/*
 * Converts a bool to Visible or Hidden and back. Hidden keeps the element's layout space, unlike
 * Collapsed.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace GarteTo.ReportingServices.Viewer.WPF
{
	class BoolToVisibleOrHiddenConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// A null or non-bool value throws here, because it is unboxed directly to bool.
			bool isVisible = (bool)value;
			if (isVisible)
			{
				return Visibility.Visible;
			}
			else
			{
				return Visibility.Hidden;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Both Hidden and Collapsed convert back to false.
			Visibility isVisible = (Visibility)value;
			if (isVisible == Visibility.Visible)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		#endregion
	}
}
