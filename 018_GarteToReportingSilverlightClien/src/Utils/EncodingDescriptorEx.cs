/*
 * Extension method that sets an EncodingDescriptor's DisplayName from the localization manager's
 * text for its Name, passing DefaultDisplayName as the second argument.
 */
using GarteTo.Reporting.Silverlight.Client.Localization;
using GarteTo.Reporting.Silverlight.Client.ReportService;

namespace GarteTo.Reporting.Silverlight.Client.Utils
{
	public static class EncodingDescriptorEx
	{
		public static void Localize(this EncodingDescriptor _this, LocalizationManager localizationManager)
		{
			_this.DisplayName = localizationManager.GetLocalizedText(_this.Name, _this.DefaultDisplayName);
		}
	}
}
