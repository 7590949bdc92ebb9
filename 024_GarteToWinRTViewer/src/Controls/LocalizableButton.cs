using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using GarteTo.WinRT.Viewer.Localization;

namespace GarteTo.WinRT.Viewer.Controls
{
	/// <summary>
	/// A button whose content is the localized text of LocalizationKey; the content it had before
	/// the key was set is the text used when no translation is found.
	/// </summary>
	public class LocalizableButton : Button
	{
		public static readonly DependencyProperty LocalizationKeyProperty =
			DependencyProperty.Register("LocalizationKey", typeof(string), typeof(LocalizableButton), new PropertyMetadata(null, OnLocalizationKeyChanged));

		private string _defaultText;

		public string LocalizationKey
		{
			get { return (string)GetValue(LocalizationKeyProperty); }
			set { SetValue(LocalizationKeyProperty, value); }
		}

		private static void OnLocalizationKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var button = (LocalizableButton)d;
			if (button._defaultText == null)
				button._defaultText = button.Content as string ?? string.Empty;
			var key = e.NewValue as string;
			if (!string.IsNullOrEmpty(key))
				button.Content = LocalizationManager.GetLocalizedString(key, button._defaultText);
		}
	}
}
