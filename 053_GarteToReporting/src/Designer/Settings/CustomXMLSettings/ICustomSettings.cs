
/*
 * Settings store with indexed properties, copying from other settings, loading, saving, and a flag
 * for when no settings were found.
 */
namespace GarteTo.Reporting.Designer.Settings.CustomXMLSettings
{
	public interface ICustomSettings
	{
		object this[string property] { get; set; }

		void PopulateProperties(ICustomSettings settings);

		void Load();

		void Save();

		bool NoSettingsFound { get; }
	}
}
