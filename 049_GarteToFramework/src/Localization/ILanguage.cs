/*
 * Declares string lookup for one language. A string is found by section and name, with a fallback
 * default and optional format parameters. HasString checks whether a string is present, and a
 * default localization file can be set.
 */
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Localization
{
	[ExcludeDocumentation]
	public interface ILanguage
	{
        string GetString (string sectionName, string stringName, string defaultValue);
        string GetString (string sectionName, string stringName, string defaultValue, params object[] prms);
        bool HasString (string sectionName, string stringName);
        void SetDefaultLocalizationFile (LocalizationFile defaultLocalizationFile);
	}
}
