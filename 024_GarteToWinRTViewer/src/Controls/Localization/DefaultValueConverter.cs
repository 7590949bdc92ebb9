using System;
using Windows.UI.Xaml.Data;
using GarteTo.WinRT.Viewer.Localization;

namespace GarteTo.WinRT.Viewer.Controls.Localization
{
	/// <summary>
	/// Turns the bound text into the localized text of the key given as converter parameter; the
	/// bound text is what shows when the key has no translation.
	/// </summary>
	public class DefaultValueConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, string language)
		{
			var key = parameter as string;
			var defaultValue = value == null ? null : value.ToString();
			if (string.IsNullOrEmpty(key))
				return defaultValue;
			return LocalizationManager.GetLocalizedString(key, defaultValue);
		}

		public object ConvertBack(object value, Type targetType, object parameter, string language)
		{
			throw new NotSupportedException();
		}
	}
}
