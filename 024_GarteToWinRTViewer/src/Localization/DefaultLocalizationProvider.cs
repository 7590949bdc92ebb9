/*
 * Localization provider that ignores the key and always returns the supplied default value.
 */
namespace GarteTo.WinRT.Viewer.Localization
{
	public class DefaultLocalizationProvider : ILocalizationProvider
	{
		#region ILocalizationProvider

		public string GetLocalizedString(string key, string defaultValue)
		{
			return defaultValue;
		}

		#endregion
	}
}
