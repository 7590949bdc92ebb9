using System;

namespace GarteTo.Framework.Localization
{
	/// <summary>
	/// Names a class (a data source type, for one) in lists shown to the user; the name is read
	/// through the current language on each use, the default text standing in for a missing string.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class), ExcludeDocumentation]
	public class LocalizableItemNameAttribute : Attribute
	{
		private string sectionName;
		private string stringName;
		private string defaultValue;

		public LocalizableItemNameAttribute(string sectionName, string stringName, string defaultValue)
		{
			this.sectionName = sectionName;
			this.stringName = stringName;
			this.defaultValue = defaultValue;
		}

		/// <summary>
		/// Gets the name in the current language.
		/// </summary>
		public string ItemName
		{
			get { return Language.CurrentLanguage.GetString(sectionName, stringName, defaultValue); }
		}
	}
}
