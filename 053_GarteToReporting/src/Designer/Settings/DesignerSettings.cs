/*
 * User-scoped designer settings stored through the .NET ApplicationSettingsBase under the group
 * "RibbonDesignerSettings". Each property reads and writes its value by key through the base
 * indexer, and each DefaultSettingValue string is converted to the property's type.
 */
using System;
using System.Configuration;

namespace GarteTo.Reporting.Designer.Settings
{
	[SettingsGroupName("RibbonDesignerSettings")]
	public class DesignerSettings : ApplicationSettingsBase
	{
		/// <summary>
		/// Changes persist only after Save is called on the settings object.
		/// </summary>
		[UserScopedSetting()]
		[DefaultSettingValue("True")]
		public bool ConfigFileIsEmpty
		{
			// The key must match the property name exactly, or the base indexer cannot find the
			// setting.
			get { return ((bool)(this["ConfigFileIsEmpty"])); }
			set { this["ConfigFileIsEmpty"] = value; }
		}

		[UserScopedSetting()]
		[DefaultSettingValue("")]
		public string DesignerDockingString
		{
			get { return ((string)(this["DesignerDockingString"])); }
			set { this["DesignerDockingString"] = value; }
		}

		[UserScopedSetting()]
		[DefaultSettingValue("")]
		public string DesignerTheme
		{
			get { return ((string)(this["DesignerTheme"])); }
			set { this["DesignerTheme"] = value; }
		}

		[UserScopedSetting()]
		[DefaultSettingValue("")]
		public string QATButtonsSettings
		{
			get { return ((string)(this["QATButtonsSettings"])); }
			set { this["QATButtonsSettings"] = value; }
		}

		[UserScopedSetting()]
		[DefaultSettingValue("")]
		public int QATLayout
		{
			get { return ((int)(this["QATLayout"])); }
			set { this["QATLayout"] = value; }
		}

		[UserScopedSetting()]
		[DefaultSettingValue("false")]
		public Boolean MinimizeRibbon
		{
			get { return ((Boolean)(this["MinimizeRibbon"])); }
			set { this["MinimizeRibbon"] = value; }
		}
	}
}
