/*
 * Stores a single user-scoped string, PagesDockingSettings, in the .NET application settings under
 * the group ScriptInOnePlaceSettings; its value defaults to an empty string.
 */
using System.Configuration;

namespace GarteTo.Reporting.Designer.Settings
{
    [SettingsGroupName("ScriptInOnePlaceSettings")]
    public class ScriptBrowserSettings : ApplicationSettingsBase
    {
        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string PagesDockingSettings
        {
            get
            {
                return ((string)(this["PagesDockingSettings"]));
            }
            set
            {
                this["PagesDockingSettings"] = value;
            }
        }
    }
}
