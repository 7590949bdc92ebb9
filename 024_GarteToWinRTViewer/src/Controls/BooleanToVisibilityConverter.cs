/*
 * Maps a bool to Visible or Collapsed and back, with Invert flipping the sense through XOR: true
 * with Invert set gives Collapsed, and Collapsed converts back to true.
 */
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;

namespace GarteTo.WinRT.Viewer.Controls
{
	public class BooleanToVisibilityConverter : IValueConverter
	{
		public bool Invert { get; set; }

		public object Convert(object value, Type targetType, object parameter, string language)
		{
			return ((bool) value^Invert) ? Visibility.Visible : Visibility.Collapsed;
		}

		public object ConvertBack(object value, Type targetType, object parameter, string language)
		{
			return ((Visibility)value == Visibility.Visible) ^ Invert;
		}
	}
}
