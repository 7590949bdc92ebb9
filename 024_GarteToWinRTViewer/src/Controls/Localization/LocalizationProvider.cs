using GarteTo.WinRT.Viewer.Localization;

namespace GarteTo.WinRT.Viewer.Controls.Localization
{
	/// <summary>
	/// Gives XAML the localized strings: bound by key, [Buttons.CancelButtonName], it answers the
	/// registered provider's text; with no text for the key, the key itself.
	/// </summary>
	public class LocalizationProvider
	{
		public string this[string key]
		{
			get { return LocalizationManager.GetLocalizedString(key, key); }
		}
	}
}
